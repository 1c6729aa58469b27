#!/bin/bash
# Stops what start.sh started (nginx and the FastCGI server; MariaDB keeps running).
RUN="${SYDANIA_RUN:-/tmp/sydania-run}"
[ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null
[ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null
pkill -f "fastcgi-mono-server4.*socket=tcp:127.0.0.1:9000" 2>/dev/null
rm -f "$RUN/nginx.pid" "$RUN/fastcgi.pid"
exit 0
