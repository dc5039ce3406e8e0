/* Stand-in for the user32 and kernel32 functions that the project's own [DllImport] declarations call
 * (186 Skinner.cs; 194 BallonToolTip.cs and AutoComboBox.cs; 161 User32API.cs; 248 Utilities.OS.cs; 051 SingleAspectForm.cs;
 * 185 DB_BrateVanPageViewModel.cs),
 * and the gdi32 functions of 088's page,
 * for Mono on Linux, which has neither library. dllmap.config, shipped beside each assembly as <assembly>.dll.config,
 * sends user32, kernel32 and gdi32 here. The window handles in this process are Mono's own, not the
 * system's; the other programs' windows that the callers look for are those that a stand-in program
 * lists in the user data folder (FindWindow, PostMessage: see stubs/LOG.Foundation/User32APIs.cs), and
 * every other window function answers "no such window" (NULL, 0 or FALSE), as Windows does for an invalid
 * handle, but for the tooltip control's messages (SendMessage, below). GetSysColor gives the system colours of
 * Mono's System.Drawing; RegisterWindowMessage numbers message names from 0xC000 up; GetCurrentThreadId gives the
 * calling thread's id. */
#define _GNU_SOURCE
#include <X11/Xlib.h>
#include <fcntl.h>
#include <poll.h>
#include <pthread.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <stdint.h>
#include <string.h>
#include <strings.h>
#include <sys/syscall.h>
#include <unistd.h>

/* COLORREF (0x00BBGGRR) values of COLOR_SCROLLBAR (0) .. COLOR_MENUBAR (30); 25 is unused. */
static const unsigned sys_colors[] = {
    0xC8D0D4, 0x984E00, 0xE35400, 0xDF967A, 0xFFFFFF, 0xFFFFFF, 0x000000, 0x000000,
    0x000000, 0xFFFFFF, 0xC8D0D4, 0xC8D0D4, 0x808080, 0xC56A31, 0xFFFFFF, 0xD8E9EC,
    0x99A8AC, 0x99A8AC, 0x000000, 0xF8E4D8, 0xFFFFFF, 0x646F71, 0xE2EFF1, 0x000000,
    0xE1FFFF, 0x000000, 0x800000, 0xEAD1B9, 0xF2E4D7, 0xFF9933, 0xF0F0F0};

unsigned GetSysColor(int index)
{
    return index >= 0 && index < (int)(sizeof sys_colors / sizeof *sys_colors) ? sys_colors[index] : 0;
}

int GetCurrentThreadId(void) { return (int)syscall(SYS_gettid); }

/* No Windows session runs here to log off or restart: the request (EWX_LOGOFF 0, EWX_REBOOT 2, with EWX_FORCE 4) is
 * written to the standard error and refused, as Windows refuses a caller without the shutdown privilege. */
int ExitWindowsEx(unsigned flags, unsigned reason)
{
    fprintf(stderr, "ExitWindowsEx(%u, 0x%x): no session to end here\n", flags, reason);
    return 0;
}

/* The threads here have no Win32 message queue to post to. */
int PostThreadMessage(unsigned thread, unsigned msg, uintptr_t w, intptr_t l) { return 0; }

static char *messages[0x4000];
static pthread_mutex_t messages_lock = PTHREAD_MUTEX_INITIALIZER;

int RegisterWindowMessage(const char *name)
{
    int i = 0;
    if (name == NULL || *name == 0) return 0;
    pthread_mutex_lock(&messages_lock);
    while (i < 0x4000 && messages[i] != NULL && strcasecmp(messages[i], name) != 0) i++;
    if (i < 0x4000 && messages[i] == NULL) messages[i] = strdup(name);
    pthread_mutex_unlock(&messages_lock);
    return i < 0x4000 ? 0xC000 + i : 0;
}

/* <user data>/PRIRETIA/ACE/Windows/<name>, the folder where a stand-in program lists its windows. */
static void window_file(char *path, size_t size, const char *name)
{
    const char *data = getenv("XDG_DATA_HOME");
    if (data != NULL && *data) snprintf(path, size, "%s/PRIRETIA/ACE/Windows/%s", data, name);
    else snprintf(path, size, "%s/.local/share/PRIRETIA/ACE/Windows/%s", getenv("HOME"), name);
}

/* The window listed under its class (or, without one, its title) as "<handle> <process id>", while that process runs. */
int FindWindow(const char *cls, const char *title)
{
    char path[4096];
    long handle = 0;
    int pid = 0;
    FILE *file;
    window_file(path, sizeof path, cls != NULL ? cls : title != NULL ? title : "");
    if ((file = fopen(path, "r")) == NULL) return 0;
    if (fscanf(file, "%ld %d", &handle, &pid) != 2 || kill(pid, 0) != 0) handle = 0;
    fclose(file);
    return (int)handle;
}
void *GetForegroundWindow(void) { return NULL; }
int SetForegroundWindow(void *hwnd) { return 0; }
void *SetFocus(void *hwnd) { return NULL; }
void *GetWindowThreadProcessId(void *hwnd, void *pid) { return NULL; }
void *AttachThreadInput(void *attach, void *to, int on) { return NULL; }
int GetWindowLong(void *hwnd, int index) { return 0; }
int SetWindowLong(void *hwnd, int index, int value) { return 0; }
int GetClassLong(void *hwnd, int index) { return 0; }
int ShowWindow(void *hwnd, int cmd) { return 0; }
int SetProp(void *hwnd, const char *name, intptr_t data) { return 0; }
void *RemoveProp(void *hwnd, const char *name) { return NULL; }
int RedrawWindow(void *hwnd, void *rect, void *rgn, unsigned flags) { return 0; }
int SetWindowPos(void *hwnd, void *after, int x, int y, int cx, int cy, unsigned flags) { return 0; }
/* A listed window reads what is posted to it, a line "<message> <wParam> <lParam>" each, from <handle>.msg. */
intptr_t PostMessage(void *hwnd, int msg, intptr_t w, intptr_t l)
{
    char path[4096], name[32];
    int fd;
    snprintf(name, sizeof name, "%ld.msg", (long)(intptr_t)hwnd);
    window_file(path, sizeof path, name);
    if (hwnd == NULL || (fd = open(path, O_WRONLY | O_APPEND)) < 0) return 0;
    dprintf(fd, "%d %d %d\n", msg, (int)w, (int)l);
    close(fd);
    return 1;
}
/* The tooltip control (comctl32's "tooltips_class32"), which the project's BallonToolTips drive with SendMessage:
 * TTM_ADDTOOL registers a tool, a window of this process (TTF_IDISHWND; Mono's window handles are X windows), with
 * its text; while its tooltip is active (TTM_ACTIVATE), the text shows in a small window beside the pointer when
 * the pointer enters the tool, and hides when it leaves. Under Mono the A messages come, with UTF-8 text.
 * It draws through an X connection of its own, watched by a thread; without a display nothing shows. */
enum { TTM_ACTIVATE = 0x401, TTM_ADDTOOLA = 0x404, TTM_DELTOOLA = 0x405, TTM_UPDATETIPTEXTA = 0x40C,
       TTM_ADDTOOLW = 0x432, TTM_DELTOOLW = 0x433, TTM_UPDATETIPTEXTW = 0x439, TTF_IDISHWND = 1, MAX_TOOLS = 256 };

typedef struct { int cbSize, flags; void *hwnd; uintptr_t uId; int rect[4]; void *hinst; const void *text; intptr_t lParam; } TOOLINFO;
typedef struct { void *tip; Window window; char text[512]; } Tool;

static Tool tools[MAX_TOOLS];
static void *inactive_tips[MAX_TOOLS];
static Display *tip_display;
static Window tip_window;
static XFontStruct *tip_font;
static const Tool *tip_shown;
static pthread_mutex_t tips_lock = PTHREAD_MUTEX_INITIALIZER;
static int (*mono_x_errors)(Display *, XErrorEvent *);

/* A tool window may be gone already; errors of this connection are dropped, Mono's go to Mono's handler. */
static int tip_x_error(Display *display, XErrorEvent *error)
{
    return display == tip_display || mono_x_errors == NULL ? 0 : mono_x_errors(display, error);
}

static Tool *find_tool(void *tip, Window window)
{
    for (int i = 0; i < MAX_TOOLS; i++)
        if (tools[i].window == window && (tip == NULL || tools[i].tip == tip)) return &tools[i];
    return NULL;
}

static int tip_active(void *tip)
{
    for (int i = 0; i < MAX_TOOLS; i++)
        if (inactive_tips[i] == tip) return 0;
    return 1;
}

static void show_tip(const Tool *tool, int x, int y)
{
    int length = (int)strlen(tool->text);
    int ascent = tip_font->ascent, height = ascent + tip_font->descent + 6;
    tip_shown = tool;
    XMoveResizeWindow(tip_display, tip_window, x, y + 20, XTextWidth(tip_font, tool->text, length) + 8, height);
    XMapRaised(tip_display, tip_window);
    XClearWindow(tip_display, tip_window);
    XDrawString(tip_display, tip_window, DefaultGC(tip_display, DefaultScreen(tip_display)), 4, 3 + ascent, tool->text, length);
    XFlush(tip_display);
}

static void hide_tip(void)
{
    tip_shown = NULL;
    XUnmapWindow(tip_display, tip_window);
    XFlush(tip_display);
}

static void *watch_tools(void *unused)
{
    struct pollfd x = { ConnectionNumber(tip_display), POLLIN, 0 };
    for (;;)
    {
        poll(&x, 1, 200);
        pthread_mutex_lock(&tips_lock);
        while (XPending(tip_display))
        {
            XEvent event;
            XNextEvent(tip_display, &event);
            const Tool *tool = find_tool(NULL, event.xany.window);
            if (event.type == EnterNotify && tool != NULL && tool->text[0] && tip_active(tool->tip))
                show_tip(tool, event.xcrossing.x_root, event.xcrossing.y_root);
            else if (event.type == LeaveNotify && tool != NULL && tool == tip_shown) hide_tip();
            else if (event.type == Expose && event.xany.window == tip_window && tip_shown != NULL)
                XDrawString(tip_display, tip_window, DefaultGC(tip_display, DefaultScreen(tip_display)), 4, 3 + tip_font->ascent,
                            tip_shown->text, (int)strlen(tip_shown->text));
        }
        pthread_mutex_unlock(&tips_lock);
    }
    return NULL;
}

static int open_tips(void)
{
    if (tip_display != NULL) return 1;
    if ((tip_display = XOpenDisplay(NULL)) == NULL) return 0;
    mono_x_errors = XSetErrorHandler(tip_x_error);
    int screen = DefaultScreen(tip_display);
    XSetWindowAttributes attributes;
    attributes.override_redirect = True;
    attributes.event_mask = ExposureMask;
    attributes.background_pixel = 0xFFFFE1;
    attributes.border_pixel = BlackPixel(tip_display, screen);
    tip_window = XCreateWindow(tip_display, RootWindow(tip_display, screen), 0, 0, 1, 1, 1, CopyFromParent, InputOutput, CopyFromParent,
                               CWOverrideRedirect | CWEventMask | CWBackPixel | CWBorderPixel, &attributes);
    tip_font = XQueryFont(tip_display, XGContextFromGC(DefaultGC(tip_display, screen)));
    pthread_t thread;
    pthread_create(&thread, NULL, watch_tools, NULL);
    return 1;
}

static void copy_text(Tool *tool, const void *text, int wide)
{
    int i = 0;
    for (; text != NULL && i < (int)sizeof tool->text - 1; i++)
    {
        int c = wide ? ((const uint16_t *)text)[i] : ((const unsigned char *)text)[i];
        if (c == 0) break;
        tool->text[i] = c < 0x100 ? (char)c : '?';
    }
    tool->text[i] = 0;
}

intptr_t SendMessage(void *hwnd, int msg, intptr_t w, intptr_t l)
{
    const TOOLINFO *info = (const TOOLINFO *)l;
    int wide = msg >= TTM_ADDTOOLW;
    intptr_t result = 0;
    pthread_mutex_lock(&tips_lock);
    if (msg == TTM_ACTIVATE)
    {
        for (int i = 0; i < MAX_TOOLS; i++)
            if (inactive_tips[i] == hwnd) inactive_tips[i] = NULL;
        for (int i = 0; !w && i < MAX_TOOLS; i++)
            if (inactive_tips[i] == NULL) { inactive_tips[i] = hwnd; break; }
        if (tip_shown != NULL && tip_shown->tip == hwnd && !w) hide_tip();
    }
    else if ((msg == TTM_ADDTOOLA || msg == TTM_ADDTOOLW) && (info->flags & TTF_IDISHWND) && open_tips())
    {
        Tool *tool = find_tool(hwnd, info->uId);
        if (tool == NULL && (tool = find_tool(NULL, 0)) != NULL)
        {
            tool->tip = hwnd;
            tool->window = info->uId;
            XSelectInput(tip_display, tool->window, EnterWindowMask | LeaveWindowMask);
            XFlush(tip_display);
        }
        if (tool != NULL) { copy_text(tool, info->text, wide); result = 1; }
    }
    else if ((msg == TTM_UPDATETIPTEXTA || msg == TTM_UPDATETIPTEXTW) && find_tool(hwnd, info->uId) != NULL)
    {
        copy_text(find_tool(hwnd, info->uId), info->text, wide);
    }
    else if ((msg == TTM_DELTOOLA || msg == TTM_DELTOOLW) && find_tool(hwnd, info->uId) != NULL)
    {
        Tool *tool = find_tool(hwnd, info->uId);
        if (tool == tip_shown) hide_tip();
        tool->tip = NULL;
        tool->window = 0;
    }
    pthread_mutex_unlock(&tips_lock);
    return result;
}

intptr_t SendMessageTimeout(void *hwnd, int msg, intptr_t w, intptr_t l, int flags, int timeout, intptr_t *result)
{
    if (result != NULL) *result = 0;
    return 0;
}

int GetWindowText(intptr_t hwnd, char *text, int max)
{
    if (text != NULL && max > 0) *text = 0;
    return 0;
}

/* No window, so no device context to draw into or to load a cursor for. */
void *GetDC(void *hwnd) { return NULL; }
int ReleaseDC(void *hwnd, void *hdc) { return 0; }
int FillRect(void *hdc, const void *rect, void *brush) { return 0; }
void *LoadCursorFromFile(const char *file) { return NULL; }

/* gdi32 (088 Very Large Desktop page: its identify numbers and its arrangement's tiles): no display has a device
 * context here, so CreateDC gives none; a memory context made compatible with a context is that context itself
 * (Mono's own, which System.Drawing can draw into); bitmaps, fonts and brushes are not made, and nothing is drawn. */
void *CreateDC(const char *driver, const char *device, const char *output, void *devmode) { return NULL; }
int DeleteDC(void *hdc) { return hdc != NULL; }
void *CreateCompatibleDC(void *hdc) { return hdc; }
void *CreateCompatibleBitmap(void *hdc, int width, int height) { return NULL; }
void *SelectObject(void *hdc, void *object) { return NULL; }
int DeleteObject(void *object) { return object != NULL; }
int BitBlt(void *dest, int x, int y, int width, int height, void *source, int sx, int sy, int rop) { return 0; }
int StretchBlt(void *dest, int x, int y, int width, int height, void *source, int sx, int sy, int swidth, int sheight, int rop) { return 0; }
int SetBkMode(void *hdc, int mode) { return 0; }
int SetTextColor(void *hdc, int color) { return 0; }
void *CreateFont(int height, int width, int escapement, int orientation, int weight, int italic, int underline, int strikeout,
    int charset, int outprecision, int clipprecision, int quality, int pitchfamily, const char *face) { return NULL; }
void *CreateSolidBrush(int color) { return NULL; }
int GetTextExtentPoint32(void *hdc, const char *text, int count, int *size) { size[0] = size[1] = 0; return 0; }
int TextOut(void *hdc, int x, int y, const char *text, int count) { return 0; }

/* The three displays of the simulated adapter (stubs/SimulatedDevice) as it starts: the flat panel and the CRT
 * show the desktop (StateFlags DISPLAY_DEVICE_ATTACHED_TO_DESKTOP), the TV does not; their modes come through ADL
 * and DEM. info is a DISPLAY_DEVICEA: cb, DeviceName[32], DeviceString[128], StateFlags, ... */
int EnumDisplayDevices(const char *device, int index, char *info, int flags)
{
    if (device != NULL || index < 0 || index > 2) return 0;
    snprintf(info + 4, 32, "\\\\.\\DISPLAY%d", index + 1);
    *(int *)(info + 164) = index < 2;
    return 1;
}
int EnumDisplaySettings(const char *device, int mode, void *devmode) { return 0; }

/* GetSystemPowerStatus (kernel32) from the power supplies the Linux kernel lists under /sys/class/power_supply,
 * or under the folder the environment variable ACE_POWER_SUPPLY names (the same rule as the LOG.Foundation
 * stand-in WinAPIs): the machine is on mains power unless a supply of type Mains reports that it is offline;
 * the first supply of type Battery gives the charge (capacity) and whether it is charging (status). Without a
 * battery the flag says so (128) and the charge is unknown (255); the remaining times are unknown (-1). */
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>

typedef struct
{
    uint8_t ACLineStatus, BatteryFlag, BatteryLifePercent, SystemStatusFlag;
    uint32_t BatteryLifeTime, BatteryFullLifeTime;
} SYSTEM_POWER_STATUS;

static int read_line(const char *dir, const char *supply, const char *name, char *text, int max)
{
    char path[4096];
    FILE *file;
    int n;
    snprintf(path, sizeof path, "%s/%s/%s", dir, supply, name);
    if ((file = fopen(path, "r")) == NULL) return 0;
    n = fgets(text, max, file) != NULL;
    fclose(file);
    text[strcspn(text, "\r\n")] = 0;
    return n;
}

int GetSystemPowerStatus(SYSTEM_POWER_STATUS *status)
{
    const char *dir = getenv("ACE_POWER_SUPPLY");
    char type[64], value[64];
    struct dirent *entry;
    DIR *supplies;
    int battery = 0;
    if (status == NULL) return 0;
    if (dir == NULL || *dir == 0) dir = "/sys/class/power_supply";
    status->ACLineStatus = 1;
    status->BatteryFlag = 128;
    status->BatteryLifePercent = 255;
    status->SystemStatusFlag = 0;
    status->BatteryLifeTime = status->BatteryFullLifeTime = 0xFFFFFFFFu;
    if ((supplies = opendir(dir)) == NULL) return 1;
    while ((entry = readdir(supplies)) != NULL)
    {
        if (entry->d_name[0] == '.' || !read_line(dir, entry->d_name, "type", type, sizeof type)) continue;
        if (strcmp(type, "Mains") == 0 && read_line(dir, entry->d_name, "online", value, sizeof value) && strcmp(value, "0") == 0)
            status->ACLineStatus = 0;
        if (strcmp(type, "Battery") == 0 && !battery && read_line(dir, entry->d_name, "capacity", value, sizeof value))
        {
            int percent = atoi(value);
            battery = 1;
            status->BatteryLifePercent = (uint8_t)(percent < 0 ? 0 : percent > 100 ? 100 : percent);
            status->BatteryFlag = percent > 66 ? 1 : percent < 5 ? 4 : percent < 33 ? 2 : 0;
            if (read_line(dir, entry->d_name, "status", value, sizeof value) && strcmp(value, "Charging") == 0)
                status->BatteryFlag |= 8;
        }
    }
    closedir(supplies);
    return 1;
}
