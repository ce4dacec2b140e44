#!/bin/bash
# Builds the program and its tests, then runs the tests under Mono inside Xvfb.
set -e
cd "$(dirname "$0")/.."
if [ -z "$DISPLAY" ]; then
  exec xvfb-run -a -s "-screen 0 1024x768x24" bash "$0" "$@"
fi
# The stand-in servers listen on the program's fixed ports: one test run at a time.
exec 9>/tmp/destiny-tests.lock
flock 9
# Stand-ins left behind by an earlier test run that crashed would take the ports.
pkill -f 'net48/../../../../bin/stubs/servers/Servers.exe' || true
dotnet build tests/Destiny.Tests.csproj -nologo -v q -clp:ErrorsOnly 9>&-
bash stubs/winamp/build.sh 9>&-
dotnet build stubs/servers/Servers.csproj -nologo -v q -clp:ErrorsOnly -o bin/stubs/servers 9>&-
export MONO_IOMAP=all LD_LIBRARY_PATH="$PWD/bin/stubs"
RUNNER="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
OUT=tests/bin/Debug/net48
rm -f "$OUT/results.xml"
set +e
timeout 1500 mono "$RUNNER" "$OUT/Destiny.Tests.dll" -noappdomain -parallel none -xml "$OUT/results.xml" "$@" 9>&-
RC=$?
pkill -f 'net48/../../../../bin/stubs/servers/Servers.exe' || true
python3 - "$OUT/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find('assembly')
print("%s passed, %s failed" % (a.get('passed'), int(a.get('failed')) + int(a.get('errors'))))
PY
exit $RC
