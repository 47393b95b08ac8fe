#!/usr/bin/env bash
# Starts the stand-in for Shell's customer-sales SOAP service (Program.cs) on 127.0.0.1:8092 in the
# background, building it first when needed, and waits until it answers. Does nothing when it
# already answers. Customers and sales: shell.json. Log: bin/shell.log.
set -eu
cd "$(dirname "$0")"
url=http://127.0.0.1:8092/
answers() {
  [ "$(curl -s -m 2 -o /dev/null -w '%{http_code}' "$url" 2>/dev/null)" != 000 ]
}
answers && exit 0
dll=bin/Debug/Shell.dll
if [ ! -f "$dll" ] || [ -n "$(find . -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' \) -newer "$dll")" ]; then
  dotnet build Shell.csproj -nologo -v q >/dev/null
fi
setsid nohup dotnet "$dll" shell.json "$url" > bin/shell.log 2>&1 < /dev/null &
echo $! > bin/shell.pid
for _ in $(seq 1 60); do answers && exit 0; sleep 0.5; done
echo "The Shell stand-in did not answer; see $PWD/bin/shell.log" >&2
exit 1
