#!/usr/bin/env bash
# Sets up, as root on Debian, the database that the seven programs connect to; safe to run again.
# Installs MariaDB and its ODBC driver, registers the driver under the name that the connection
# strings give, points their host names at this machine, starts MariaDB on 127.0.0.1:3400, and
# loads db/sample.sql afresh into each program's database for its user.
set -euo pipefail
cd "$(dirname "$0")"

packages="mariadb-server odbc-mariadb unixodbc"
if ! dpkg -s $packages >/dev/null 2>&1; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y $packages
fi

grep -qF '[MySQL ODBC 3.51 Driver]' /etc/odbcinst.ini ||
  printf '\n[MySQL ODBC 3.51 Driver]\nDescription=MariaDB Connector/ODBC\nDriver=libmaodbc.so\n' >> /etc/odbcinst.ini

grep -qw dbserver.example /etc/hosts ||
  echo '127.0.0.1 db.example dbhost.example dbserver.example' >> /etc/hosts

printf '[mysqld]\nbind-address = 127.0.0.1\nport = 3400\n' > /etc/mysql/mariadb.conf.d/60-port3400.cnf
mariadb -e 'select 1' >/dev/null 2>&1 || service mariadb start

# database, user, password of each program's connection string, grouped by database so that a
# database that two programs share is loaded once
previous=
while read -r database user password; do
  if [ "$database" != "$previous" ]; then
    mariadb -e "drop database if exists \`$database\`; create database \`$database\`;"
    mariadb "$database" < sample.sql
    previous=$database
  fi
  mariadb -e "create user if not exists '$user'@'localhost' identified by '$password';
    grant all on \`$database\`.* to '$user'@'localhost';"
done <<'LIST'
CS369_0 course_user <password>
course_db course_user <password>
coursedb dbuser <password>
coursedb db_user <password>
sample_db sample_user <PASSWORD>
sample_db sample_db <password>
student0 student0 <PASSWORD>
LIST
