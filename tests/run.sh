#!/usr/bin/env bash
# Builds ThermalGUI, the stand-ins of stubs/ and the tests, and runs all tests under Mono and Xvfb.
set -u
cd "$(dirname "$0")/.."
gcc -O2 -Wall -o stubs/camera/camera stubs/camera/camera.c -lpthread || exit 1
gcc -O2 -Wall -shared -fPIC -o stubs/serialshim/libserialshim.so stubs/serialshim/serialshim.c -ldl -lpthread || exit 1
dotnet build tests/ThermalGUI.Tests/ThermalGUI.Tests.csproj || exit 1
log=$(mktemp)
xvfb-run -a dotnet test tests/ThermalGUI.Tests/ThermalGUI.Tests.csproj --no-build "$@" -- \
    RunConfiguration.EnvironmentVariables.LD_PRELOAD="$PWD/stubs/serialshim/libserialshim.so" \
    RunConfiguration.EnvironmentVariables.MONO_IOMAP=all 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
passed=$(grep -oE 'Passed: +[0-9]+' "$log" | tail -n 1 | grep -oE '[0-9]+')
failed=$(grep -oE 'Failed: +[0-9]+' "$log" | tail -n 1 | grep -oE '[0-9]+')
echo "${passed:-0} passed, ${failed:-0} failed"
rm -f "$log"
exit "$rc"
