#!/bin/bash
# Loads the schema into MariaDB: creates database hrms and user hrms/hrms if missing (as root, through the
# server's socket), then runs db/*.sql in name order in sql_mode MSSQL. Every file is loadable twice.
# Used by start.sh and .ci/run. A file that fails is named, the rest still load, and the exit is non-zero.
cd "$(dirname "$0")"
mysql -uroot <<'SQL'
CREATE DATABASE IF NOT EXISTS hrms CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'hrms'@'localhost' IDENTIFIED BY 'hrms';
CREATE USER IF NOT EXISTS 'hrms'@'127.0.0.1' IDENTIFIED BY 'hrms';
GRANT ALL PRIVILEGES ON hrms.* TO 'hrms'@'localhost', 'hrms'@'127.0.0.1';
SQL
[ $? -eq 0 ] || exit 1
status=0
for file in [0-9]*.sql; do
  [ -e "$file" ] || continue
  echo "loading db/$file"
  mysql -uhrms -phrms -h127.0.0.1 --init-command="SET SESSION sql_mode='MSSQL'" hrms < "$file" || { echo "db/$file failed"; status=1; }
done
exit $status
