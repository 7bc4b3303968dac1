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
}

stop_all() {
  for f in "$RUN"/*.pid; do
    [ -e "$f" ] && kill "$(cat "$f")" 2>/dev/null || true
    rm -f "$f"
  done
}
