#!/bin/bash
# Builds the parts, puts them into example/bin/ and serves the example site at
# http://127.0.0.1:$PORT/ (8080 by default) through fastcgi-mono-server4 behind nginx.
# JalreLix's event-log entries land as files under example/run/eventlog/. Ctrl-C stops both.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-9000}
SITE=$PWD/example
RUN=$SITE/run
for project in Design/Design OBVEVEXTemplateCustomControl/OBVEVEXTemplateCustomControl OBVEVEXCustomControl/OBVEVEXCustomControl; do
	dotnet build "$project.csproj" -c Release -o "$SITE/bin"
done
mkdir -p "$RUN"
sed -e "s|@RUN@|$RUN|g" -e "s|@SITE@|$SITE|g" -e "s|@PORT@|$PORT|g" -e "s|@FASTCGI_PORT@|$FASTCGI_PORT|g" \
	"$SITE/nginx.conf" > "$RUN/nginx.conf"
export MONO_EVENTLOG_TYPE=local:$RUN/eventlog
(cd "$SITE" && exec fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FASTCGI_PORT) &
FASTCGI=$!
nginx -p "$RUN" -c "$RUN/nginx.conf" -g "daemon off;" &
NGINX=$!
trap 'kill $FASTCGI $NGINX 2>/dev/null' EXIT
trap 'exit 0' INT TERM
echo "Serving http://127.0.0.1:$PORT/"
wait
