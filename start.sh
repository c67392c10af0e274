#!/usr/bin/env bash
# Builds, starts the stand-ins in stubs/, then fastcgi-mono-server4 with nginx in front,
# all on 127.0.0.1; serves http://127.0.0.1:8080 until stopped (Ctrl-C or a TERM).
set -e
root=$(cd "$(dirname "$0")" && pwd)
run=${RUN_DIR:-/tmp/mooviweb}
mkdir -p "$run/tmp"
dotnet build -nologo -v q "$root/src/MooviWeb.csproj"
trap 'kill $(jobs -p) 2>/dev/null; wait' EXIT INT TERM
export MONO_IOMAP=all
fastcgi-mono-server4 /applications=/:"$root/src/" /socket=tcp:127.0.0.1:9000 > "$run/fastcgi.log" 2>&1 &
nginx -p "$run/" -c "$root/conf/nginx.conf" &
wait -n
