#!/bin/sh
# Serves the example site: fastcgi-mono-server4 (Mono's System.Web) behind nginx on 127.0.0.1.
# Expects `dotnet build CrmAddOn.sln` done. Usage: example/start.sh [PORT]   (Ctrl-C stops both)
set -e
SITE=$(cd "$(dirname "$0")" && pwd)
ROOT=$(dirname "$SITE")
PORT=${1:-8080}
FCGI=$((PORT + 1))
mkdir -p "$SITE/bin"
DLL="$ROOT/DevExpress.Web.ASPxDataControls/bin/Debug/net48/DevExpress.Web.ASPxDataControls.dll"
[ -f "$DLL" ] || { echo "$DLL is missing: run dotnet build CrmAddOn.sln first" >&2; exit 1; }
cp "$DLL" "$SITE/bin/"
for f in "$ROOT"/DevExpress.Web.ASPxGrid/bin/Debug/net48/DevExpress.Web.ASPxGrid.dll; do [ -f "$f" ] && cp "$f" "$SITE/bin/"; done
TMP=$(mktemp -d)
# The grid looks for its scripts and images, and the shared data-controls ones, under /ASPxGrid_v6_2/.
mkdir -p "$TMP/ASPxGrid_v6_2/Scripts" "$TMP/ASPxGrid_v6_2/Images"
ln -s "$ROOT"/DevExpress.Web.ASPxDataControls/Scripts/*.js "$ROOT"/DevExpress.Web.ASPxGrid/Scripts/*.js "$TMP/ASPxGrid_v6_2/Scripts/"
ln -s "$SITE"/Images/*.gif "$ROOT"/DevExpress.Web.ASPxGrid/Images/*.gif "$TMP/ASPxGrid_v6_2/Images/"
USER_LINE=""
[ "$(id -u)" = 0 ] && USER_LINE="user root root;"
cat > "$TMP/nginx.conf" <<CONF
$USER_LINE
daemon off;
worker_processes 1;
pid $TMP/nginx.pid;
error_log $TMP/error.log;
events { worker_connections 64; }
http {
	access_log off;
	client_body_temp_path $TMP/body;
	fastcgi_temp_path $TMP/fastcgi;
	proxy_temp_path $TMP/proxy;
	uwsgi_temp_path $TMP/uwsgi;
	scgi_temp_path $TMP/scgi;
	include /etc/nginx/mime.types;
	server {
		listen 127.0.0.1:$PORT;
		root $SITE;
		index Default.aspx;
		location /dxWebControls/Scripts/ {
			alias $ROOT/DevExpress.Web.ASPxDataControls/Scripts/;
		}
		location /dxWebControls/Images/ {
			alias $SITE/Images/;
		}
		location /ASPxGrid_v6_2/ {
			root $TMP;
		}
		location / {
			# fastcgi-mono-server4 sends text/html with no charset: the pages are UTF-8, and browsers post back in the page's charset
			charset utf-8;
			include /etc/nginx/fastcgi_params;
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_param PATH_INFO "";
			fastcgi_index Default.aspx;
			fastcgi_pass 127.0.0.1:$FCGI;
		}
	}
}
CONF
export MONO_IOMAP=all
fastcgi-mono-server4 /applications=/:"$SITE"/ /socket=tcp:127.0.0.1:$FCGI /printlog=false > "$TMP/mono.log" 2>&1 &
MONO_PID=$!
nginx -e "$TMP/error.log" -c "$TMP/nginx.conf" -p "$TMP" &
NGINX_PID=$!
trap 'kill $NGINX_PID $MONO_PID 2>/dev/null; wait; rm -rf "$TMP"; exit 0' INT TERM
echo "Example site: http://127.0.0.1:$PORT/  (logs in $TMP; Ctrl-C stops)"
wait
