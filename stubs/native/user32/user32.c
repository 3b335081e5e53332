/* Stand-in for the two Windows user32 entry points the GIPS plug-in (Evdania.Gips, 119/118) calls: SetFocus (the
   host's main window after a colouring, before the graph pick) and SetForegroundWindow (the longitudinal section's
   wave window). Linux has no Win32 window manager: the stand-in keeps the window that has the keyboard focus and the
   foreground window as the calls set them; SetFocus returns the window that had the focus before, as user32 does.
   Mono finds this library through Evdania.Gips.dll.config (dllmap). */
static void *focus_window;
static void *foreground_window;

void *SetFocus(void *hwnd)
{
    void *previous = focus_window;
    focus_window = hwnd;
    return previous;
}

int SetForegroundWindow(void *hwnd)
{
    foreground_window = hwnd;
    return hwnd != 0;
}
