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
# The runner and what it starts (the stand-in servers, the media player) form one process group,
# whose id is recorded here: one left behind by an earlier run that was stopped would take the ports.
GROUP=/tmp/destiny-tests.group
[ -s $GROUP ] && kill -9 -- -"$(cat $GROUP)" 2>/dev/null || true
dotnet build tests/Destiny.Tests.csproj -nologo -v q -clp:ErrorsOnly 9>&-
bash stubs/winamp/build.sh 9>&-
dotnet build stubs/servers/Servers.csproj -nologo -v q -clp:ErrorsOnly -o bin/stubs/servers 9>&-
export MONO_IOMAP=all LD_LIBRARY_PATH="$PWD/bin/stubs"
RUNNER="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
OUT=tests/bin/Debug/net48
rm -f "$OUT/results.xml"
set +e
setsid mono "$RUNNER" "$OUT/Destiny.Tests.dll" -noappdomain -parallel none -xml "$OUT/results.xml" "$@" > >(tee "$OUT/run.log" 9>&-) 2>&1 9>&- &
RUNNING=$!
echo $RUNNING > $GROUP
# After a native crash Mono's crash reporter can hang: once its text is out, the run is ended
# (red), as is a run that takes longer than 25 minutes.
(for i in $(seq 1500); do
  sleep 1
  if grep -q 'Native Crash Reporting' "$OUT/run.log"; then sleep 5; echo "Mono crashed: the test run is stopped."; break; fi
done; kill -9 -- -$RUNNING) 9>&- &
WATCH=$!
wait $RUNNING
RC=$?
kill $WATCH 2>/dev/null
kill -9 -- -$RUNNING 2>/dev/null
rm -f $GROUP
[ -f "$OUT/results.xml" ] || exit $(( RC ? RC : 1 ))
python3 - "$OUT/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find('assembly')
print("%s passed, %s failed" % (a.get('passed'), int(a.get('failed')) + int(a.get('errors'))))
PY
exit $RC
