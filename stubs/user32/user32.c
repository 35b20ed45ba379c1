/*
 * Stand-in for the three user32 calls TrackMe's sampler makes (see README: stand-ins).
 * On this machine there is no user32: the foreground window is the X display's input focus, or
 * without one the topmost viewable named window; its title is the window name (of the nearest
 * ancestor that has one); its process is the _NET_WM_PID property or, without it, the process
 * the X server reports for the window's client. Mapped in for Mono by a dllmap in
 * DevDiaryControls.exe.config.
 */
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/extensions/XRes.h>
#include <string.h>

static Display *display(void)
{
    static Display *dpy;
    if (!dpy)
        dpy = XOpenDisplay(NULL);
    return dpy;
}

/* The property's data on the window or the nearest ancestor that has it; NULL when none. */
static unsigned char *property(Window w, const char *name, Atom type, unsigned long *count)
{
    Display *d = display();
    Atom atom = XInternAtom(d, name, False);
    while (w && w != None) {
        Atom actual;
        int format;
        unsigned long after;
        unsigned char *data = NULL;
        if (XGetWindowProperty(d, w, atom, 0, 1024, False, type, &actual, &format, count, &after, &data) == Success && data && *count > 0)
            return data;
        if (data)
            XFree(data);
        Window root, parent, *children = NULL;
        unsigned int n;
        if (!XQueryTree(d, w, &root, &parent, &children, &n))
            break;
        if (children)
            XFree(children);
        w = parent == root ? None : parent;
    }
    return NULL;
}

void *GetForegroundWindow(void)
{
    Display *d = display();
    if (!d)
        return NULL;
    Window w;
    int revert;
    XGetInputFocus(d, &w, &revert);
    if (w != None && w != PointerRoot)
        return (void *)w;
    /* No focus set (no window manager): the topmost viewable named top-level window. */
    Window root, parent, *children = NULL, found = None;
    unsigned int n;
    if (XQueryTree(d, DefaultRootWindow(d), &root, &parent, &children, &n)) {
        for (int i = (int)n - 1; i >= 0 && found == None; i--) {
            XWindowAttributes attributes;
            char *name = NULL;
            if (XGetWindowAttributes(d, children[i], &attributes) && attributes.map_state == IsViewable
                && XFetchName(d, children[i], &name) && name) {
                found = children[i];
                XFree(name);
            }
        }
        if (children)
            XFree(children);
    }
    return found == None ? NULL : (void *)found;
}

int GetWindowText(void *hwnd, char *text, int max)
{
    unsigned long count = 0;
    if (!display() || !hwnd || max <= 0)
        return 0;
    unsigned char *name = property((Window)hwnd, "_NET_WM_NAME", XInternAtom(display(), "UTF8_STRING", False), &count);
    if (!name)
        name = property((Window)hwnd, "WM_NAME", XA_STRING, &count);
    if (!name) {
        text[0] = 0;
        return 0;
    }
    int length = count < (unsigned long)max - 1 ? (int)count : max - 1;
    memcpy(text, name, length);
    text[length] = 0;
    XFree(name);
    return length;
}

unsigned int GetWindowThreadProcessId(void *hwnd, unsigned int *processId)
{
    unsigned long count = 0;
    unsigned int pid = 0;
    if (display() && hwnd) {
        unsigned char *data = property((Window)hwnd, "_NET_WM_PID", XA_CARDINAL, &count);
        if (data) {
            pid = (unsigned int)*(unsigned long *)data;
            XFree(data);
        }
    }
    if (!pid && display() && hwnd) {
        /* No _NET_WM_PID: ask the X server which process owns the window's client. */
        XResClientIdSpec spec = { (XID)hwnd, XRES_CLIENT_ID_PID_MASK };
        long count_ids = 0;
        XResClientIdValue *ids = NULL;
        if (XResQueryClientIds(display(), 1, &spec, &count_ids, &ids) == Success) {
            for (long i = 0; i < count_ids && !pid; i++) {
                if (XResGetClientIdType(&ids[i]) == XRES_CLIENT_ID_PID)
                    pid = (unsigned int)XResGetClientPid(&ids[i]);
            }
            XResClientIdsDestroy(count_ids, ids);
        }
    }
    if (processId)
        *processId = pid;
    return pid;
}
