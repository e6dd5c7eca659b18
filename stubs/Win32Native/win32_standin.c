/*
 * Stands in for the Windows entry points that the client P/Invokes, so that its code stays as it
 * is off Windows: user32 ShutdownBlockReasonCreate/ShutdownBlockReasonDestroy (the message shown
 * while an update installs and the session ends) and shell32 SetCurrentProcessExplicitAppUserModelID
 * (the taskbar identity). There is no session shutdown to hold off and no taskbar here, so the
 * library keeps the windows that hold a reason, checks the identity it is given, and answers as
 * Windows does. src/App.config maps user32.dll and shell32.dll to this library with <dllmap>.
 */
#include <stddef.h>
#include <stdint.h>

typedef uint16_t WCHAR; /* Mono passes LPWStr as UTF-16. */

#define MAX_WINDOWS 16
#define MAX_ID 128

static intptr_t windows_with_reason[MAX_WINDOWS];

/* BOOL: non-zero once the window holds a reason. */
int ShutdownBlockReasonCreate(intptr_t hwnd, const WCHAR *reason)
{
    int free_slot = -1;
    if (hwnd == 0 || reason == NULL)
        return 0;

    for (int i = 0; i < MAX_WINDOWS; i++) {
        if (windows_with_reason[i] == hwnd)
            return 1;
        if (windows_with_reason[i] == 0 && free_slot < 0)
            free_slot = i;
    }

    if (free_slot < 0)
        return 0;

    windows_with_reason[free_slot] = hwnd;
    return 1;
}

/* BOOL: zero when the window holds no reason. */
int ShutdownBlockReasonDestroy(intptr_t hwnd)
{
    for (int i = 0; i < MAX_WINDOWS; i++) {
        if (hwnd != 0 && windows_with_reason[i] == hwnd) {
            windows_with_reason[i] = 0;
            return 1;
        }
    }

    return 0;
}

/* HRESULT: S_OK, or E_INVALIDARG for a missing or too long id. */
int32_t SetCurrentProcessExplicitAppUserModelID(const WCHAR *app_id)
{
    size_t length = 0;
    if (app_id == NULL)
        return (int32_t)0x80070057;

    while (app_id[length] != 0) {
        if (++length >= MAX_ID)
            return (int32_t)0x80070057;
    }

    return 0;
}
