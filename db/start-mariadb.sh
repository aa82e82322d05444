#!/bin/bash
# Starts MariaDB on this machine if it isn't running. Table names are looked up without regard to case
# (the program writes RPT_Document and RPT_DOCUMENT), as on SQL Server: lower_case_table_names=1,
# which takes effect on a server started with it.
conf=/etc/mysql/mariadb.conf.d/99-hrms.cnf
[ -e "$conf" ] || printf '[mysqld]\nlower_case_table_names = 1\nbind-address = 127.0.0.1\n' > "$conf"
if ! mysqladmin -uroot ping >/dev/null 2>&1; then
  service mariadb start >/dev/null 2>&1 || (mkdir -p /run/mysqld && chown mysql /run/mysqld && mysqld_safe >/dev/null 2>&1 &)
  for i in $(seq 60); do mysqladmin -uroot ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysqladmin -uroot ping >/dev/null 2>&1 || { echo "MariaDB does not start"; exit 1; }
[ "$(mysql -uroot -N -e 'SELECT @@lower_case_table_names')" = 1 ] \
  || echo "warning: this MariaDB was started with case-sensitive table names; restart it to read $conf"
