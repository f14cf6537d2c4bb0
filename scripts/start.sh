#!/usr/bin/env bash
# Starts EB on 127.0.0.1: builds it, then the SQL Server stand-in (stubs/SqlServer, database in .run/eb.sqlite,
# created from db/schema.sql when missing), fastcgi-mono-server4 serving web/ and nginx in front of it
# (ports in conf/eb.env), and prints the site's URL. scripts/stop.sh stops what this started.
set -e
cd "$(dirname "$0")/.."
. conf/eb.env
RUN="$PWD/.run"
mkdir -p "$RUN"
dotnet build EB.slnx -nologo -v q
nohup dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll --port $SQL_PORT --db "$RUN/eb.sqlite" --schema db/schema.sql \
    > "$RUN/sqlserver.log" 2>&1 < /dev/null &
echo $! > "$RUN/sqlserver.pid"
for i in $(seq 1 60); do
    (echo > /dev/tcp/127.0.0.1/$SQL_PORT) 2> /dev/null && break
    if ! kill -0 "$(cat "$RUN/sqlserver.pid")" 2> /dev/null; then cat "$RUN/sqlserver.log"; exit 1; fi
    sleep 0.5
done
sed -e "s|@RUN@|$RUN|g" -e "s|@WEB@|$PWD/web|g" -e "s|@HTTP_PORT@|$HTTP_PORT|g" -e "s|@FASTCGI_PORT@|$FASTCGI_PORT|g" \
    conf/nginx.conf > "$RUN/nginx.conf"
nohup fastcgi-mono-server4 /applications=/:"$PWD/web" /socket=tcp:127.0.0.1:$FASTCGI_PORT \
    > "$RUN/fastcgi.log" 2>&1 < /dev/null &
echo $! > "$RUN/fastcgi.pid"
nginx -c "$RUN/nginx.conf" -p "$RUN"
URL="http://127.0.0.1:$HTTP_PORT/"
for i in $(seq 1 120); do
    code=$(curl -s -o /dev/null -w '%{http_code}' "${URL}user/Booking/CanNotBooking.aspx" || true)
    [ "$code" = "200" ] && break
    sleep 1
done
echo "EB is running at $URL"
