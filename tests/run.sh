#!/bin/bash
# Builds the program and its tests, then runs the tests under Mono inside Xvfb.
set -e
cd "$(dirname "$0")/.."
dotnet build tests/Destiny.Tests.csproj -nologo -v q
export MONO_IOMAP=all
if [ -z "$DISPLAY" ]; then
  Xvfb :97 -screen 0 1024x768x24 >/dev/null 2>&1 &
  XVFB=$!
  trap 'kill $XVFB' EXIT
  export DISPLAY=:97
  sleep 1
fi
RUNNER=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
OUT=tests/bin/Debug/net48
set +e
mono "$RUNNER" "$OUT/Destiny.Tests.dll" -noappdomain -parallel none -xml "$OUT/results.xml" "$@"
RC=$?
python3 - "$OUT/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find('assembly')
print("%s passed, %s failed" % (a.get('passed'), int(a.get('failed')) + int(a.get('errors'))))
PY
exit $RC
