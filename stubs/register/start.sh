#!/usr/bin/env bash
# Starts the cash register stand-in (not a register): builds it and the pty shim, makes a pty
# pair with socat, PORT being the program's end, and answers on the other end from JOURNAL,
# a copy of the register's journal folder. Runs until it is stopped.
# Usage: stubs/register/start.sh PORT JOURNAL
set -e
[ $# -eq 2 ] || { echo "usage: $0 PORT JOURNAL" >&2; exit 2; }
here=$(cd "$(dirname "$0")" && pwd)
port=$(realpath -m "$1")
journal=$(realpath "$2")

mkdir -p "$here/obj"
gcc -shared -fPIC -o "$here/obj/libptyshim.so" "$here/ptyshim.c" -ldl
dotnet build -nologo -v q "$here/Register.csproj" >/dev/null

socat pty,raw,echo=0,link="$port" pty,raw,echo=0,link="$port.register" &
socat_pid=$!
trap 'kill $socat_pid $register_pid 2>/dev/null' EXIT INT TERM
while [ ! -e "$port.register" ]; do sleep 0.1; done

echo "Start the program against it (port $port):"
echo "  LD_PRELOAD=$here/obj/libptyshim.so MONO_IOMAP=all LANG=pl_PL.ISO-8859-2 mono src/bin/Debug/net48/EjViewer.exe"
mono "$here/bin/Debug/net48/Register.exe" "$port.register" "$journal" &
register_pid=$!
wait $register_pid
