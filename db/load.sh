#!/bin/bash
# Loads the schema into MariaDB: creates database hrms and user hrms/hrms if missing (as root, through the
# server's socket), then runs db/*.sql in name order in sql_mode MSSQL. Every file is loadable twice.
# Used by start.sh and .ci/run.
set -e
cd "$(dirname "$0")"
mysql -uroot <<'SQL'
CREATE DATABASE IF NOT EXISTS hrms CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'hrms'@'localhost' IDENTIFIED BY 'hrms';
CREATE USER IF NOT EXISTS 'hrms'@'127.0.0.1' IDENTIFIED BY 'hrms';
GRANT ALL PRIVILEGES ON hrms.* TO 'hrms'@'localhost', 'hrms'@'127.0.0.1';
SQL
for file in [0-9]*.sql; do
  [ -e "$file" ] || continue
  echo "loading db/$file"
  mysql -uhrms -phrms -h127.0.0.1 --init-command="SET SESSION sql_mode='MSSQL'" hrms < "$file"
done
