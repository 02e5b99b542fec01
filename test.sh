#!/usr/bin/env bash
# Installs what is missing, builds, starts Xvfb and the replacement server, and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
if ! dpkg -s mono-devel libgdiplus xvfb >/dev/null 2>&1; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel libgdiplus xvfb >/dev/null
fi
(cd stubs/server && npm ci --silent --no-audit --no-fund)
dotnet build Xcontact_Agente.slnx -v q -nologo
trap 'kill $(jobs -p) 2>/dev/null || true' EXIT
if [ -z "${DISPLAY:-}" ]; then
    Xvfb :97 -screen 0 1280x900x24 >/dev/null 2>&1 &
    export DISPLAY=:97
fi
node stubs/server/server.js stubs/Config.cfg > stubs/server/server.log 2>&1 &
sleep 2
# The test host runs from the SDK: Mono finds the winmm stand-in through LD_LIBRARY_PATH.
export MONO_IOMAP=all ALSA_CONFIG_PATH="$PWD/stubs/alsa.conf" LD_LIBRARY_PATH="$PWD/tests/bin/Debug/net48"
# The program writes its per-user files in HOME: the tests get a fresh one.
export DOTNET_CLI_HOME="$HOME" NUGET_PACKAGES="${NUGET_PACKAGES:-$HOME/.nuget/packages}"
export HOME="$(mktemp -d)"
dotnet test tests/Xcontact_Agente.Tests.csproj --no-build -nologo "$@"
