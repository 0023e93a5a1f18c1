#!/bin/sh
# Start command with the stand-ins (GUIDE section 3): builds what is missing or stale, links a pty
# pair with socat, puts the splicer stand-in on one end and starts the program through the serial
# launcher on $DISPLAY (under xvfb-run when there is none). Type the printed port into the start
# window.
#   stubs/run.sh [PARAMFILE [RECORDFILE [SCREENFILE]]] [splicer options: --lang N, --bad-pack K, --silent, --split-length]
# Defaults: param.bin and records.bin in the run folder (missing: zero image, no records).
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
out=$root/src/bin/Debug/net48
lib=$root/stubs/serial/bin/libptyioctl.so
dir=$(mktemp -d /tmp/talnevo.XXXXXX)
param=$dir/param.bin
records=$dir/records.bin
case "$1" in -*|'') ;; *) param=$1; shift ;; esac
case "$1" in -*|'') ;; *) records=$1; shift ;; esac

dotnet build -nologo -v q "$root/src/TALNEVO.csproj"
dotnet build -nologo -v q "$root/stubs/serial/SerialLauncher.csproj"
if [ ! "$lib" -nt "$root/stubs/serial/ptyioctl.c" ]; then
    mkdir -p "$(dirname "$lib")"
    gcc -shared -fPIC -o "$lib" "$root/stubs/serial/ptyioctl.c" -ldl
fi

socat pty,raw,echo=0,link="$dir/splicer" pty,raw,echo=0,link="$dir/com" &
socat_pid=$!
trap 'kill $splicer_pid $socat_pid 2>/dev/null' EXIT INT TERM
while [ ! -e "$dir/com" ]; do kill -0 $socat_pid; sleep 0.1; done
python3 "$root/stubs/splicer/splicer.py" "$dir/splicer" "$param" "$records" "$@" > "$dir/splicer.log" 2>&1 &
splicer_pid=$!

echo "Port to type into the start window: $dir/com"
echo "Splicer stand-in: parameters $param, records $records, log $dir/splicer.log"
cd "$out"
if [ -n "$DISPLAY" ]; then
    MONO_IOMAP=all LD_PRELOAD="$lib" mono SerialLauncher.exe
else
    xvfb-run -a env MONO_IOMAP=all LD_PRELOAD="$lib" mono SerialLauncher.exe
fi
