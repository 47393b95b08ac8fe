#!/usr/bin/env bash
# Starts the CaldeTec admin program on http://127.0.0.1:8080/: MariaDB (when it is not running), the
# stand-ins of the outside servers (stubs/start-all.sh: UETDS, Shell, Petrol Ofisi, GeoNames, exchange
# rates, SMTP sink), fastcgi-mono-server4 on 127.0.0.1:9000 serving 005_CaldeTecWeb, and nginx on
# 127.0.0.1:8080 with its own prefix; then waits until the login page answers. Does nothing when it
# answers already. Logs and pid files: $CALDETEC_RUN (default /tmp/caldetec-admin).
# The first start builds 005 when bin/ is missing, and creates and seeds the database caldetec.
set -eu
cd "$(dirname "$0")/.."
root=$PWD
run=${CALDETEC_RUN:-/tmp/caldetec-admin}
url=http://127.0.0.1:8080/User/Login
answers() { [ "$(curl -s -m 30 -o /dev/null -w '%{http_code}' "$url")" = 200 ]; }
answers && exit 0
mkdir -p "$run/html" 005_CaldeTecWeb/App_Data/Documents
# the PDF fonts PdfService loads, from Debian's fonts-open-sans and fonts-liberation
mkdir -p 005_CaldeTecWeb/App_Data/Pdf
cp -n /usr/share/fonts/truetype/open-sans/OpenSans-Regular.ttf 005_CaldeTecWeb/App_Data/Pdf/OpenSans.ttf
cp -n /usr/share/fonts/truetype/liberation/LiberationSerif-Regular.ttf 005_CaldeTecWeb/App_Data/Pdf/TimesNR.ttf

scripts/db-start.sh >/dev/null
stubs/start-all.sh
[ -f 005_CaldeTecWeb/bin/CaldeTec.Web.dll ] || dotnet build 005_CaldeTecWeb/CaldeTec.Web.csproj -nologo -v q >/dev/null

if ! (exec 3<>/dev/tcp/127.0.0.1/9000) 2>/dev/null; then
  export MONO_IOMAP=all
  # run from $run, so that what mono leaves in its working folder stays out of the repository
  (cd "$run"; setsid nohup fastcgi-mono-server4 --applications=/:"$root/005_CaldeTecWeb" --socket=tcp:127.0.0.1:9000 \
    --printlog --loglevels=Standard > "$run/fastcgi.log" 2>&1 < /dev/null & echo $! > "$run/fastcgi.pid")
fi
if ! (exec 3<>/dev/tcp/127.0.0.1/8080) 2>/dev/null; then
  nginx -p "$run/" -c "$root/scripts/nginx-admin.conf" -g "daemon on;"
fi

# the first request starts the application (database set-up, container, tasks)
for _ in $(seq 1 120); do answers && exit 0; sleep 2; done
echo "The admin program did not answer on $url; see $run/fastcgi.log" >&2
exit 1
