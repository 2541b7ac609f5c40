#!/bin/bash
# Builds SelraTra, starts the stand-in web sites (stubs/Sites) on port 8080 and runs the program
# with them as its HTTP proxy. The program keeps its files in the folder this is started from.
set -e
root=$(cd "$(dirname "$0")" && pwd)
dotnet build "$root/SelraTra.sln" -nologo -v q > /dev/null
mono "$root/stubs/Sites/bin/Debug/net48/Sites.exe" 8080 &
sites=$!
trap 'kill $sites' EXIT
sleep 1
http_proxy=http://127.0.0.1:8080 mono "$root/src/bin/Debug/net48/SelraTra.exe"
