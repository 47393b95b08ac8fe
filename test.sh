#!/usr/bin/env bash
# Builds the whole solution and runs every test project under tests/.
# net48 test assemblies run on Mono through xunit.runner.console; net10.0 ones through dotnet test.
# Ends with one plain line: "N passed, N failed".
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all
scripts/db-start.sh >/dev/null || echo "MariaDB could not be started"
dotnet build CaldeTec.slnx -v q -nologo 2>&1 | grep -E "error|Build succeeded|Warn.*\(s\)|Error\(s\)" | grep -v "warning" | sort -u | tail -40
build=${PIPESTATUS[0]}
passed=0; failed=0
[ "$build" = 0 ] || failed=$((failed+1))
runner=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe
mkdir -p tests/results
for proj in $(grep -o 'tests/[^"]*\.csproj' CaldeTec.slnx); do
  name=$(basename "$proj" .csproj)
  if grep -q "<TargetFramework>net48" "$proj"; then
    dll=$(dirname "$proj")/bin/Debug/$name.dll
    [ -f "$dll" ] || { echo "$name: not built"; failed=$((failed+1)); continue; }
    mono "$runner" "$dll" -noappdomain -xml "tests/results/$name.xml" 2>&1 | grep -vE "^\s*$|^\s+at |xUnit.net Console|Discover|Starting:|Finished:" | awk 'NR<=80'
  else
    dotnet test "$proj" --no-build -v q --logger "trx;LogFileName=$PWD/tests/results/$name.trx" 2>&1 | grep -E "Failed |Error Message|^\s+Assert|error|Passed!|Failed!" | awk 'NR<=80'
  fi
  if [ -f "tests/results/$name.xml" ]; then
    p=$(grep -o 'passed="[0-9]*"' "tests/results/$name.xml" | head -1 | grep -o '[0-9]*'); f=$(grep -o 'failed="[0-9]*"' "tests/results/$name.xml" | head -1 | grep -o '[0-9]*')
  elif [ -f "tests/results/$name.trx" ]; then
    p=$(grep -o 'passed="[0-9]*"' "tests/results/$name.trx" | head -1 | grep -o '[0-9]*'); f=$(grep -o 'failed="[0-9]*"' "tests/results/$name.trx" | head -1 | grep -o '[0-9]*')
  else p=0; f=1; fi
  passed=$((passed+${p:-0})); failed=$((failed+${f:-0}))
  rm -f "tests/results/$name.xml" "tests/results/$name.trx"
done
echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
