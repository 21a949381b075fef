#!/bin/bash
# Starts ThermalGUI here as its users start ThermalGUI.exe on Windows with a camera on a COM port: the
# stand-in camera (stubs/camera) answers on /dev/ttyUSB0, and Mono runs the program with the stand-ins for
# what Windows, its serial driver and .NET give SerialCom (stubs/serialshim, stubs/SerialEvents).
# Usage: bash stubs/run.sh [MODULE]   (the camera's module type, 41 by default)
set -euo pipefail

module=${1:-41}
root=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
cd "$root"

env -u LD_PRELOAD dotnet build ThermalGUI.csproj -nologo -v q
env -u LD_PRELOAD dotnet build stubs/SerialEvents/SerialEvents.csproj -nologo -v q
gcc -shared -fPIC -O2 -o stubs/serialshim/libserialshim.so stubs/serialshim/serialshim.c -ldl -lpthread
gcc -O2 -o stubs/camera/camera stubs/camera/camera.c -lpthread

log=${TMPDIR:-/tmp}/thermalgui-camera.log
stubs/camera/camera -m "$module" -l /dev/ttyUSB0 > "$log" 2>&1 &
camera=$!
trap 'kill "$camera" 2> /dev/null || true; wait "$camera" 2> /dev/null || true' EXIT
for i in $(seq 100)
do
    grep -q '^ready' "$log" && break
    if ! kill -0 "$camera" 2> /dev/null || [ "$i" = 100 ]
    then
        echo "camera did not start:" >&2
        cat "$log" >&2
        exit 1
    fi
    sleep 0.1
done
echo "camera (module $module): $(grep '^ready' "$log"); its log: $log"

display=()
if [ -z "${DISPLAY:-}" ]
then
    display=(xvfb-run -a)
fi
cd bin/Debug/net48
"${display[@]}" env MONO_IOMAP=all LD_PRELOAD="$root/stubs/serialshim/libserialshim.so" \
    mono "$root/stubs/SerialEvents/bin/Debug/net48/SerialEvents.exe" ThermalGUI.exe
