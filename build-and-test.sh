#!/bin/bash
# Builds both programs and the tests, then runs the tests under Mono.
# Windows Forms tests need an X display (DISPLAY); the tests keep their data, settings and
# registry in a fresh temporary home.
set -e
cd "$(dirname "$0")"
dotnet build Tests/Tests.csproj
runner="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
home=$(mktemp -d)
cd Tests/bin/Debug/net48
HOME=$home XDG_DATA_HOME=$home/data XDG_CONFIG_HOME=$home/config MONO_IOMAP=all mono "$runner" Tests.dll -parallel none -noshadow
