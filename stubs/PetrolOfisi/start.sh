#!/usr/bin/env bash
# Starts the stand-in for Petrol Ofisi's fuel purchase API (Program.cs) on 127.0.0.1:8093 in the
# background, building it first when needed, and waits until it answers. Does nothing when it
# already answers. Users, fleets and purchases: po.json. Log: bin/po.log.
set -eu
cd "$(dirname "$0")"
url=http://127.0.0.1:8093/
answers() {
  [ "$(curl -s -m 2 -o /dev/null -w '%{http_code}' "$url" 2>/dev/null)" != 000 ]
}
answers && exit 0
dll=bin/Debug/PetrolOfisi.dll
if [ ! -f "$dll" ] || [ -n "$(find . -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' \) -newer "$dll")" ]; then
  dotnet build PetrolOfisi.csproj -nologo -v q >/dev/null
fi
setsid nohup dotnet "$dll" po.json "$url" > bin/po.log 2>&1 < /dev/null &
echo $! > bin/po.pid
for _ in $(seq 1 60); do answers && exit 0; sleep 0.5; done
echo "The Petrol Ofisi stand-in did not answer; see $PWD/bin/po.log" >&2
exit 1
