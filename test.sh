#!/bin/bash
# Builds every project of the solution and runs all tests under Mono, on an X display.
set -e
cd "$(dirname "$0")"
dotnet build MoadianApplication.sln -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/*/tools/net48/xunit.console.exe | tail -1)
xvfb-run -a env MONO_IOMAP=all mono "$runner" tests/MoadianApplication.Tests/bin/Debug/net48/MoadianApplication.Tests.dll
