#!/usr/bin/env bash
# Builds everything, starts the site, runs the HTTP tests against it and stops the site again.
set -e
cd "$(dirname "$0")/.."
scripts/start.sh
trap scripts/stop.sh EXIT
dotnet test tests/EB.Tests/EB.Tests.csproj -nologo --no-build || { tail -n 60 .run/fastcgi.log .run/sqlserver.log; exit 1; }
