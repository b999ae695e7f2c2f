#!/usr/bin/env bash
# Builds the program and starts its main window under Mono (under xvfb-run when no display is set).
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/setup-env.sh
dotnet build src/LANVEVEL.csproj -nologo -v quiet
export MONO_IOMAP=all
if [ -z "${DISPLAY:-}" ]; then
  exec xvfb-run -a mono src/bin/Debug/net48/LANVEVEL.exe
fi
exec mono src/bin/Debug/net48/LANVEVEL.exe
