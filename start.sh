#!/usr/bin/env bash
# Builds the project, starts the stand-in push service from stubs/ in the background on a loopback
# port (PUSH_PORT, 5080 by default), and runs the program under Mono pointed at it through
# PUSH_API_URL. The service ends when the window closes.
set -euo pipefail
cd "$(dirname "$0")"
port="${PUSH_PORT:-5080}"
dotnet build ValraTix.slnx -nologo -v q
mono stubs/PushService/bin/Debug/net48/PushService.exe 127.0.0.1 "$port" &
service=$!
trap 'kill $service' EXIT
for _ in $(seq 50); do
    (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break
    sleep 0.2
done
PUSH_API_URL="http://127.0.0.1:$port/" mono Sample/bin/Debug/net48/Sample.exe
