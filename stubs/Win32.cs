// Windows itself (a plain stand-in for the host): a table of windows, messages, timers on a virtual clock, GDI, input lines in, screen lines out.
using System;
using System.Collections.Generic;
using System.Linq;

internal partial class Module1 {
#region Win32/Windows
/// <summary>One window of the host: what the program reads back and what its control messages keep.</summary>
internal sealed class HostWindow {
    internal int Handle, Parent, Id, Style, Object, X, Y, W, H, TabSel = -1, ExStyle, Pos, Dc;
    internal string Kind, Text = "";
    internal bool Visible, Enabled = true, Dirty, Erase, Dialog;
    internal List<string> Items = new List<string>();
}
internal static readonly Dictionary<int, HostWindow> windows = new Dictionary<int, HostWindow>();
internal static int nextHandle = 1, mainWindow, focusWindow;
internal static System.IO.TextReader Input = Console.In;
internal static System.IO.TextWriter Output = Console.Out;
internal static void Host(string line) { Output.WriteLine(line); }
internal static HostWindow Win(int hwnd) { windows.TryGetValue(hwnd, out var w); return w; }
internal static int CreateHostWindow(string kind, string text, int style, int x, int y, int w, int h, int parent, int id, int obj) {
    var wnd = new HostWindow { Handle = nextHandle++, Kind = kind, Text = text ?? "", Style = style, X = x, Y = y, W = w, H = h, Parent = parent, Id = id, Object = obj, Visible = (style & 0x10000000) != 0 };
    windows[wnd.Handle] = wnd;
    Host($"create #{wnd.Handle} {kind} id {id} parent #{parent} at {x},{y} {w}x{h}" + (wnd.Text.Length > 0 ? $" \"{wnd.Text}\"" : ""));
    return wnd.Handle;
}
internal static IEnumerable<HostWindow> Children(int hwnd) { return windows.Values.Where(w => w.Parent == hwnd).OrderBy(w => w.Handle); }
internal static bool IsVisibleTree(HostWindow w) { return w != null && w.Visible && (w.Parent == 0 || IsVisibleTree(Win(w.Parent))); }
internal static void DestroyWindow(int hwnd) {
    var w = Win(hwnd);
    if (w == null) { return; }
    SendMessageW(hwnd, 2u, 0u, 0);
    foreach (var child in Children(hwnd).ToList()) { DestroyWindow(child.Handle); }
    SendMessageW(hwnd, 130u, 0u, 0);
    windows.Remove(hwnd);
    timers.RemoveAll(t => t.Hwnd == hwnd);
    if (focusWindow == hwnd) { focusWindow = 0; }
    Host($"destroy #{hwnd}");
    // Posting WM_QUIT when the main window goes is this stub's own step; Windows never does so and
    // leaves it to the program's PostQuitMessage call.
    if (hwnd == mainWindow) { PostMessageW(0, 18u, 0u, 0); }
}
internal static int ShowWindow(int hwnd, int nCmdShow) {
    var w = Win(hwnd);
    if (w == null) { return 0; }
    bool was = w.Visible, show = nCmdShow != 0;
    if (was != show) { w.Visible = show; Host((show ? "show #" : "hide #") + hwnd); SendMessageW(hwnd, 24u, show ? 1u : 0u, 0); }
    return was ? 1 : 0;
}
/// <summary>SetWindowPos: SWP_NOSIZE 1, SWP_NOMOVE 2, SWP_SHOWWINDOW 64, SWP_HIDEWINDOW 128; WM_WINDOWPOSCHANGED, then WM_SIZE when the size changed.</summary>
internal static unsafe int SetWindowPos(int hwnd, int x, int y, int cx, int cy, uint flags) {
    var w = Win(hwnd);
    if (w == null) { return 0; }
    if ((flags & 2) != 0) { x = w.X; y = w.Y; }
    if ((flags & 1) != 0) { cx = w.W; cy = w.H; }
    if (cx != w.W || cy != w.H) { int* mmi = (int*)@new(40); SendMessageW(hwnd, 36u, 0u, (int)mmi); cx = Math.Max(cx, mmi[6]); cy = Math.Max(cy, mmi[7]); delete(mmi); }
    bool sized = cx != w.W || cy != w.H;
    if (sized || x != w.X || y != w.Y) { w.X = x; w.Y = y; w.W = cx; w.H = cy; Host($"move #{hwnd} to {x},{y} {cx}x{cy}"); }
    if ((flags & 64) != 0) { ShowWindow(hwnd, 5); }
    if ((flags & 128) != 0) { ShowWindow(hwnd, 0); }
    int* pos = (int*)@new(28);
    pos[0] = hwnd; pos[2] = x; pos[3] = y; pos[4] = cx; pos[5] = cy; pos[6] = (int)flags;
    SendMessageW(hwnd, 71u, 0u, (int)pos);
    delete(pos);
    if (sized) { SendMessageW(hwnd, 5u, 0u, cy << 16 | cx & 0xFFFF); }
    return 1;
}
/// <summary>
/// Returns nothing, unlike Windows, whose SetParent gives back the previous parent.
/// </summary>
internal static void SetParent(int hwnd, int parent) { var w = Win(hwnd); if (w != null && w.Parent != parent) { w.Parent = parent; Host($"parent #{hwnd} is #{parent}"); } }
/// <summary>
/// No WM_ENABLE reaches the window here, unlike Windows, which sends it when the state changes.
/// </summary>
internal static int EnableWindow(int hwnd, int enable) {
    var w = Win(hwnd);
    if (w == null) { return 0; }
    bool was = w.Enabled;
    if (was != (enable != 0)) { w.Enabled = enable != 0; Host($"enable #{hwnd} {enable}"); }
    return was ? 0 : 1;
}
internal static unsafe void SetWindowText(int hwnd, string text) { char* p = NewString(text + "\0"); SendMessageW(hwnd, 12u, 0u, p); delete(p); }
/// <summary>
/// Only records the handle: no WM_KILLFOCUS or WM_SETFOCUS is sent and any handle is accepted,
/// unlike Windows.
/// </summary>
internal static int SetFocus(int hwnd) { int old = focusWindow; focusWindow = hwnd; return old; }
internal static unsafe HWND__* GetFocus() { return (HWND__*)focusWindow; }
internal static unsafe HWND__* GetParent(HWND__* hwnd) { return (HWND__*)(Win((int)hwnd)?.Parent ?? 0); }
/// <summary>GW_CHILD (5) gives the first child; other relations are not used.</summary>
internal static unsafe HWND__* GetWindow(HWND__* hwnd, uint cmd) { return (HWND__*)(cmd == 5 ? Children((int)hwnd).FirstOrDefault()?.Handle ?? 0 : 0); }
internal static int GetDlgItem(int hwnd, int id) { return Children(hwnd).FirstOrDefault(w => w.Id == id)?.Handle ?? 0; }
internal static unsafe int IsWindow(HWND__* hwnd) { return windows.ContainsKey((int)hwnd) ? 1 : 0; }
internal static unsafe int GetWindowRect(HWND__* hwnd, tagRECT* rect) {
    var w = Win((int)hwnd);
    if (w == null) { return 0; }
    int x = 0, y = 0;
    for (var a = w; a != null; a = Win(a.Parent)) { x += a.X; y += a.Y; }
    int* r = (int*)rect; r[0] = x; r[1] = y; r[2] = x + w.W; r[3] = y + w.H;
    return 1;
}
/// <summary>
/// Returns 1 at once without a dialog, unlike Windows, which waits for the user and returns the ID
/// of the button pressed.
/// </summary>
internal static int MessageBox(int hwnd, string text, string caption) { Host($"message \"{text}\"" + (string.IsNullOrEmpty(caption) ? "" : $" caption \"{caption}\"")); return 1; }
#endregion
#region Win32/Messages
internal static readonly Queue<int[]> queue = new Queue<int[]>();
internal static unsafe int SendMessageW(int hwnd, uint msg, uint wParam, int lParam) {
    var w = Win(hwnd);
    if (w == null) { return 0; }
    switch (msg) {
        case 4875u: return w.TabSel;
        case 4876u: { int old = w.TabSel; w.TabSel = (int)wParam; return old; }
        case 4868u: return w.Items.Count;
        case 4926u: w.Items.Insert(Math.Min((int)wParam, w.Items.Count), new string((char*)*(int*)(lParam + 12))); return (int)wParam;
        case 323u: w.Items.Add(new string((char*)lParam)); return w.Items.Count - 1;
        case 4193u: w.Items.Insert(Math.Min((int)wParam, w.Items.Count), new string((char*)*(int*)(lParam + 12))); return (int)wParam;
        case 4150u: { int old = w.ExStyle; w.ExStyle = lParam; return old; }
        case 4105u: w.Items.Clear(); return 1;
        case 1024u: return w.Pos;
        case 1029u: w.Pos = lParam; return 0;
    }
    return w.Object != 0 ? AfxWndProc(hwnd, msg, wParam, lParam) : DefWindowProc(hwnd, msg, wParam, lParam);
}
internal static unsafe int SendMessageW(int hwnd, uint msg, uint wParam, char* lParam) { return SendMessageW(hwnd, msg, wParam, (int)(nint)lParam); }
internal static unsafe int SendMessageW(HWND__* hwnd, uint msg, uint wParam, int lParam) { return SendMessageW((int)hwnd, msg, wParam, lParam); }
/// <summary>
/// Queues the message and returns 1 even for a handle with no window, whereas Windows fails the
/// call for an invalid window handle.
/// </summary>
internal static int PostMessageW(int hwnd, uint msg, uint wParam, int lParam) { queue.Enqueue(new[] { hwnd, (int)msg, (int)wParam, lParam }); return 1; }
internal static unsafe int PostMessageW(HWND__* hwnd, uint msg, uint wParam, HWND__* lParam) { return PostMessageW((int)hwnd, msg, wParam, (int)lParam); }
/// <summary>The host's default handling: text, close, paint, erase, activation; everything else 0.</summary>
internal static unsafe int DefWindowProc(int hwnd, uint msg, uint wParam, int lParam) {
    var w = Win(hwnd);
    if (w == null) { return 0; }
    switch (msg) {
        case 12u: w.Text = new string((char*)lParam); Host($"text #{hwnd} \"{w.Text}\""); return 1;
        case 15u: BeginPaint(w); PaintControl(w); return 0;
        case 16u: if (w.Dialog) { SendMessageW(hwnd, 273u, 2u, 0); } else { DestroyWindow(hwnd); } return 0;
        case 20u: Host($"erase #{hwnd}"); return 1;
        case 33u: return 1;
        case 133u: Host($"ncpaint #{hwnd}"); return 0;
    }
    if (msg >= 0x132u && msg <= 0x138u) { return stockBrush; }
    return 0;
}
internal static readonly string[] controlKinds = { "button", "checkbox", "tab", "edit", "list", "slider", "grid", "combo", "static" };
internal static void BeginPaint(HostWindow w) {
    if (w.Erase && SendMessageW(w.Handle, 20u, (uint)w.Handle, 0) == 0) { Host($"erase #{w.Handle}"); }
    w.Dirty = w.Erase = false;
    Host($"paint #{w.Handle}");
}
/// <summary>A child control asks its parent how to draw: WM_DRAWITEM when owner-drawn (style 13), else WM_CTLCOLORSTATIC for the brush.</summary>
internal static unsafe void PaintControl(HostWindow w) {
    if (Array.IndexOf(controlKinds, w.Kind) < 0) { return; }
    if ((w.Style & 31) == 13) { int* dis = (int*)@new(48); dis[1] = w.Id; dis[5] = w.Handle; dis[6] = w.Handle; dis[9] = w.W; dis[10] = w.H; SendMessageW(w.Parent, 43u, (uint)w.Id, (int)dis); delete(dis); Host($"draw #{w.Handle}"); }
    else { Host($"brush #{w.Handle} #{SendMessageW(w.Parent, 0x138u, (uint)w.Handle, w.Handle)}"); }
}
internal static unsafe int InvalidateRect(int hwnd, int rect, int bErase) {
    var w = Win(hwnd);
    if (w == null) { return 0; }
    w.Dirty = true; w.Erase |= bErase != 0;
    Host($"invalidate #{hwnd} erase {bErase}");
    return 1;
}
internal static unsafe int InvalidateRect(HWND__* hwnd, tagRECT* rect, int bErase) { return InvalidateRect((int)hwnd, (int)(nint)rect, bErase); }
internal static unsafe int UpdateWindow(HWND__* hwnd) { var w = Win((int)hwnd); if (w != null && w.Dirty && IsVisibleTree(w)) { SendMessageW((int)hwnd, 15u, 0u, 0); } return 1; }
/// <summary>
/// The message loop's source: posted messages first, then paints of dirty shown windows, then
/// timers falling due while a wait runs, then the next input line. End of input is WM_QUIT.
/// </summary>
internal static unsafe int GetMessageW(tagMSG* msg) {
    int* m = (int*)msg;
    while (queue.Count == 0) {
        var dirty = windows.Values.Where(w => w.Dirty && IsVisibleTree(w)).OrderBy(w => w.Handle).FirstOrDefault();
        if (dirty != null) { PostMessageW(dirty.Handle, 15u, 0u, 0); break; }
        if (!StepClock()) { ReadInput(); }
    }
    var q = queue.Dequeue();
    m[0] = q[0]; m[1] = q[1]; m[2] = q[2]; m[3] = q[3]; m[4] = (int)clock;
    return q[1] == 18 ? 0 : 1;
}
internal static unsafe int DispatchMessageW(tagMSG* msg) { int* m = (int*)msg; return m[1] == 15 && !(Win(m[0])?.Dirty ?? false) ? 0 : SendMessageW(m[0], (uint)m[1], (uint)m[2], m[3]); }
#endregion
#region Win32/Timers
internal sealed class HostTimer { internal int Hwnd; internal uint Id, Period; internal long Due; }
internal static readonly List<HostTimer> timers = new List<HostTimer>();
internal static long clock, waitUntil;
/// <summary>
/// The callback is ignored, so a timer always comes back as WM_TIMER to its window, unlike Windows,
/// which calls a non-null TIMERPROC instead.
/// </summary>
internal static unsafe uint SetTimer(HWND__* hwnd, uint id, uint elapse, TIMERPROC proc) {
    timers.RemoveAll(t => t.Hwnd == (int)hwnd && t.Id == id);
    timers.Add(new HostTimer { Hwnd = (int)hwnd, Id = id, Period = elapse, Due = clock + elapse });
    return id;
}
internal static int KillTimer(int hwnd, uint id) { return timers.RemoveAll(t => t.Hwnd == hwnd && t.Id == id); }
internal static unsafe int KillTimer(HWND__* hwnd, uint id) { return KillTimer((int)hwnd, id); }
/// <summary>Posts WM_TIMER for the first timer due before the wait ends; false when the wait is over.</summary>
internal static bool StepClock() {
    if (waitUntil <= clock) { return false; }
    var next = timers.Where(t => t.Due <= waitUntil).OrderBy(t => t.Due).FirstOrDefault();
    if (next == null) { clock = waitUntil; return false; }
    clock = next.Due; next.Due += next.Period;
    PostMessageW(next.Hwnd, 275u, next.Id, 0);
    return true;
}
#endregion
#region Win32/Input
/// <summary>Reads one input line and turns it into the messages a user's mouse or keyboard would make.</summary>
internal static unsafe void ReadInput() {
    string line = Input.ReadLine();
    if (line == null) { PostMessageW(0, 18u, 0u, 0); return; }
    string[] a = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
    if (a.Length == 0) { return; }
    int front = FrontWindow();
    try {
        switch (a[0]) {
            case "click": { var b = FindControl(front, int.Parse(a[1])); PostMessageW(b.Parent, 273u, (uint)b.Id, b.Handle); return; }
            case "command": PostMessageW(mainWindow, 273u, uint.Parse(a[1]), 0); return;
            case "tab": {
                var t = FindControl(front, int.Parse(a[1])); t.TabSel = int.Parse(a[2]);
                int* nm = (int*)@new(12); nm[0] = t.Handle; nm[1] = t.Id; nm[2] = -551;
                PostMessageW(t.Parent, 78u, (uint)t.Id, (int)(nint)nm); return;
            }
            case "text": SetWindowText(FindControl(front, int.Parse(a[1])).Handle, string.Join(" ", a.Skip(2))); return;
            case "key": { int target = focusWindow != 0 && IsInside(focusWindow, front) ? focusWindow : front; PostMessageW(target, 256u, uint.Parse(a[1]), 0); return; }
            case "lbutton": PostMessageW(*(int*)((nint)g_P2PCamLiveForPCView + 32), 513u, 1u, int.Parse(a[2]) << 16 | int.Parse(a[1]) & 0xFFFF); return;
            case "nc": PostMessageW(int.Parse(a[2]), a[1] == "MOVE" ? 160u : 162u, uint.Parse(a[3]), 0); return;
            case "send": PostMessageW(int.Parse(a[1]), uint.Parse(a[2]), uint.Parse(a[3]), int.Parse(a[4])); return;
            case "wait": waitUntil = clock + long.Parse(a[1]); return;
            case "close": PostMessageW(front, 16u, 0u, 0); return;
        }
    } catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is InvalidOperationException || e is OverflowException) { }
    Host($"unknown input \"{line}\"");
}
internal static readonly List<int> modalWindows = new List<int>();
internal static int FrontWindow() { return modalWindows.Count > 0 ? modalWindows[modalWindows.Count - 1] : mainWindow; }
internal static bool IsInside(int hwnd, int ancestor) { for (var w = Win(hwnd); w != null; w = Win(w.Parent)) { if (w.Handle == ancestor) { return true; } } return false; }
/// <summary>The control with that ID among the front window's descendants, the nearest first.</summary>
internal static HostWindow FindControl(int front, int id) { return windows.Values.Where(w => w.Id == id && w.Handle != front && IsInside(w.Handle, front)).OrderBy(w => w.Handle).First(); }
#endregion
#region Win32/GDI
internal sealed class GdiObject { internal string Kind; internal uint Colour; internal List<int[]> Rects = new List<int[]>(); }
internal static readonly Dictionary<int, GdiObject> gdiObjects = new Dictionary<int, GdiObject>();
internal static int nextGdi = 0x1000, stockBrush = NewGdi(new GdiObject { Kind = "brush", Colour = 0xF0F0F0 });
internal static int NewGdi(GdiObject o) { gdiObjects[++nextGdi] = o; return nextGdi; }
internal static unsafe HBRUSH__* CreateSolidBrush(uint colour) { return (HBRUSH__*)NewGdi(new GdiObject { Kind = "brush", Colour = colour }); }
internal static unsafe void* CreatePen(int style, int width, uint colour) { return (void*)NewGdi(new GdiObject { Kind = "pen", Colour = colour }); }
internal static unsafe HRGN__* CreateRectRgn(int l, int t, int r, int b) { var o = new GdiObject { Kind = "region" }; o.Rects.Add(new[] { l, t, r, b }); return (HRGN__*)NewGdi(o); }
internal static unsafe int SetRectRgn(HRGN__* rgn, int l, int t, int r, int b) { if (!gdiObjects.TryGetValue((int)rgn, out var o)) { return 0; } o.Rects.Clear(); o.Rects.Add(new[] { l, t, r, b }); return 1; }
/// <summary>RGN_XOR (3), the only mode used: the rectangle lists joined; a point is inside when an odd number of them hold it.</summary>
internal static unsafe int CombineRgn(HRGN__* dest, HRGN__* src1, HRGN__* src2, int mode) {
    // Equal or overlapping rectangles are never cancelled out, so NULLREGION never comes back,
    // whereas in Windows the XOR of two equal rectangles is empty.
    if (mode != 3 || !gdiObjects.TryGetValue((int)dest, out var d) || !gdiObjects.TryGetValue((int)src1, out var a) || !gdiObjects.TryGetValue((int)src2, out var b)) { return 0; }
    d.Rects = a.Rects.Concat(b.Rects).ToList();
    return d.Rects.Count > 1 ? 3 : 2;
}
internal static string Rects(List<int[]> rects) { return string.Join(" ^ ", rects.Select(r => $"{r[0]},{r[1]},{r[2]},{r[3]}")); }
internal static unsafe uint BrushColour(void* brush) { return gdiObjects.TryGetValue((int)brush, out var o) ? o.Colour : 0; }
internal static unsafe int FillRect(HDC__* hdc, tagRECT* rect, HBRUSH__* brush) { int* r = (int*)rect; Host($"fill #{(int)hdc} {r[0]},{r[1]},{r[2]},{r[3]} colour {BrushColour(brush):X6}"); return 1; }
internal static unsafe int FillRgn(HDC__* hdc, HRGN__* rgn, HBRUSH__* brush) {
    if (!gdiObjects.TryGetValue((int)rgn, out var o)) { return 0; }
    Host($"fill #{(int)hdc} {Rects(o.Rects)} colour {BrushColour(brush):X6}");
    return 1;
}
internal static unsafe int BitBlt(HDC__* hdc, int x, int y, int w, int h, HDC__* src, int xSrc, int ySrc, uint rop) { Host($"blit #{(int)src} to #{(int)hdc} at {x},{y} {w}x{h} rop {rop:X}"); return 1; }
/// <summary>
/// The device context is looked up as a window, and one slot holds whatever was selected last, so
/// selecting a pen can give back a brush; Windows returns the previous object of the same type.
/// </summary>
internal static unsafe void* SelectObject(HDC__* hdc, void* obj) { var w = Win((int)hdc); if (w == null) { return null; } int old = w.Dc; w.Dc = (int)obj; return (void*)old; }
internal static unsafe int CopyRect(tagRECT* dest, tagRECT* src) { *(CRect*)dest = *(CRect*)src; return 1; }
#endregion
#region Win32/System
internal static int GetSystemMetrics(int index) { return index == 32 ? 4 : 0; }
/// <summary>SPI_GETDRAGFULLWINDOWS (38): full-window drag is on.</summary>
internal static unsafe int SystemParametersInfoW(uint action, uint param, void* pvParam, uint winIni) { if (action != 38) { return 0; } *(int*)pvParam = 1; return 1; }
/// <summary>Windows XP: major 5 in the low byte, minor 1 in the next, the NT platform (high bit clear).</summary>
internal static uint GetVersion() { return 0x0A280105; }
internal static int SetThreadUILanguage(int lcid) { var culture = new System.Globalization.CultureInfo(lcid); System.Threading.Thread.CurrentThread.CurrentUICulture = culture; Host($"language ui {lcid} {culture.Name}"); return lcid; }
internal static int SetThreadLocale(uint lcid) { var culture = new System.Globalization.CultureInfo((int)lcid); System.Threading.Thread.CurrentThread.CurrentCulture = culture; Host($"locale {lcid} {culture.Name}"); return 1; }
internal static readonly Dictionary<string, int> modules = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
/// <summary>
/// A null name becomes an empty string here and gives 0, whereas Windows returns the handle of the
/// program's own module.
/// </summary>
internal static unsafe HINSTANCE__* GetModuleHandleW(char* name) { return (HINSTANCE__*)(modules.TryGetValue(System.IO.Path.GetFileName(new string(name)), out int m) ? m : 0); }
/// <summary>
/// Each load makes a new handle without a reference count or a search path, unlike Windows, which
/// searches several folders and gives back the same handle for a module already loaded.
/// </summary>
internal static unsafe HINSTANCE__* LoadLibraryW(char* path) {
    string file = new string(path);
    if (!System.IO.File.Exists(file)) { return null; }
    modules[System.IO.Path.GetFileName(file)] = NewGdi(new GdiObject { Kind = "module" });
    Host($"load \"{file}\"");
    return (HINSTANCE__*)modules[System.IO.Path.GetFileName(file)];
}
#endregion
}
