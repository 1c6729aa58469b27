#!/bin/bash
# Starts the site on http://127.0.0.1:8080/: MariaDB, Mono's FastCGI ASP.NET server on the web
# root 007_sydania/web, and nginx in front of it (deploy/nginx.conf). Build first (see README).
# A new site has an empty database `sydania` with the user `sydania` (password `sydania`): the
# install wizard at /Install/Index.aspx takes it from there.
set -e
REPO="$(cd "$(dirname "$0")" && pwd)"
ROOT="$REPO/007_sydania/web"
RUN="${SYDANIA_RUN:-/tmp/sydania-run}"
mkdir -p "$RUN"

cd "$REPO"
cmp -s deploy/mariadb.cnf /etc/mysql/mariadb.conf.d/99-sydania.cnf || {
    cp deploy/mariadb.cnf /etc/mysql/mariadb.conf.d/99-sydania.cnf; service mariadb stop >/dev/null 2>&1; }
service mariadb start >/dev/null 2>&1 || service mysql start >/dev/null
mysql -uroot <<'SQL'
CREATE DATABASE IF NOT EXISTS sydania CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'sydania'@'localhost' IDENTIFIED BY 'sydania';
CREATE USER IF NOT EXISTS 'sydania'@'127.0.0.1' IDENTIFIED BY 'sydania';
GRANT ALL ON sydania.* TO 'sydania'@'localhost';
GRANT ALL ON sydania.* TO 'sydania'@'127.0.0.1';
SQL

"$REPO/stop.sh" >/dev/null 2>&1 || true
export MONO_IOMAP=all MONO_ASPNET_WEBCONFIG_CACHESIZE=2000
nohup fastcgi-mono-server4 /applications=/:"$ROOT" /socket=tcp:127.0.0.1:9000 \
    /logfile="$RUN/fastcgi.log" /loglevels=Standard >"$RUN/fastcgi.out" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
sed -e "s|@ROOT@|$ROOT|g" -e "s|@RUN@|$RUN|g" "$REPO/deploy/nginx.conf" > "$RUN/nginx.conf"
nginx -c "$RUN/nginx.conf"
for i in $(seq 1 120); do
    code=$(curl -s -o /dev/null -w "%{http_code}" http://127.0.0.1:8080/Install/Index.aspx)
    [ "$code" != "000" ] && [ "$code" != "502" ] && break
    sleep 1
done
echo "sydania: http://127.0.0.1:8080/"
