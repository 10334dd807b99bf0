/* Stand-in for user32.dll's FindWindow, ShowWindow and SetForegroundWindow (005_Monitor), a Windows library that Mono has not: no window is found, so the alarm path goes on. */
#include <stddef.h>

/* Windows' top-level window handles do not exist here: no window is ever found (NULL). */
void *FindWindow(const char *lpClassName, const char *lpWindowName) { return NULL; }

/* BOOL: 0 for a NULL handle (as Windows fails it), 1 otherwise. */
int ShowWindow(void *hWnd, int nCmdShow) { return hWnd != NULL; }
int SetForegroundWindow(void *hWnd) { return hWnd != NULL; }
