/*
 * Stand-in for user32's window-style calls (GetWindowLong / SetWindowLong), which
 * formMain_Load uses. Mono's own user32 lacks SetWindowLong. Built as libuser32.dll.so
 * beside RallaLia.exe, where Mono looks first; Windows never loads it.
 * Each window's values are kept in a small table, as the window would keep them.
 */
#include <stdint.h>

#define SLOTS 256

static struct { void *hwnd; int index; int value; int used; } slots[SLOTS];

static int find(void *hwnd, int index, int create)
{
    int i, free_slot = -1;
    for (i = 0; i < SLOTS; i++) {
        if (slots[i].used && slots[i].hwnd == hwnd && slots[i].index == index)
            return i;
        if (!slots[i].used && free_slot < 0)
            free_slot = i;
    }
    if (create && free_slot >= 0) {
        slots[free_slot].hwnd = hwnd;
        slots[free_slot].index = index;
        slots[free_slot].value = 0;
        slots[free_slot].used = 1;
    }
    return create ? free_slot : -1;
}

int GetWindowLong(void *hwnd, int index)
{
    int i = find(hwnd, index, 0);
    return i < 0 ? 0 : slots[i].value;
}

intptr_t SetWindowLong(void *hwnd, int index, int value)
{
    int i = find(hwnd, index, 1), old;
    if (i < 0)
        return 0;
    old = slots[i].value;
    slots[i].value = value;
    return old;
}
