#!/usr/bin/env bash
# Installs what is missing, builds every part and runs the tests under Mono.
source "$(dirname "$0")/common.sh"
install_missing
build
dotnet build "$ROOT/tests/VelreBex.Tests/VelreBex.Tests.csproj" -v q -nologo
mkdir -p "$RUN"
trap stop_all EXIT
rm -f "$RUN/test.db"
start_database "$RUN/test.db"
start_site
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')
runner="$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
cd "$ROOT/tests/VelreBex.Tests/bin/Debug/net48"
mono "$runner" VelreBex.Tests.dll -parallel none -appdomains required
