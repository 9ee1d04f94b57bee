#!/usr/bin/env bash
# Builds everything and runs the tests under mono.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
# As start.sh: the program keeps its files under %PUBLIC%.
export PUBLIC="${PUBLIC:-$HOME/Public}"
mkdir -p "$PUBLIC"
dotnet build UltraWaveSuite.sln -c Debug -v q -nologo
# The runner runs from a copy in the tests' output, so that Application.StartupPath is there, beside the program's
# Resources (BacRec: the PostgreSQL client programs that the build links).
cp -n ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/* tests/UltraWave.Tests/bin/Debug/
runner=tests/UltraWave.Tests/bin/Debug/xunit.console.exe
ln -sfn ../../../../UltraWave_Suite/bin/Debug/Resources tests/UltraWave.Tests/bin/Debug/Resources
mkdir -p tests/results
run() { mono "$runner" tests/UltraWave.Tests/bin/Debug/UltraWave.Tests.dll -xml tests/results/results.xml -noappdomain -parallel none "$@"; }
if [ -z "${DISPLAY:-}" ] && command -v xvfb-run >/dev/null; then
  xvfb-run -a -s "-screen 0 1280x1024x24" bash -c "$(declare -f run); runner=$runner; run $*"
else
  run "$@"
fi
