#!/usr/bin/env bash
# Starts the web site `final` at http://127.0.0.1:$PORT/ (nginx in front of fastcgi-mono-server4),
# building it and creating its database when missing; Ctrl-C stops both.
# Settings: PORT (8080), FCGI_PORT (PORT+1), SITE (the site's folder: src).
set -eu
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-$((PORT + 1))}
SITE=$(realpath "${SITE:-src}")
[ -f src/bin/final.dll ] || dotnet build src/final.csproj
[ -f "$SITE/App_Data/final.db" ] || sqlite3 "$SITE/App_Data/final.db" < "$SITE/App_Data/schema.sql"
run=$(mktemp -d)
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log stderr;
events {}
http {
    access_log off;
    client_max_body_size 20m;
    client_body_temp_path $run/body;
    fastcgi_temp_path $run/fastcgi;
    proxy_temp_path $run/proxy;
    uwsgi_temp_path $run/uwsgi;
    scgi_temp_path $run/scgi;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:"$FCGI_PORT" &
trap 'kill $! 2>/dev/null; rm -rf "$run"' EXIT
echo "final: http://127.0.0.1:$PORT/"
nginx -c "$run/nginx.conf" -p "$run"
