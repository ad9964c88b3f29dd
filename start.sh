#!/usr/bin/env bash
# Starts the site on http://127.0.0.1:8080/ : PostgreSQL with the site's database, the build, fastcgi-mono-server4 on
# 127.0.0.1:9000 and nginx in front of it. Logs and nginx's files go to .run/; ./start.sh stop ends the two servers.
set -euo pipefail
cd "$(dirname "$0")"
root="$PWD/003_study/src"
run="$PWD/.run"
mkdir -p "$run"
for pid in "$run"/*.pid; do [ -f "$pid" ] && { kill "$(cat "$pid")" 2>/dev/null || true; rm -f "$pid"; }; done
[ "${1:-}" = "stop" ] && exit 0
./db.sh
dotnet build study.sln -v q -nologo
export MONO_IOMAP=all
setsid fastcgi-mono-server4 /applications=/:"$root"/ /socket=tcp:127.0.0.1:9000 >"$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.run.pid;
error_log $run/nginx-error.log;
events {}
http {
  access_log off;
  client_body_temp_path $run/body; fastcgi_temp_path $run/fastcgi; proxy_temp_path $run/proxy;
  uwsgi_temp_path $run/uwsgi; scgi_temp_path $run/scgi;
  server {
    listen 127.0.0.1:8080;
    location / {
      root $root;
      fastcgi_pass 127.0.0.1:9000;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
setsid nginx -c "$run/nginx.conf" >"$run/nginx.log" 2>&1 &
echo $! > "$run/nginx.pid"
for i in $(seq 60); do curl -sf -o /dev/null http://127.0.0.1:8080/signIn.aspx && break; sleep 1; done
echo "The site: http://127.0.0.1:8080/signIn.aspx (users), http://127.0.0.1:8080/studyWeb/SysAdmin/Default.aspx (administrators)"
