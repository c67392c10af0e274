#!/usr/bin/env bash
# Builds, starts the program with its stand-ins (start.sh), runs the tests over HTTP, stops it all.
set -e
root=$(cd "$(dirname "$0")" && pwd)
dotnet build -nologo -v q "$root/tests/MooviWeb.Tests.csproj"
setsid "$root/start.sh" > "${RUN_DIR:-/tmp/mooviweb}.start.log" 2>&1 &
pid=$!
trap 'kill -TERM -- -$pid 2>/dev/null; wait $pid 2>/dev/null || true' EXIT
for i in $(seq 120); do
    curl -sf -o /dev/null -X POST -H 'Content-Type: application/json' -d '{}' http://127.0.0.1:8080/Login.aspx/ArcaVersion && break
    kill -0 $pid 2>/dev/null || { cat "${RUN_DIR:-/tmp/mooviweb}.start.log"; exit 1; }
    sleep 1
done
dotnet test --no-build -nologo "$root/tests/MooviWeb.Tests.csproj"
