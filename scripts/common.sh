# Shared by test.sh and start.sh: settings, install, build. Ports are the ones in web.config and
# the tests' App.config.
set -euo pipefail
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
SITE_PORT=8080
FASTCGI_PORT=9000
DB_PORT=14330
RUN="$ROOT/.run"
export MONO_IOMAP=all DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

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
  dotnet build "$ROOT/009_VelreBexWebGameWeb/VelreBex.WebGame.Web.csproj" -v q -nologo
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
    "$ROOT/008_VelreBexWebGameSqlServer/VelreBex.sql" > "$RUN/database.log" 2>&1 &
  echo $! > "$RUN/database.pid"
  wait_port "$DB_PORT"
}

stop_all() {
  for f in "$RUN"/*.pid; do
    [ -e "$f" ] && kill "$(cat "$f")" 2>/dev/null || true
    rm -f "$f"
  done
}
