#!/usr/bin/env bash
# Builds every part and runs the tests under Mono and Xvfb.
set -e
cd "$(dirname "$0")"
dotnet build IXSATO.sln -nologo -v q
MONO_IOMAP=all xvfb-run -a mono bin/Debug/xunit.console.exe bin/Debug/Tests.dll -noshadow
