#!/bin/sh
# Builds the media player stand-in's native libraries into bin/stubs (put it on LD_LIBRARY_PATH)
# and registers the stand-in player where clsWinamp.WinAmpPath looks for it.
cd "$(dirname "$0")/../.."
mkdir -p bin/stubs
gcc -shared -fPIC -O2 -o bin/stubs/libuser32.so stubs/winamp/winamp.c
cp bin/stubs/libuser32.so bin/stubs/libwinmm.so
csharp -e "Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(\"Applications\\\\Winamp.exe\\\\shell\\\\open\\\\command\").SetValue(\"\", \"$PWD/stubs/winamp/winamp.sh\");" >/dev/null
