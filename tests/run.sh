#!/bin/sh
# Builds the library, the example and the tests, then runs the tests under mono (in a virtual
# display, since some tests open a window and an OpenGL context).
set -e
cd "$(dirname "$0")/.."
dotnet build 001_PolygonsExample/PolygonsExample.csproj -nologo -v q -clp:NoSummary
dotnet build tests/Tests.csproj -nologo -v q -clp:NoSummary
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
cd tests/bin/Debug/net48
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" Tests.dll -noshadow -parallel none "$@"
