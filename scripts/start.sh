#!/usr/bin/env bash
# Starts EB on 127.0.0.1: builds it, then fastcgi-mono-server4 serving web/ and nginx in front of it
# (ports in conf/eb.env), and prints the site's URL. scripts/stop.sh stops what this started.
set -e
cd "$(dirname "$0")/.."
. conf/eb.env
RUN="$PWD/.run"
mkdir -p "$RUN"
dotnet build EB.slnx -nologo -v q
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
