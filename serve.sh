#!/usr/bin/env bash
# Builds the site and the order web service's stand-in, then starts the stand-in (with its shipped data.json),
# fastcgi-mono-server4 serving src/ and nginx in front on http://127.0.0.1:8080/. With no arguments it runs until
# Ctrl-C; with a command after it, it runs that command and stops them all when it ends, with its exit code.
set -e
cd "$(dirname "$0")"
dotnet build src/LorbeVel.csproj -nologo -v q
dotnet build stubs/ObleRen_API/ObleRen_API.csproj -nologo -v q
mkdir -p .run
mono stubs/ObleRen_API/bin/Debug/net48/ObleRen_API.exe stubs/ObleRen_API/data.json > .run/api.log 2>&1 &
pids=$!
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 > .run/fastcgi.log 2>&1 &
pids="$pids $!"
nginx -p "$PWD/.run" -c "$PWD/nginx.conf" -e "$PWD/.run/error.log" -g 'daemon off;' &
pids="$pids $!"
trap 'kill $pids 2>/dev/null; wait' EXIT
trap 'exit 130' INT TERM
for i in $(seq 60); do
    curl -s -o /dev/null -f http://127.0.0.1:8080/Dashboard.aspx && break
    sleep 2
done
echo "LorbeVel on http://127.0.0.1:8080/Dashboard.aspx"
if [ $# -gt 0 ]; then "$@"; else wait; fi
