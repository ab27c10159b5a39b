/* Stand-in for the Windows user32.dll device-notification calls, so the program starts under
 * Mono (which has no user32). The program's TALVAZA.exe.config maps user32.dll here on other
 * systems than Windows. No WM_DEVICECHANGE ever follows: there are no device broadcasts. */
#include <stdint.h>

void *RegisterDeviceNotification(void *hRecipient, void *notificationFilter, uint32_t flags)
{
    (void)notificationFilter;
    (void)flags;
    /* A registration handle is any non-zero value; the window handle serves. */
    return hRecipient ? hRecipient : (void *)1;
}

int UnregisterDeviceNotification(void *handle)
{
    return handle != 0;
}
