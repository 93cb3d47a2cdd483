#!/bin/bash
# Starts the server stand-ins (stubs/Servers) and the game (start/) together, passing the arguments
# on to the game (e.g. ./run.sh --url DraMenu); stops the servers when the game ends.
cd "$(dirname "$0")"
dotnet run --project stubs/Servers -- --file-port 8790 --logic-port 7001 >/dev/null &
server=$!
trap 'kill $server 2>/dev/null; wait $server 2>/dev/null' EXIT
until (echo >/dev/tcp/127.0.0.1/8790) 2>/dev/null || ! kill -0 $server 2>/dev/null; do sleep 0.2; done
dotnet run --project start -- "$@"
