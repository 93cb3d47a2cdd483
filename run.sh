#!/bin/bash
# Starts the server stand-ins (stubs/Servers) and the game (start/) together, passing the arguments
# on to the game (e.g. ./run.sh --url DraMenu); stops the servers when the game ends.
cd "$(dirname "$0")"
for p in stubs/Servers/Servers.csproj start/Start.csproj; do
  out=$(dotnet build $p -v q -nologo 2>&1) || { echo "$out"; exit 1; }
done
dotnet run --no-build --project stubs/Servers -- --file-port 8790 --logic-port 7001 &
server=$!
trap 'kill $server 2>/dev/null; wait $server 2>/dev/null' EXIT
until (echo >/dev/tcp/127.0.0.1/8790) 2>/dev/null; do
  kill -0 $server 2>/dev/null || exit 1
  sleep 0.2
done
dotnet run --no-build --project start -- "$@"
