#!/usr/bin/env bash
# Starts the local MariaDB (Debian's mariadb-server) if it is not running, and (re)creates the
# database `pv` (or $PV_DB) and its user `pv` for 127.0.0.1 with the tables of db/schema.sql.
set -euo pipefail
cd "$(dirname "$0")"
DB="${PV_DB:-pv}"

if ! mysqladmin ping --silent >/dev/null 2>&1; then
    mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
    (mysqld_safe --bind-address=127.0.0.1 > /tmp/mariadb.log 2>&1 &)
    for i in $(seq 1 60); do mysqladmin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi

mysql -uroot <<SQL
DROP DATABASE IF EXISTS \`$DB\`;
CREATE DATABASE \`$DB\` CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'pv'@'127.0.0.1' IDENTIFIED BY 'pv';
CREATE USER IF NOT EXISTS 'pv'@'localhost' IDENTIFIED BY 'pv';
GRANT ALL PRIVILEGES ON \`$DB\`.* TO 'pv'@'127.0.0.1';
GRANT ALL PRIVILEGES ON \`$DB\`.* TO 'pv'@'localhost';
FLUSH PRIVILEGES;
SQL
if [ -f schema.sql ]; then mysql -uroot "$DB" < schema.sql; fi
