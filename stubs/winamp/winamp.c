/*
 * Stand-in for the Winamp media player's window, as the Windows calls clsWinamp makes see it
 * (user32: FindWindow, SendMessage, GetWindowText, GetWindowTextLength; winmm: waveOut*).
 * Built as libuser32.so and libwinmm.so, which Mono loads for DllImport("user32"/"winmm").
 * The "window" exists while the stand-in player (winamp.sh) keeps its state file: line 1 the
 * playlist file, line 2 the current track (1-based), line 3 Winamp's status code (1 playing,
 * 3 paused, 0 stopped). WM_COMMAND changes that state; close removes the file.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define WM_COMMAND 0x111
#define WM_USER 0x400

static const char *state_path(void)
{
	const char *p = getenv("WINAMP_STATE");
	return p ? p : "/tmp/winamp-stub.state";
}

static int read_state(char *playlist, int *track, int *status)
{
	FILE *f = fopen(state_path(), "r");
	if (!f) return 0;
	int ok = fscanf(f, "%1023[^\n] %d %d", playlist, track, status) == 3;
	fclose(f);
	return ok;
}

static void write_state(const char *playlist, int track, int status)
{
	FILE *f = fopen(state_path(), "w");
	if (!f) return;
	fprintf(f, "%s\n%d\n%d\n", playlist, track, status);
	fclose(f);
}

static int track_count(const char *playlist)
{
	char line[1024];
	int n = 0;
	FILE *f = fopen(playlist, "r");
	if (!f) return 1;
	while (fgets(line, sizeof line, f)) if (line[0] != '\n') n++;
	fclose(f);
	return n > 0 ? n : 1;
}

/* The window text Winamp shows: "<n>. <title> - Winamp". */
static int window_text(char *out, int size)
{
	char playlist[1024], line[1024] = "";
	int track, status, n = 0;
	if (!read_state(playlist, &track, &status)) return -1;
	FILE *f = fopen(playlist, "r");
	if (f) {
		while (fgets(line, sizeof line, f)) if (line[0] != '\n' && ++n == track) break;
		fclose(f);
	}
	line[strcspn(line, "\r\n")] = 0;
	return snprintf(out, size, "%d. %s - Winamp", track, line);
}

int FindWindow(const char *class_name, const char *window_name)
{
	char playlist[1024];
	int track, status;
	return class_name && strcmp(class_name, "Winamp v1.x") == 0 && read_state(playlist, &track, &status) ? 1 : 0;
}

int SendMessage(int hwnd, int msg, int wparam, int lparam)
{
	char playlist[1024];
	int track, status, count;
	if (!read_state(playlist, &track, &status)) return 0;
	if (msg == WM_USER) return lparam == 104 ? status : 0; /* GetStatus */
	if (msg != WM_COMMAND) return 0;
	count = track_count(playlist);
	switch (wparam) {
	case 40001: remove(state_path()); return 0; /* close */
	case 40044: track = track > 1 ? track - 1 : count; break;
	case 40048: track = track < count ? track + 1 : 1; break;
	case 40045: status = 1; break;
	case 40046: status = status == 3 ? 1 : 3; break;
	case 40047: status = 0; break;
	}
	write_state(playlist, track, status);
	return 0;
}

unsigned short GetWindowTextLength(int hwnd)
{
	char text[1100];
	int n = window_text(text, sizeof text);
	return n < 0 ? 0 : n;
}

unsigned short GetWindowText(int hwnd, char *buffer, int max)
{
	int n = window_text(buffer, max);
	return n < 0 ? 0 : (n < max ? n : max - 1);
}

unsigned short waveOutGetNumDevs(void) { return 1; }

unsigned short waveOutGetVolume(int device, unsigned int *volume) { *volume = 0xFFFFFFFF; return 0; }

unsigned short waveOutGetDevCaps(int device, void *caps, int size) { memset(caps, 0, size); return 0; }
