#!/usr/bin/env bash
# Starts UltraWave Suite under mono (xvfb-run where there is no display). Run ./test.sh (or dotnet build) first.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
# The program keeps its files (licence, AppConfig.xml, logs) under %PUBLIC%\Documents\...; on Linux that is $PUBLIC.
export PUBLIC="${PUBLIC:-$HOME/Public}"
mkdir -p "$PUBLIC"
exe=UltraWave_Suite/bin/Debug/UltraWave_Suite.exe
if [ -n "${DISPLAY:-}" ]; then exec mono "$exe" "$@"; else exec xvfb-run -a -s "-screen 0 1280x1024x24" mono "$exe" "$@"; fi
