#!/usr/bin/env bash
# Builds the login example and the web-server stand-in, starts the stand-in on a free loopback
# port, runs the example with http_proxy pointing at it, then stops the stand-in.
# Arguments go to the example: [--user NAME] [--password PW] [--email MAIL]
#                              [--button login|register|guest] [--remember] [--autologin]
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build examples/Login/Login.csproj -v q -nologo >/dev/null
port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll --urls "http://127.0.0.1:$port" >/dev/null &
server=$!
trap 'kill $server' EXIT
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.2; done
http_proxy="http://127.0.0.1:$port" no_proxy= dotnet examples/Login/bin/Debug/net10.0/Login.dll "$@"
