#!/usr/bin/env bash
# Builds everything and runs all tests under Xvfb; the last line says "N passed, N failed".
cd "$(dirname "$0")"
if ! dotnet build tests/Tests.csproj -nologo -v q; then
    echo "0 passed, 1 failed"
    exit 1
fi
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')
cd tests/bin/Debug/net48
rm -f results.xml
MONO_IOMAP=all xvfb-run -a mono --debug "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" Tests.dll -noshadow -xml results.xml
status=$?
count() { grep -o "$1=\"[0-9]*\"" results.xml 2>/dev/null | head -1 | grep -o '[0-9]*'; }
passed=$(count passed)
failed=$(count failed)
errors=$(count errors)
if [ -z "$passed" ]; then
    echo "0 passed, 1 failed"
    exit 1
fi
echo "$passed passed, $(( ${failed:-0} + ${errors:-0} )) failed"
exit $status
