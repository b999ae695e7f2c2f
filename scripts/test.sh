#!/usr/bin/env bash
# Installs and starts what the tests need (scripts/setup-env.sh), builds, and runs every test
# under Mono on the Xvfb display :99.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/setup-env.sh
export DISPLAY=:99 MONO_IOMAP=all
dotnet test tests/LANVEVEL.Tests/LANVEVEL.Tests.csproj -nologo --logger "console;verbosity=normal"
