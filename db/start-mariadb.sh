#!/bin/bash
# Starts MariaDB on this machine if it isn't running, with db/mariadb.cnf (table names without regard to
# case), which takes effect on a server started with it.
cd "$(dirname "$0")"
install -D -m 644 mariadb.cnf /etc/mysql/mariadb.conf.d/99-hrms.cnf
if ! mysqladmin -uroot ping >/dev/null 2>&1; then
  service mariadb start >/dev/null 2>&1 || (mkdir -p /run/mysqld && chown mysql /run/mysqld && mysqld_safe >/dev/null 2>&1 &)
  for i in $(seq 60); do mysqladmin -uroot ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysqladmin -uroot ping >/dev/null 2>&1 || { echo "MariaDB does not start"; exit 1; }
[ "$(mysql -uroot -N -e 'SELECT @@lower_case_table_names')" = 1 ] \
  || echo "warning: this MariaDB runs with case-sensitive table names; restart it to read db/mariadb.cnf"
