#!/usr/bin/env bash
# Builds and runs all tests: the database made anew from the schema, the site started (./start.sh) for the page tests,
# dotnet test under Mono, then the site stopped.
set -euo pipefail
cd "$(dirname "$0")"
./db.sh --reset
./start.sh
trap './start.sh stop' EXIT
dotnet test tests/tests.csproj
