#!/bin/sh
# Stand-in for the Winamp media player: "runs" while its state file exists (see winamp.c for the
# layout), starting on track 1 of playlist.txt, playing. Closing the player (WM_COMMAND close
# through libuser32.so) removes the file and this script ends.
STATE="${WINAMP_STATE:-/tmp/winamp-stub.state}"
printf '%s\n1\n1\n' "$(dirname "$(readlink -f "$0")")/playlist.txt" > "$STATE"
while [ -f "$STATE" ]; do sleep 1; done
