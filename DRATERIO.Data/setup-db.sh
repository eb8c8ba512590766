#!/bin/bash
# Installs and starts MariaDB where needed, creates the database and user that DRATERIO.xml names
# and loads schema.sql. Run as root; safe to run again.
set -e
cd "$(dirname "$0")"
setting() { sed -n "s:.*<$1>\(.*\)</$1>.*:\1:p" DRATERIO.xml; }
db=$(setting DatabaseDatabase) user=$(setting DatabaseUser) password=$(setting DatabasePassword)

dpkg -s mariadb-server >/dev/null 2>&1 || { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server; }
mariadb-admin ping >/dev/null 2>&1 || service mariadb start

mariadb -e "CREATE DATABASE IF NOT EXISTS \`$db\`;
  CREATE USER IF NOT EXISTS '$user'@'localhost' IDENTIFIED BY '$password';
  GRANT ALL ON \`$db\`.* TO '$user'@'localhost';"
mariadb "$db" < schema.sql
