#!/usr/bin/env bash
# Starts the CRM replacement on 127.0.0.1:5080 and the app in the Android host, with the saved
# choices of AppConfig.json (user "demo" of the replacement's data) in a new app folder.
set -e
cd "$(dirname "$0")/../.."
dotnet build RenmeRix.sln -nologo -v q > /dev/null
dotnet stubs/CrmServer/bin/Debug/net10.0/CrmServer.dll --urls http://127.0.0.1:5080 &
server=$!
trap 'kill $server' EXIT
for i in $(seq 100); do (echo > /dev/tcp/127.0.0.1/5080) 2> /dev/null && break; sleep 0.1; done
home=$(mktemp -d)
cp stubs/AndroidHost/AppConfig.json "$home/"
HOME="$home" CRM_URL=http://127.0.0.1:5080/api dotnet stubs/AndroidHost/bin/Debug/net10.0/AndroidHost.dll
