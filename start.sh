#!/bin/bash
# Builds the program and the stand-ins, then starts the program (under Xvfb when there is no display).
set -e
cd "$(dirname "$0")"
dotnet build Destiny.csproj -nologo -v q
bash stubs/winamp/build.sh
export MONO_IOMAP=all LD_LIBRARY_PATH="$PWD/bin/stubs"
if [ -z "$DISPLAY" ]; then
  exec xvfb-run -a -s "-screen 0 1024x768x24" mono bin/Debug/net48/Destiny.exe
fi
exec mono bin/Debug/net48/Destiny.exe
