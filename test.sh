#!/usr/bin/env bash
# Builds every part and runs the tests (under Xvfb, since some tests open windows).
# The xunit results are written to tests/bin/results.xml.
set -eu
cd "$(dirname "$0")"
for lProject in 001_TordaVik/TordaVik.csproj 003_MetroTrack/MetroTrack.csproj 002_MetroToolBox/MetroToolBox.csproj tests/Tests.csproj; do
  dotnet build "$lProject" -nologo -clp:ErrorsOnly
done
cd tests/bin/Debug
export FONTCONFIG_FILE="$PWD/../../../fonts/fonts.conf"
MONO_IOMAP=all LD_PRELOAD="$PWD/../../../stubs/bin/ptyshim.so" xvfb-run -a mono "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
  Tests.dll -noshadow -parallel none -xml ../results.xml
