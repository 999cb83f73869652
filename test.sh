#!/usr/bin/env bash
# Builds every part and runs the tests under Mono and Xvfb.
set -e
cd "$(dirname "$0")"
dotnet build IXSATO.sln -nologo -v q
MONO_IOMAP=all xvfb-run -a mono "$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" bin/Debug/Tests.dll -noshadow
