#!/usr/bin/env bash
# Starts the agent desktop: builds if needed, starts the replacement server and Xvfb (when
# there is no DISPLAY), then runs the exe with Mono from its own folder.
set -euo pipefail
cd "$(dirname "$0")"
exe=src/bin/Debug/net48/Xcontact_Agente.exe
[ -f "$exe" ] || { (cd stubs/server && npm ci --silent --no-audit --no-fund); dotnet build Xcontact_Agente.slnx -v q -nologo; }
[ -d stubs/server/node_modules ] || (cd stubs/server && npm ci --silent --no-audit --no-fund)
if ! curl -s -o /dev/null http://127.0.0.1:8080/pbx/log; then
    node stubs/server/server.js stubs/Config.cfg > stubs/server/server.log 2>&1 &
    sleep 1
fi
if [ -z "${DISPLAY:-}" ]; then
    Xvfb :99 -screen 0 1280x900x24 >/dev/null 2>&1 &
    export DISPLAY=:99
    sleep 1
fi
cd "$(dirname "$exe")"
MONO_IOMAP=all ALSA_CONFIG_PATH="$OLDPWD/stubs/alsa.conf" exec mono Xcontact_Agente.exe
