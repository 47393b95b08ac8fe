#!/usr/bin/env bash
# Starts the stand-in for the daily exchange-rates list (Program.cs) on 127.0.0.1:8095 in the
# background, building it first when needed, and waits until it answers. Does nothing when it
# already answers. Rates per day: rates.json. Log: bin/rates.log.
set -eu
cd "$(dirname "$0")"
url=http://127.0.0.1:8095/
answers() {
  [ "$(curl -s -m 2 -o /dev/null -w '%{http_code}' "$url" 2>/dev/null)" != 000 ]
}
answers && exit 0
dll=bin/Debug/ExchangeRates.dll
if [ ! -f "$dll" ] || [ -n "$(find . -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' \) -newer "$dll")" ]; then
  dotnet build ExchangeRates.csproj -nologo -v q >/dev/null
fi
setsid nohup dotnet "$dll" rates.json "$url" > bin/rates.log 2>&1 < /dev/null &
echo $! > bin/rates.pid
for _ in $(seq 1 60); do answers && exit 0; sleep 0.5; done
echo "The exchange-rates stand-in did not answer; see $PWD/bin/rates.log" >&2
exit 1
