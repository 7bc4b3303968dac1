# Shared by test.sh and start.sh: settings, install, build. Ports are the ones in web.config and
# the tests' App.config.
set -euo pipefail
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
SITE_PORT=8080
FASTCGI_PORT=9000
DB_PORT=14330
RUN="$ROOT/.run"
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

install_missing() {
  local need=""
  command -v mono >/dev/null || need=1
  command -v fastcgi-mono-server4 >/dev/null || need=1
  command -v nginx >/dev/null || need=1
  [ -e /usr/lib/libgdiplus.so ] || [ -e /usr/lib/x86_64-linux-gnu/libgdiplus.so.0 ] || [ -e /usr/lib/aarch64-linux-gnu/libgdiplus.so.0 ] || need=1
  [ -d /usr/share/fonts/truetype/dejavu ] || need=1
  if [ -n "$need" ]; then
    local sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo
    $sudo apt-get update -q
    DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -q mono-devel mono-fastcgi-server4 nginx-light libgdiplus fonts-dejavu-core
  fi
}

build() {
  dotnet build "$ROOT/VelreBex.WebGame.Web/VelreBex.WebGame.Web.csproj" -v q -nologo
  dotnet build "$ROOT/stubs/SqlServer/SqlServerStandIn.csproj" -v q -nologo
}

wait_port() {
  for _ in $(seq 1 100); do
    (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0
    sleep 0.2
  done
  echo "nothing listens on port $1" >&2; return 1
}

# start_database <file>: the SQL Server stand-in, on a fresh database file when the file is new
start_database() {
  mkdir -p "$RUN"
  dotnet "$ROOT/stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll" "$DB_PORT" "$1" \
    "$ROOT/VelreBex.WebGame.SqlServer/VelreBex.sql" > "$RUN/database.log" 2>&1 &
  echo $! > "$RUN/database.pid"
  wait_port "$DB_PORT"
}

# start_site: the FastCGI server of Mono for the web root, behind nginx on 127.0.0.1:$SITE_PORT
start_site() {
  local web="$ROOT/VelreBex.WebGame.Web/src"
  mkdir -p "$RUN/nginx/logs"
  fastcgi-mono-server4 /applications=/:"$web" /socket=tcp:127.0.0.1:$FASTCGI_PORT /printlog=False \
    > "$RUN/fastcgi.log" 2>&1 &
  echo $! > "$RUN/fastcgi.pid"
  cat > "$RUN/nginx/nginx.conf" <<CONF
daemon off;
worker_processes 1;
pid $RUN/nginx/nginx.pid;
error_log $RUN/nginx/logs/error.log;
events { worker_connections 64; }
http {
  include /etc/nginx/mime.types;
  access_log off;
  client_max_body_size 20m;
  server {
    listen 127.0.0.1:$SITE_PORT;
    charset utf-8;
    root $web;
    index default.html default.aspx;
    location ~* (\.cs|\.config|\.asax|\.pdb)\$|^/bin/ { return 404; }
    location ~* \.(aspx|ashx|axd)\$ {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
    }
  }
}
CONF
  nginx -p "$RUN/nginx" -c "$RUN/nginx/nginx.conf" &
  echo $! > "$RUN/nginx.pid"
  wait_port "$FASTCGI_PORT"
  wait_port "$SITE_PORT"
}

stop_all() {
  for f in "$RUN"/*.pid; do
    [ -e "$f" ] && kill "$(cat "$f")" 2>/dev/null || true
    rm -f "$f"
  done
}
