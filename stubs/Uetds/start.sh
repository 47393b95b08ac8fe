#!/usr/bin/env bash
# Starts the UETDS stand-in (Program.cs: a local stand-in for the government SOAP service) on
# 127.0.0.1:8091 in the background, building it first when needed, and waits until it answers.
# Does nothing when it already answers. Accounts and cancel codes: uetds.conf. Log: bin/uetds.log.
set -eu
cd "$(dirname "$0")"
url=http://127.0.0.1:8091/
answers() {
  curl -s -m 2 -o /dev/null -w '%{http_code}' -H 'Content-Type: text/xml; charset=utf-8' \
    --data '<s:Envelope xmlns:s="http://schemas.xmlsoap.org/soap/envelope/"><s:Body><servisTest xmlns="http://uetds.unetws.udhb.gov.tr/"><testMsj xmlns="">ping</testMsj></servisTest></s:Body></s:Envelope>' \
    "$url" 2>/dev/null | grep -q 200
}
answers && exit 0
dll=bin/Debug/Uetds.dll
if [ ! -f "$dll" ] || [ -n "$(find . -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' \) -newer "$dll")" ]; then
  dotnet build Uetds.csproj -nologo -v q >/dev/null
fi
setsid nohup dotnet "$dll" uetds.conf "$url" > bin/uetds.log 2>&1 < /dev/null &
echo $! > bin/uetds.pid
for _ in $(seq 1 60); do answers && exit 0; sleep 0.5; done
echo "The UETDS stand-in did not answer; see $PWD/bin/uetds.log" >&2
exit 1
