#!/usr/bin/env bash
# Installs what the program and its tests need on a Debian machine (Mono, Xvfb, a CJK font, MariaDB,
# PostgreSQL), starts Xvfb on display :99 and both database servers, and makes the local logins
# named in README. Safe to run again: what is there is kept.
set -euo pipefail

need=()
for p in mono-complete xvfb xauth fonts-wqy-microhei mariadb-server postgresql; do
  dpkg -s "$p" >/dev/null 2>&1 || need+=("$p")
done
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
fi

# Display for the forms.
if ! pgrep -x Xvfb >/dev/null; then
  Xvfb :99 -screen 0 1280x1024x24 -nolisten tcp >/dev/null 2>&1 &
  sleep 1
fi

# MariaDB: root logs in by socket only, so the tests get a TCP user of their own.
if ! mysqladmin ping --silent >/dev/null 2>&1; then
  service mariadb start >/dev/null
fi
for i in $(seq 1 30); do mysqladmin ping --silent >/dev/null 2>&1 && break; sleep 1; done
mysql -u root <<'SQL'
CREATE DATABASE IF NOT EXISTS lanvevel_test;
CREATE USER IF NOT EXISTS 'lanvevel'@'localhost' IDENTIFIED BY 'lanvevel';
CREATE USER IF NOT EXISTS 'lanvevel'@'127.0.0.1' IDENTIFIED BY 'lanvevel';
GRANT ALL ON `lanvevel\_%`.* TO 'lanvevel'@'localhost';
GRANT ALL ON `lanvevel\_%`.* TO 'lanvevel'@'127.0.0.1';
FLUSH PRIVILEGES;
SQL

# PostgreSQL
service postgresql start >/dev/null
for i in $(seq 1 30); do pg_isready -h 127.0.0.1 -q && break; sleep 1; done
su postgres -c "psql -qtAc \"SELECT 1 FROM pg_roles WHERE rolname = 'lanvevel'\"" | grep -q 1 ||
  su postgres -c "psql -qc \"CREATE ROLE lanvevel LOGIN PASSWORD 'lanvevel'\""
su postgres -c "psql -qtAc \"SELECT 1 FROM pg_database WHERE datname = 'lanvevel_test'\"" | grep -q 1 ||
  su postgres -c "createdb -O lanvevel lanvevel_test"
