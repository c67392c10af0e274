#!/usr/bin/env bash
# Builds, starts the stand-ins in stubs/, then fastcgi-mono-server4 with nginx in front,
# all on 127.0.0.1; serves http://127.0.0.1:8080 until stopped (Ctrl-C or a TERM).
set -e
root=$(cd "$(dirname "$0")" && pwd)
run=${RUN_DIR:-/tmp/mooviweb}
mkdir -p "$run/tmp"
dotnet build -nologo -v q "$root/src/MooviWeb.csproj"
dotnet build -nologo -v q "$root/stubs/db/SqlServerStandIn.csproj"
dotnet build -nologo -v q "$root/stubs/listener/PrintListenerStandIn.csproj"
trap 'kill $(jobs -p) 2>/dev/null; wait' EXIT INT TERM
# The database stand-in listens at the port of Web.config's connection string.
dbport=$(grep -o 'Data Source=127.0.0.1,[0-9]*' "$root/src/Web.config" | cut -d, -f2)
dotnet "$root/stubs/db/bin/Debug/net10.0/SqlServerStandIn.dll" "$dbport" &
# The print listener stand-in listens where the device of STAMPA1 in stubs/db/seed.sql points; its log is listener.log.
dotnet "$root/stubs/listener/bin/Debug/net10.0/PrintListenerStandIn.dll" 9100 > "$run/listener.log" &
export MONO_IOMAP=all
fastcgi-mono-server4 /applications=/:"$root/src/" /socket=tcp:127.0.0.1:9000 > "$run/fastcgi.log" 2>&1 &
nginx -p "$run/" -c "$root/conf/nginx.conf" &
wait -n
