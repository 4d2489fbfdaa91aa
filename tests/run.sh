#!/usr/bin/env bash
# Builds the solution and runs the tests under Mono.
set -euo pipefail
cd "$(dirname "$0")/.."

dotnet build Finance.slnx
dotnet test tests/Tests.csproj --no-build
