#!/usr/bin/env bash
# ./build.sh        build the solution (plug-in, stand-ins, host, tests)
# ./build.sh test   build, then run the xunit tests under Mono (Xvfb for WinForms)
set -euo pipefail
cd "$(dirname "$0")"
dotnet build GrasshopperNorbeviaLink.sln -nologo -v q
if [ "${1:-}" = test ]; then
  export MONO_IOMAP=all
  export XDG_DATA_HOME="$(mktemp -d)"   # the plug-in's settings folder: the tests start from the defaults
  runner="$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe"
  results="$(mktemp)"
  rc=0
  xvfb-run -a mono "$runner" tests/GrasshopperNorbeviaLink.Tests/bin/Debug/net48/GrasshopperNorbeviaLink.Tests.dll \
    -parallel none -noshadow -xml "$results" || rc=$?
  python3 -c 'import sys, xml.etree.ElementTree as E; a = E.parse(sys.argv[1]).getroot().find("assembly"); print("%s passed, %s failed" % (a.get("passed"), int(a.get("failed")) + int(a.get("errors"))))' "$results" || true
  exit $rc
fi
