#!/usr/bin/env bash
# The test command: installs what is missing, builds the program and its tests, runs the tests
# under Mono on a virtual display.
set -eu
cd "$(dirname "$0")/.."
need=""
command -v mono >/dev/null || need="$need mono-complete"
command -v xvfb-run >/dev/null || need="$need xvfb xauth"
command -v socat >/dev/null || need="$need socat"
command -v gcc >/dev/null || need="$need gcc"
if [ -n "$need" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
dotnet build tests/TALNEVO.Tests.csproj -nologo -v q
# The serial stand-in (stubs/serial): lets Mono's SerialPort open a pty.
lib=stubs/serial/bin/libptyioctl.so
if [ ! "$lib" -nt stubs/serial/ptyioctl.c ]; then
    mkdir -p stubs/serial/bin
    gcc -shared -fPIC -o "$lib" stubs/serial/ptyioctl.c -ldl
fi
export LD_PRELOAD=$PWD/$lib
export MONO_IOMAP=all
# The runner sits beside the tests, so Application.StartupPath is the folder that holds the
# program's template/ and images/.
out_dir=tests/bin/Debug/net48
pkgs=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
cp "$pkgs"/xunit.runner.console/2.9.3/tools/net48/* "$out_dir/"
out=$(mktemp)
set +e
xvfb-run -a mono "$out_dir/xunit.console.exe" "$out_dir/TALNEVO.Tests.dll" -parallel none "$@" 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}
set -e
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$out" |
    { read -r t e f s; echo "$((t - e - f - s)) passed, $((e + f)) failed, $s skipped"; }
rm -f "$out"
exit "$rc"
