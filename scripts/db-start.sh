#!/usr/bin/env bash
# Starts MariaDB on 127.0.0.1:3306 when it is not running, and makes sure the
# caldetec user (password caldetec) may create and use the caldetec* databases.
set -e
if ! mariadb-admin ping --silent 2>/dev/null; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld 2>/dev/null || true
  (service mariadb start || service mysql start) >/dev/null 2>&1 || \
    (mysqld_safe --bind-address=127.0.0.1 >/dev/null 2>&1 &)
  for i in $(seq 1 60); do mariadb-admin ping --silent 2>/dev/null && break; sleep 1; done
fi
mariadb -uroot <<'SQL'
CREATE USER IF NOT EXISTS 'caldetec'@'localhost' IDENTIFIED BY 'caldetec';
CREATE USER IF NOT EXISTS 'caldetec'@'127.0.0.1' IDENTIFIED BY 'caldetec';
GRANT ALL PRIVILEGES ON `caldetec%`.* TO 'caldetec'@'localhost';
GRANT ALL PRIVILEGES ON `caldetec%`.* TO 'caldetec'@'127.0.0.1';
SET GLOBAL log_bin_trust_function_creators = 1;
CREATE DATABASE IF NOT EXISTS caldetec CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
SQL
