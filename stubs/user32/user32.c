/*
 * Stand-in for the Windows user32 library, for running the add-ins under Mono on Linux.
 * It is not user32: it exports only the functions of user32 that the add-ins call (through
 * DllImport("user32.dll")) and does nothing in them.
 *
 *   TextBoxPlus.cs    GetWindowDC, ReleaseDC, SendMessage
 *   PicTransparent.cs OpenClipboard, GetClipboardData, CloseClipboard, RegisterClipboardFormat
 *
 * Every function answers 0 (NULL, FALSE), which is what user32 answers on failure:
 * - GetWindowDC: TextBoxPlus skips its border and hint painting when the DC is 0.
 * - SendMessage: EM_SETRECT is only sent; its answer is not read.
 * - The clipboard calls: there is no Win32 clipboard here. PicTransparent ignores the answers
 *   of OpenClipboard, CloseClipboard and RegisterClipboardFormat; GetClipboardData(14) gives 0
 *   (no EMF), and PicTransparent then reads the "PNG" that the Office stand-in's Copy puts on
 *   the WinForms clipboard (Mono's GDI+ could not save an EMF as PNG anyway).
 *
 * Build: gcc -shared -fPIC -o libuser32.so user32.c
 * Mono finds libuser32.so for DllImport("user32.dll") when it lies beside the assembly that
 * imports it, or in a folder on LD_LIBRARY_PATH.
 */

#include <stddef.h>

void *GetWindowDC(void *hWnd)
{
    return NULL;
}

int ReleaseDC(void *hWnd, void *hDC)
{
    return 0;
}

/* Both overloads of TextBoxPlus (string and ref Rectangle lParam) pass a pointer. */
long SendMessage(void *hWnd, int msg, void *wParam, void *lParam)
{
    return 0;
}

int OpenClipboard(void *hWndNewOwner)
{
    return 0;
}

void *GetClipboardData(unsigned int format)
{
    return NULL;
}

int CloseClipboard(void)
{
    return 0;
}

unsigned int RegisterClipboardFormat(const char *format)
{
    return 0;
}
