/* Stand-in for user32.dll under Mono: SendMessage, as MainForm sends it to its log box
   (EM_GETFIRSTVISIBLELINE before a line is added, WM_SETREDRAW around the append). Under Mono the
   box is a window of Mono's own toolkit, which this library cannot reach, so every message is
   answered as by a box that shows its first line and redraws on its own: 0. */
#include <stdint.h>

intptr_t SendMessage(void *window, uint32_t message, uint32_t wparam, intptr_t lparam)
{
    (void)window;
    (void)message;
    (void)wparam;
    (void)lparam;
    return 0;
}
