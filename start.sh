#!/bin/bash
# Builds the program and the stand-ins, starts the stand-in servers in the background (stopped
# when the program exits), then starts the program (under Xvfb when there is no display).
set -e
cd "$(dirname "$0")"
dotnet build Destiny.csproj -nologo -v q
bash stubs/winamp/build.sh
dotnet build stubs/servers/Servers.csproj -nologo -v q -o bin/stubs/servers
export MONO_IOMAP=all LD_LIBRARY_PATH="$PWD/bin/stubs"
# A new profile logs on to the stand-ins with their account Bot.
[ -f Main.ini ] || printf '%s\n' Username=Bot Password=secret CDKey=1234567890123 Client=WAR3 \
  HomeChannel=Home BNETServer=127.0.0.1 BNLSServer=127.0.0.1 SOVServer=127.0.0.1 \
  WebloginServer=127.0.0.1:8089 SOVUsername=Bot SOVPassword=secret SOVHomeChannel=Lounge > Main.ini
[ -p bin/stubs/servers.in ] || mkfifo bin/stubs/servers.in
mono bin/stubs/servers/Servers.exe <> bin/stubs/servers.in > bin/stubs/servers.log 2>&1 &
SERVERS=$!
python3 stubs/weblogin/weblogin.py 8089 bin/stubs/weblogin.log > /dev/null 2>&1 &
WEBLOGIN=$!
trap 'kill $SERVERS $WEBLOGIN' EXIT
if [ -z "$DISPLAY" ]; then
  xvfb-run -a -s "-screen 0 1024x768x24" mono bin/Debug/net48/Destiny.exe
else
  mono bin/Debug/net48/Destiny.exe
fi
