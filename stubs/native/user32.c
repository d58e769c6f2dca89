/* Stand-in for the few user32.dll functions the player calls (not Windows): the player's
   App.config maps user32.dll to this library under Mono. Hotkeys are only booked here, since
   there is no system to deliver them; a WM_HOTKEY message sent to the window does their work. */
#include <stdint.h>

#define MAX_HOTKEYS 64

static struct { intptr_t hwnd; int id, modifiers, vk, used; } hotkeys[MAX_HOTKEYS];

/* Fails when another window or id already holds the combination. */
int RegisterHotKey(intptr_t hwnd, int id, int modifiers, int vk)
{
    int i, free_slot = -1;
    for (i = 0; i < MAX_HOTKEYS; i++) {
        if (!hotkeys[i].used) { if (free_slot < 0) free_slot = i; continue; }
        if (hotkeys[i].modifiers == modifiers && hotkeys[i].vk == vk) return 0;
        if (hotkeys[i].hwnd == hwnd && hotkeys[i].id == id) return 0;
    }
    if (free_slot < 0) return 0;
    hotkeys[free_slot].hwnd = hwnd; hotkeys[free_slot].id = id;
    hotkeys[free_slot].modifiers = modifiers; hotkeys[free_slot].vk = vk; hotkeys[free_slot].used = 1;
    return 1;
}

int UnregisterHotKey(intptr_t hwnd, int id)
{
    int i;
    for (i = 0; i < MAX_HOTKEYS; i++)
        if (hotkeys[i].used && hotkeys[i].hwnd == hwnd && hotkeys[i].id == id) { hotkeys[i].used = 0; return 1; }
    return 0;
}

/* The window manager's state is not known here: windows count as neither minimized nor moved. */
int IsIconic(intptr_t hwnd) { return 0; }
int ShowWindowAsync(intptr_t hwnd, int cmd) { return 1; }
int SetForegroundWindow(intptr_t hwnd) { return 1; }
