#!/usr/bin/env bash
# Stops what scripts/start.sh started.
cd "$(dirname "$0")/.."
RUN="$PWD/.run"
[ -f "$RUN/nginx.pid" ] && nginx -c "$RUN/nginx.conf" -p "$RUN" -s stop 2>/dev/null
for p in fastcgi sqlserver; do
    if [ -f "$RUN/$p.pid" ]; then
        kill "$(cat "$RUN/$p.pid")" 2>/dev/null
        rm -f "$RUN/$p.pid"
    fi
done
pkill -f "fastcgi-mono-server4.exe /applications=/:$PWD/web" 2>/dev/null
exit 0
