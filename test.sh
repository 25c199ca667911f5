#!/usr/bin/env bash
# Builds every project of IOBoard.sln into bin/ and runs the xunit tests under Mono and Xvfb.
set -o pipefail
cd "$(dirname "$0")"
dotnet build IOBoard.sln -nologo -v q -clp:ErrorsOnly || exit 1
runner=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe
export MONO_IOMAP=all
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" bin/IOBoard.Tests.dll -noshadow -parallel none "$@"
