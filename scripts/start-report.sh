#!/usr/bin/env bash
# Starts the ReportTMS report site in the background on 127.0.0.1:${REPORT_PORT:-5080} over the
# MariaDB database ${REPORT_DB:-caldetec}: starts MariaDB, applies 007_ReportTMS/Sql/*.sql and Sql/Reports/*.sql
# (its own tables and texts, the report views and procedures; the views need the CaldeTec schema),
# builds when the build or wwwroot/lib is missing or the build is older than the sources (the build
# restores the front-end files of 007_ReportTMS/package.json with npm into wwwroot),
# and waits until the site answers. Stop it with: kill $(cat /tmp/reporttms-<port>.pid)
set -e
cd "$(dirname "$0")/.."
port=${REPORT_PORT:-5080}
db=${REPORT_DB:-caldetec}
project=007_ReportTMS
pidfile=/tmp/reporttms-$port.pid
scripts/db-start.sh >/dev/null
# the admin program creates and seeds the database caldetec on its first start
if [ "$db" = caldetec ] && [ -z "$(mariadb -h127.0.0.1 -ucaldetec -pcaldetec -N -e "select 1 from information_schema.TABLES where TABLE_SCHEMA = 'caldetec' and TABLE_NAME = 'User'")" ]; then
  scripts/start-admin.sh
fi
for f in $project/Sql/*.sql $project/Sql/Reports/*.sql; do
  mariadb -h127.0.0.1 -ucaldetec -pcaldetec "$db" < "$f" || echo "start-report: $f not applied (is the CaldeTec schema in $db?)"
done
dll=$project/bin/Debug/ReportTMS.dll
if [ ! -f "$dll" ] || [ ! -d $project/wwwroot/lib ] || [ -n "$(find $project/src 008_Angle/src $project/Views $project/ReportTMS.csproj $project/package-lock.json -newer "$dll" -type f | head -1)" ]; then
  dotnet build $project/ReportTMS.csproj -v q -nologo >/dev/null
fi
if [ -f "$pidfile" ] && kill -0 "$(cat "$pidfile")" 2>/dev/null; then
  kill "$(cat "$pidfile")"; sleep 1
fi
cd $project
DOTNET_hostBuilder__reloadConfigOnChange=false DOTNET_USE_POLLING_FILE_WATCHER=true DbConnString="Server=127.0.0.1;Port=3306;Database=$db;User ID=caldetec;Password=caldetec;" Urls="http://127.0.0.1:$port" \
  nohup dotnet bin/Debug/ReportTMS.dll > /tmp/reporttms-$port.log 2>&1 &
echo $! > "$pidfile"
for i in $(seq 1 60); do
  if curl -s -o /dev/null "http://127.0.0.1:$port/Auth/Login"; then echo "ReportTMS on http://127.0.0.1:$port"; exit 0; fi
  kill -0 "$(cat "$pidfile")" 2>/dev/null || break
  sleep 1
done
echo "ReportTMS did not start; see /tmp/reporttms-$port.log"; exit 1
