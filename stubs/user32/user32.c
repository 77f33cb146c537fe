/* Stand-in for Windows' user32.dll, which Mono on Linux lacks. PostMessage has no window manager
   to queue the message to: it prints what it was given and reports success. */
#include <stdint.h>
#include <stdio.h>

int PostMessage(intptr_t hWnd, unsigned int Msg, intptr_t wParam, intptr_t lParam)
{
    printf("PostMessage hWnd=%ld Msg=%u wParam=%ld lParam=%ld\n", (long)hWnd, Msg, (long)wParam, (long)lParam);
    fflush(stdout);
    return 1;
}
