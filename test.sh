#!/bin/bash
# Builds the whole program and runs every test project under Mono; ends with "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build CrmAddOn.sln -c Debug -nologo -v q || exit 1
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net452/xunit.console.exe)
pass=0; fail=0; rc=0
for t in tests/*/bin/Debug/net48/*.Tests.dll; do
	xml=$(mktemp --suffix=.xml)
	xvfb-run -a mono "$runner" "$t" -xml "$xml" -parallel none || rc=1
	p=$(grep -o 'passed="[0-9]*"' "$xml" | head -1 | tr -dc 0-9); f=$(grep -o 'failed="[0-9]*"' "$xml" | head -1 | tr -dc 0-9)
	pass=$((pass + ${p:-0})); fail=$((fail + ${f:-1}))
done
echo "$pass passed, $fail failed"
[ $rc -eq 0 ] && [ $fail -eq 0 ]
