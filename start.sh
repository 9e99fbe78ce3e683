#!/usr/bin/env bash
# Starts GaltaVia: builds if needed, makes the database from GaltaVia/schema.sql if it is
# missing, and serves the site with mono-fastcgi-server4 behind nginx on 127.0.0.1.
# Usage: ./start.sh [PORT]   (default 8080; PORT in the environment works too). Ctrl-C stops both.
set -e
cd "$(dirname "$0")"
ROOT=$PWD
PORT=${1:-${PORT:-8080}}
SITE=$ROOT/GaltaVia/src
FC=$ROOT/fcAdmin/src
RUN=$ROOT/.run/$PORT
DLL=$SITE/bin/GaltaVia.dll

if [ -f GaltaVia/GaltaVia.csproj ] && { [ ! -f "$DLL" ] || [ ! -f "$FC/bin/GaltaVia.dll" ] || [ -n "$(find fcAdmin AspWebControl GaltaVia stubs -name '*.cs*' -newer "$DLL" | head -1)" ]; }; then
	dotnet build GaltaVia/GaltaVia.csproj -nologo -v q
fi
mkdir -p "$SITE/App_Data" "$SITE/UpLoad" "$RUN/tmp"
[ -f "$SITE/App_Data/galtavia.db" ] || sqlite3 "$SITE/App_Data/galtavia.db" < GaltaVia/schema.sql

cat > "$RUN/nginx.conf" <<CONF
user root;
daemon off;
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 256; }
http {
	access_log off;
	charset utf-8;
	client_max_body_size 20m;
	client_body_temp_path $RUN/body;
	fastcgi_temp_path $RUN/fastcgi;
	proxy_temp_path $RUN/proxy;
	uwsgi_temp_path $RUN/uwsgi;
	scgi_temp_path $RUN/scgi;
	server {
		listen 127.0.0.1:$PORT;
		root $SITE;
		location ~ /CalendarResource/(.+)\$ {
			include /etc/nginx/mime.types;
			alias $ROOT/AspWebControl/CalendarResource/\$1;
		}
		location / {
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_pass unix:$RUN/fcgi.sock;
		}
	}
}
CONF

rm -f "$RUN/fcgi.sock"
TMPDIR="$RUN/tmp" MONO_IOMAP=all fastcgi-mono-server4 "/applications=/:$SITE/,/fcAdmin:$FC/,/Calendar:$ROOT/AspWebControl/example/" "/socket=unix:$RUN/fcgi.sock" > "$RUN/mono.log" 2>&1 &
MONO_PID=$!
for i in $(seq 100); do [ -S "$RUN/fcgi.sock" ] && break; sleep 0.1; done
chmod 777 "$RUN/fcgi.sock" 2>/dev/null || true
nginx -c "$RUN/nginx.conf" -p "$RUN" &
NGINX_PID=$!
trap 'kill $NGINX_PID $MONO_PID 2>/dev/null; wait 2>/dev/null' EXIT INT TERM

echo "GaltaVia:        http://127.0.0.1:$PORT/index.aspx"
echo "Site admin:      http://127.0.0.1:$PORT/Admin/Login.aspx"
echo "Second admin:    http://127.0.0.1:$PORT/fcAdmin/Login.aspx"
echo "Picker example:  http://127.0.0.1:$PORT/Calendar/Default.aspx"
wait $MONO_PID
