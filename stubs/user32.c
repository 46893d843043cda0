/*
 * Stand-in for Windows' user32.dll, for running NewStart under Mono on Linux/X11.
 * Only the functions the program calls: GetAsyncKeyState and GetCursorPos answer from the
 * X server's pointer (XQueryPointer on the root window), and ExitWindowsEx prints the flags
 * it was given on stderr and reports success, since there is no Windows session to end.
 */
#include <stdio.h>
#include <X11/Xlib.h>

typedef struct { int x; int y; } POINT;

static Display *display;

static int query_pointer(int *x, int *y, unsigned int *mask)
{
    Window root, child;
    int window_x, window_y;

    if (display == NULL && (display = XOpenDisplay(NULL)) == NULL)
        return 0;
    return XQueryPointer(display, DefaultRootWindow(display), &root, &child, x, y, &window_x, &window_y, mask);
}

short GetAsyncKeyState(int vKey)
{
    int x, y;
    unsigned int mask = 0;

    if (!query_pointer(&x, &y, &mask))
        return 0;
    if (vKey == 0x01) /* VK_LBUTTON */
        return (mask & Button1Mask) ? (short)0x8000 : 0;
    if (vKey == 0x02) /* VK_RBUTTON */
        return (mask & Button3Mask) ? (short)0x8000 : 0;
    return 0;
}

int GetCursorPos(POINT *point)
{
    unsigned int mask;

    return query_pointer(&point->x, &point->y, &mask);
}

int ExitWindowsEx(unsigned int flags, unsigned int reason)
{
    fprintf(stderr, "ExitWindowsEx: flags 0x%02x, reason 0x%x\n", flags, reason);
    return 1;
}
