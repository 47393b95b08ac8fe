#!/usr/bin/env bash
# Starts the stand-in for the GeoNames web service (Program.cs) on 127.0.0.1:8094 in the
# background, building it first when needed, and waits until it answers. Does nothing when it
# already answers. Users and places: geonames.json. Log: bin/geonames.log.
set -eu
cd "$(dirname "$0")"
url=http://127.0.0.1:8094/
answers() {
  [ "$(curl -s -m 2 -o /dev/null -w '%{http_code}' "$url" 2>/dev/null)" != 000 ]
}
answers && exit 0
dll=bin/Debug/GeoNames.dll
if [ ! -f "$dll" ] || [ -n "$(find . -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' \) -newer "$dll")" ]; then
  dotnet build GeoNames.csproj -nologo -v q >/dev/null
fi
setsid nohup dotnet "$dll" geonames.json "$url" > bin/geonames.log 2>&1 < /dev/null &
echo $! > bin/geonames.pid
for _ in $(seq 1 60); do answers && exit 0; sleep 0.5; done
echo "The GeoNames stand-in did not answer; see $PWD/bin/geonames.log" >&2
exit 1
