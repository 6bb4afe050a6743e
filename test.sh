#!/usr/bin/env bash
# Builds both programs and runs all the tests: the site is started from a copy of src/ with a fresh
# database on its own ports, and stopped afterwards.
set -eu
cd "$(dirname "$0")"
dotnet build src/final.csproj
dotnet build src/SalesAnalysis/SalesAnalysis.csproj
site=$(mktemp -d)
cp -r src/bin src/Views src/Files src/App_Data src/Web.config src/Global.asax "$site"
rm -f "$site/App_Data/final.db"
export PORT=${TEST_PORT:-18080} SITE="$site"
export SITE_URL="http://127.0.0.1:$PORT/"
setsid ./site.sh > "$site/site.log" 2>&1 &
pid=$!
trap 'kill -- -$pid 2>/dev/null; sleep 1; rm -rf "$site"' EXIT
for i in $(seq 90); do curl -sf -o /dev/null "$SITE_URL" && break; sleep 2; done
dotnet test tests || { tail -n 50 "$site/site.log"; exit 1; }
