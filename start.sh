#!/bin/sh
# Starts the site: the SQL Server stand-in (stubs/), fastcgi-mono-server4 and nginx on 127.0.0.1.
# Usage: ./start.sh [SITE_DIR] [HTTP_PORT] [DB_PORT]    (defaults: src 8080 14330)
# Stops all three on Ctrl-C or when killed.
ROOT=$(cd "$(dirname "$0")" && pwd)
SITE=$(cd "${1:-$ROOT/src}" && pwd)
PORT=${2:-8080}
DBPORT=${3:-14330}
FCGI=$((PORT + 1000))
RUN=$(mktemp -d) && chmod 755 "$RUN"
dotnet build "$ROOT/src/Quaravio.csproj" || exit 1
[ -f "$SITE/bin/Quaravio.dll" ] || cp -r "$ROOT/src/bin" "$SITE/"
trap 'kill $PIDS 2>/dev/null; rm -rf "$RUN"' EXIT
trap 'exit 0' INT TERM
python3 "$ROOT/stubs/tds_server.py" "$DBPORT" "$SITE/App_Data/quaravio.db" &
PIDS=$!
LANG=C.UTF-8 MONO_MANAGED_WATCHER=disabled fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FCGI > "$RUN/mono.log" 2>&1 &
PIDS="$PIDS $!"
sed -e "s|@RUN@|$RUN|g" -e "s|@SITE@|$SITE|g" -e "s|@PORT@|$PORT|g" -e "s|@FCGI@|$FCGI|g" "$ROOT/nginx.conf" > "$RUN/nginx.conf"
nginx -c "$RUN/nginx.conf" -p "$RUN" &
PIDS="$PIDS $!"
echo "site: http://127.0.0.1:$PORT/ ($SITE)"
wait
