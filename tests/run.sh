#!/usr/bin/env bash
# Builds everything, loads db/ afresh, starts MariaDB and the SQL Server stand-in (start.sh) and runs
# the tests under Mono (xunit.runner.console) through xvfb-run, since WinForms needs a display.
# Run from the project's root: bash tests/run.sh
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build PartSmartApp.sln -v q -nologo
dotnet build stubs/SqlServer -v q -nologo
bash start.sh
mariadb < db/schema.sql
mariadb < db/demo.sql
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
  tests/PartSmartApp.Tests/bin/Debug/net48/PartSmartApp.Tests.dll -noshadow
