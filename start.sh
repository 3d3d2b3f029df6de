#!/usr/bin/env bash
# Builds the site and serves it on http://127.0.0.1:8000/ (mono-fastcgi-server4 behind nginx) beside the GetSession
# stand-in on http://localhost:8080/; Ctrl-C stops them. "bash start.sh test" runs the tests instead and stops them after.
set -eu
cd "$(dirname "$0")"
dotnet build src
dotnet build stubs/GetSession
pids=()
trap 'kill "${pids[@]}" 2>/dev/null' EXIT
trap exit INT TERM
dotnet stubs/GetSession/bin/Debug/net10.0/GetSession.dll stubs/GetSession/sessions.json & pids+=($!)
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 & pids+=($!)
nginx -p "$PWD/" -c nginx.conf -g 'daemon off;' & pids+=($!)
for i in $(seq 60); do curl -sf -o /dev/null http://127.0.0.1:8000/ && break; sleep 1; done
if [[ ${1:-} == test ]]; then
    dotnet test tests
else
    echo "Site on http://127.0.0.1:8000/ (Ctrl-C stops it)"
    wait
fi
