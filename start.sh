#!/usr/bin/env bash
# Starts what the program needs on this machine, then runs it as the parts catalog does:
#   bash start.sh <request file> <response file>
# MariaDB (loaded from db/ when its database is missing), the SQL Server stand-in on port 14330 (the
# App.config connection string points there), a PartSmartApp.dat with location 1 and price level 2 when
# there is none, then: MONO_IOMAP=all mono PartSmartApp.exe <request> <response> under xvfb-run.
# With no arguments it only starts the services.
set -euo pipefail
cd "$(dirname "$0")"
[ -f PartSmartApp/bin/Debug/net48/PartSmartApp.exe ] && [ -f stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll ] ||
  { dotnet build PartSmartApp.sln -v q -nologo && dotnet build stubs/SqlServer -v q -nologo; }
if ! mariadb-admin ping >/dev/null 2>&1; then
  service mariadb start >/dev/null || { (mysqld_safe >/dev/null 2>&1 &); sleep 5; }
fi
mariadb -e 'USE winnetstar' 2>/dev/null || { mariadb < db/schema.sql && mariadb < db/demo.sql; }
if ! (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null; then
  nohup dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll 14330 >/tmp/SqlServerStandIn.log 2>&1 &
  for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null && break; sleep 0.2; done
fi
appdata=/usr/share/TELLATIA/TELLATIA.WinNetStar
mkdir -p "$appdata"
[ -f "$appdata/PartSmartApp.dat" ] || printf '\n\n\n1\n2\n' > "$appdata/PartSmartApp.dat"
if [ $# -eq 2 ]; then
  MONO_IOMAP=all xvfb-run -a mono PartSmartApp/bin/Debug/net48/PartSmartApp.exe "$1" "$2"
fi
