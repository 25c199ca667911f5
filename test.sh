#!/usr/bin/env bash
# Builds every project of IOBoard.sln into bin/ and runs the xunit tests under Mono and Xvfb.
set -o pipefail
cd "$(dirname "$0")"
dotnet build IOBoard.sln -nologo -v q -clp:ErrorsOnly || exit 1
runner=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472
# The runner runs from bin/, so that Application.StartupPath (where the program looks for its
# plug-ins) is bin/ in the tests too.
cp -u "$runner"/xunit.console.exe "$runner"/xunit.console.exe.config "$runner"/xunit.runner.*.dll bin/
export MONO_IOMAP=all
# The tests keep the program's user data (settings, registry, instance lock) in a home of their own.
testhome=$(mktemp -d)
trap 'rm -rf "$testhome"' EXIT
HOME=$testhome XDG_DATA_HOME=$testhome/.local/share XDG_CONFIG_HOME=$testhome/.config \
	xvfb-run -a -s "-screen 0 1280x1024x24" mono bin/xunit.console.exe bin/IOBoard.Tests.dll -noshadow -parallel none "$@"
