#!/usr/bin/env bash
# Builds the program and the stand-in server, starts the server in the background, waits until it
# answers, runs the program on the current display and stops the server when the program exits.
set -e
cd "$(dirname "$0")"
url=http://127.0.0.1:9150

# The program runs under Mono (mono-devel); the old local backup is read with Mono.Data.Sqlite
# (libmono-sqlite4.0-cil).
if [ ! -f /usr/lib/mono/4.5/Facades/netstandard.dll ] || [ ! -f /usr/lib/mono/4.5/Mono.Data.Sqlite.dll ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel libmono-sqlite4.0-cil
fi
bash stubs/printer.sh
bash stubs/viewer.sh
dotnet build src/PelroNia.WinClient.csproj -v q -nologo
dotnet build stubs/Server -v q -nologo

dotnet run --project stubs/Server --no-build -- --urls "$url" &
server=$!
trap 'kill $server 2>/dev/null' EXIT
until curl -sf "$url/version.txt" >/dev/null; do
    kill -0 $server
    sleep 0.5
done

mono src/bin/Debug/net48/PelroNia.exe
