#!/usr/bin/env bash
# Builds, starts the college server stand-in on 127.0.0.1, points the app at it and runs the phone
# in the foreground (commands on standard input); the server stops when the phone quits.
set -e
cd "$(dirname "$0")"
port=5080
for project in stubs/Server stubs/Phone; do
    log=$(dotnet build "$project" -nologo -v q 2>&1) || { echo "$log"; exit 1; }
done
# the server's log goes to a file; its text messages (the OTP) show on the terminal, as on a phone
dotnet stubs/Server/bin/Debug/net10.0/Server.dll --urls "http://127.0.0.1:$port" \
    > >(tee "${TMPDIR:-/tmp}/dorritia-server.log" | grep --line-buffered 'SMS to') 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for i in $(seq 100); do
    (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break
    kill -0 $server 2>/dev/null || { cat "${TMPDIR:-/tmp}/dorritia-server.log"; exit 1; }
    sleep 0.2
done
export DORRITIA_MEDICAL_URL="http://127.0.0.1:$port/medical"
export DORRITIA_NURSING_URL="http://127.0.0.1:$port/nursing"
export DORRITIA_TEACHING_URL="http://127.0.0.1:$port/teaching"
export DORRITIA_HOME="${DORRITIA_HOME:-$HOME/.dorritia}"
dotnet stubs/Phone/bin/Debug/net10.0/Phone.dll
