#!/usr/bin/env bash
# Serves the site on http://127.0.0.1:8080/ until stopped.
set -e
cd "$(dirname "$0")"
dotnet build BusinessLogicLayer -v q -nologo
service mariadb start
mysql -e "drop database if exists broking; create database broking; create user if not exists broking@'%' identified by 'broking'; grant all on broking.* to broking@'%'"
mysql broking < db/schema.sql
trap 'kill $(jobs -p) 2>/dev/null' EXIT
python3 -u -m smtpd -n -c DebuggingServer 127.0.0.1:2525 > /tmp/broking-mail.log 2>&1 &
fastcgi-mono-server4 /applications=/:"$PWD/src/" /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD" -c nginx.conf -g 'daemon off;' &
wait
