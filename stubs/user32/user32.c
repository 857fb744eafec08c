/* Stand-in for user32.dll's GetKeyState under Mono on X11: reports whether a key is held down
   right now, read from the X server's keyboard state. Built into libuser32.so by user32.targets. */
#include <stdlib.h>
#include <X11/Xlib.h>
#include <X11/keysym.h>

static Display *display;
static int tried;

short GetKeyState(int vk)
{
    char keys[32];
    KeySym sym;
    KeyCode code;

    if (!tried)
    {
        tried = 1;
        if (getenv("DISPLAY") != NULL)
        {
            display = XOpenDisplay(NULL);
        }
    }
    if (display == NULL)
    {
        return 0;
    }
    if (vk >= 'A' && vk <= 'Z')
    {
        sym = XK_a + (vk - 'A');
    }
    else if (vk >= '0' && vk <= '9')
    {
        sym = XK_0 + (vk - '0');
    }
    else
    {
        return 0;
    }
    code = XKeysymToKeycode(display, sym);
    if (code == 0)
    {
        return 0;
    }
    XQueryKeymap(display, keys);
    return (keys[code / 8] & (1 << (code % 8))) ? (short)0xFF80 : 0;
}
