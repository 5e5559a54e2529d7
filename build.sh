#!/usr/bin/env bash
# Builds every project of RocketRemoteDesktop.sln and runs all xunit test assemblies under Mono and Xvfb.
# Ends with the line "N passed, N failed"; exits non-zero when the build or a test fails (an assembly still
# running after 15 minutes, e.g. stopped at a dialog, counts as failed).
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build RocketRemoteDesktop.sln -nologo -v q -clp:ErrorsOnly || { echo "0 passed, 1 failed"; exit 1; }
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
passed=0; failed=0
for proj in $(dotnet sln RocketRemoteDesktop.sln list | tr '\\' / | grep -E '^tests/.*\.csproj$'); do
  name=$(basename "$proj" .csproj); dll="tests/bin/$name/$name.dll"
  # into a file, not $(…), and the whole process group (timeout's) ended afterwards: a stand-in process a test
  # started and left running must not keep this script waiting
  log=$(mktemp)
  timeout 900 xvfb-run -a mono "$runner" "$dll" -noshadow -parallel none >"$log" 2>&1 & wait $!; rc=$?
  kill -- -$! 2>/dev/null
  out=$(cat "$log"); rm -f "$log"
  echo "$out"
  line=$(echo "$out" | grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" | tail -1)
  if [ -z "$line" ]; then failed=$((failed + 1)); continue; fi
  total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/')
  errors=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
  fails=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
  skipped=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
  passed=$((passed + total - fails - skipped)); failed=$((failed + fails + errors))
  [ $rc -eq 0 ] || [ $((fails + errors)) -gt 0 ] || failed=$((failed + 1))
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
