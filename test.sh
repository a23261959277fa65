#!/usr/bin/env bash
# Builds everything and runs the tests under Mono, with Xvfb and a MariaDB of their own.
source "$(dirname "$0")/scripts/common.sh"
install_missing
build_all
trap stop_started EXIT
start_xvfb
start_mariadb
export WEBEPGFR_TEST_DB="$DB_CONNECTION"
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
mono "$runner" "$ROOT/tests/bin/Debug/net48/Tests.dll" -noshadow -parallel none
