/* Stand-in for hhctrl.ocx, the Windows HTML Help viewer, which is not rebuilt here.
 * HtmlHelp shows no window: it records each call's help file, command and topic as one line,
 * on standard output, or appended to the file that HHCTRL_LOG names, and returns 0 (no window). */
#include <stdio.h>
#include <stdlib.h>
#include <stdint.h>

int HtmlHelp(void *hwndCaller, const char *pszFile, int uCommand, const char *dwData)
{
    const char *strLog = getenv("HHCTRL_LOG");
    FILE *pOut = strLog ? fopen(strLog, "a") : stdout;

    if (pOut == NULL)
        return 0;
    fprintf(pOut, "HtmlHelp file=%s command=%d", pszFile, uCommand);
    /* dwData is an int 0 when there is no topic: only its low 32 bits are set then */
    if ((uint32_t)(uintptr_t)dwData != 0)
        fprintf(pOut, " topic=%s", dwData);
    fprintf(pOut, "\n");
    if (pOut == stdout)
        fflush(pOut);
    else
        fclose(pOut);
    return 0;
}
