// MFC (a small working replacement): class tables, message maps and dispatch, windows and dialogs, DDX, CString, lists, runtime classes; CButtonST and CGridCtrl beside it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

/// <summary>An object's class table (at +0): the virtual functions the replacement calls, null for the base class's behaviour, and a dialog's template.</summary>
internal unsafe struct AFX_CLASSTABLE { internal void* GetRuntimeClass, GetMessageMap, DoDataExchange, OnInitDialog, PreTranslateMessage, PreSubclassWindow, PreCreateWindow, OnDraw, OnNewDocument; internal char* Template; }
/// <summary>The shapes of the handlers in the message maps.</summary>
internal enum AfxSig { v = 1, vu, vNotify, bNotifyEx, lwl, iCreate, vuPoint, vShow, bDC, hCtlColor, hCtlColorReflect, vDrawItem, vSize, iMouseActivate, vMinMax, vWindowPos, vSetting, bCommandEx }
/// <summary>Thrown by DDV on a failed check; UpdateData returns FALSE.</summary>
internal class CUserException : Exception { }

internal partial class Module1 {
#region Mfc/Object model
internal static unsafe AFX_CLASSTABLE* Table(void* obj) { return obj == null ? null : (AFX_CLASSTABLE*)*(int*)obj; }
internal static unsafe int ClassTable(ref int cache, void* rtc, void* map, void* ddx = null, void* init = null, void* ptm = null, void* psw = null, void* pcw = null, void* draw = null, void* newDoc = null, string template = null) {
    if (cache == 0) {
        var t = (AFX_CLASSTABLE*)@new((uint)sizeof(AFX_CLASSTABLE));
        t->GetRuntimeClass = rtc; t->GetMessageMap = map; t->DoDataExchange = ddx; t->OnInitDialog = init; t->PreTranslateMessage = ptm;
        t->PreSubclassWindow = psw; t->PreCreateWindow = pcw; t->OnDraw = draw; t->OnNewDocument = newDoc; t->Template = NewString(template);
        cache = (int)t;
    }
    return cache;
}
internal static unsafe AFX_MSGMAP_ENTRY On(uint message, uint code, uint id, AfxSig sig, void* pfn, uint lastId = 0) { return new AFX_MSGMAP_ENTRY { nMessage = message, nCode = code, nID = id, nLastID = Math.Max(id, lastId), nSig = (int)sig, pfn = pfn }; }
/// <summary>Builds a map once in arena memory, ended by an entry with nSig 0, and returns the same pointer ever after.</summary>
internal static unsafe AFX_MSGMAP* MessageMap(ref int cache, delegate*<AFX_MSGMAP*> baseMap, params AFX_MSGMAP_ENTRY[] entries) {
    if (cache == 0) {
        var map = (AFX_MSGMAP*)@new((uint)sizeof(AFX_MSGMAP));
        map->pfnGetBaseMap = baseMap;
        map->lpEntries = (AFX_MSGMAP_ENTRY*)@new((uint)(sizeof(AFX_MSGMAP_ENTRY) * (entries.Length + 1)));
        for (int i = 0; i < entries.Length; i++) { map->lpEntries[i] = entries[i]; }
        cache = (int)map;
    }
    return (AFX_MSGMAP*)cache;
}
private static int dialogMap, buttonSTMap, cwndClass, dialogClass, sliderClass, frameClass, miniFrameClass;
/// <summary>CDialog's own map: IDOK runs OnOK, IDCANCEL ends the dialog.</summary>
internal static unsafe AFX_MSGMAP* DialogGetThisMessageMap() { return MessageMap(ref dialogMap, null, On(273, 0, 1, AfxSig.v, (delegate*<CDialog*, void>)&DialogOnOK), On(273, 0, 2, AfxSig.v, (delegate*<CDialog*, void>)&DialogOnCancel)); }
internal static unsafe void DialogOnCancel(CDialog* dlg) { EndDialog(dlg, 2); }
internal static unsafe AFX_MSGMAP* DialogGetMessageMap(void* self) { return DialogGetThisMessageMap(); }
/// <summary>A runtime class: +0 name, +4 object size, +8 base class, +16 the creating function.</summary>
internal static unsafe CRuntimeClass* RuntimeClass(ref int cache, string name, int size, CRuntimeClass* baseClass, void* create = null) {
    if (cache == 0) { int* rc = (int*)@new(24); rc[0] = (int)NewString(name); rc[1] = size; rc[2] = (int)baseClass; *(void**)(rc + 4) = create; cache = (int)rc; }
    return (CRuntimeClass*)cache;
}
internal static unsafe CObject* CreateObject(CRuntimeClass* rc) { return ((delegate*<CObject*>)*(void**)((nint)rc + 16))(); }
internal static unsafe CRuntimeClass* WndGetThisClass() { return RuntimeClass(ref cwndClass, "CWnd", 84, null); }
internal static unsafe CRuntimeClass* DialogGetThisClass() { return RuntimeClass(ref dialogClass, "CDialog", 116, WndGetThisClass()); }
internal static unsafe CRuntimeClass* SliderCtrlGetThisClass() { return RuntimeClass(ref sliderClass, "CSliderCtrl", 84, WndGetThisClass()); }
internal static unsafe CRuntimeClass* FrameWndGetThisClass() { return RuntimeClass(ref frameClass, "CFrameWnd", 232, WndGetThisClass()); }
internal static unsafe CRuntimeClass* MiniDockFrameWndGetThisClass() { return RuntimeClass(ref miniFrameClass, "CMiniDockFrameWnd", 232, FrameWndGetThisClass()); }
/// <summary>IsKindOf: the object's runtime class or one of its bases.</summary>
internal static unsafe int ObjectIsKindOf(CObject* obj, CRuntimeClass* rc) {
    var t = Table(obj);
    if (t == null || t->GetRuntimeClass == null) { return 0; }
    for (var c = ((delegate*<CRuntimeClass*>)t->GetRuntimeClass)(); c != null; c = (CRuntimeClass*)*(int*)((nint)c + 8)) { if (c == rc) { return 1; } }
    return 0;
}
/// <summary>GetParentFrame: the nearest ancestor window that is a frame.</summary>
internal static unsafe CFrameWnd* WndGetParentFrame(CWnd* wnd) { for (var w = Win(Win(*(int*)((nint)wnd + 32))?.Parent ?? 0); w != null; w = Win(w.Parent)) { if (w.Kind == "frame") { return (CFrameWnd*)w.Object; } } return null; }
private static int moduleState;
internal static unsafe void* AfxGetModuleState() { if (moduleState == 0) { moduleState = (int)@new(16); *(int*)(moduleState + 12) = 0x400000; } return (void*)moduleState; }
internal static void AfxThrowInvalidArgException() { throw new ArgumentException("invalid argument"); }
internal static void AfxThrowMemoryException() { throw new OutOfMemoryException(); }
internal static void AfxThrowOleException(int hr) { throw new COMException("OLE error", hr); }
internal static void AfxTryCleanup() { }
#endregion
#region Mfc/Dispatch
private static readonly Stack<int[]> currentMessage = new Stack<int[]>();
private static unsafe CPoint MakePoint(int lParam) { CPoint p; *(int*)&p = (short)lParam; *((int*)&p + 1) = lParam >> 16; return p; }
/// <summary>The window procedure of every MFC window: reflection to the child first, then the object's map and its base maps, else Default.</summary>
internal static unsafe int AfxWndProc(int hwnd, uint msg, uint wParam, int lParam) {
    var w = Win(hwnd);
    void* obj = (void*)w.Object;
    currentMessage.Push(new[] { hwnd, (int)msg, (int)wParam, lParam });
    try {
        var t = Table(obj);
        if (msg == 272u) { return t != null && t->OnInitDialog != null ? ((delegate*<void*, int>)t->OnInitDialog)(obj) : DialogOnInitDialog((CDialog*)obj); }
        if (msg == 15u && t != null && t->OnDraw != null) { BeginPaint(w); var dc = (CDC*)@new(8); *(int*)((nint)dc + 4) = hwnd; ((delegate*<void*, CDC*, void>)t->OnDraw)(obj, dc); delete(dc); return 0; }
        uint code = 0, id = 0; int child = 0;
        if (msg == 273u) { code = wParam >> 16; id = wParam & 0xFFFF; child = lParam; }
        else if (msg == 78u) { code = *(uint*)(lParam + 8); id = *(uint*)(lParam + 4); child = *(int*)lParam; }
        else if (msg == 43u) { child = *(int*)(lParam + 20); }
        else if (msg >= 0x132u && msg <= 0x138u) { child = lParam; }
        uint mapMsg = msg >= 0x132u && msg <= 0x138u ? 0x19u : msg;
        int result;
        if (child != 0 && child != hwnd && Win(child)?.Object is int c && c != 0 && Dispatch((void*)c, 0xBC00u + mapMsg, code, id, wParam, lParam, msg, out result) && (msg == 273u || msg == 78u || result != 0)) { return result; }
        if (Dispatch(obj, mapMsg, code, id, wParam, lParam, msg, out result)) { return result; }
        return DefWindowProc(hwnd, msg, wParam, lParam);
    } finally {
        currentMessage.Pop();
        if (msg == 130u && obj != null) { *(int*)((nint)obj + 32) = 0; }
    }
}
/// <summary>Finds the entry for a message in the object's map and its base maps and calls it by its shape; false when there is none.</summary>
internal static unsafe bool Dispatch(void* obj, uint msg, uint code, uint id, uint wParam, int lParam, uint rawMsg, out int result) {
    result = 0;
    var t = Table(obj);
    if (t == null || t->GetMessageMap == null) { return false; }
    int* dcMemory = stackalloc int[2]; var dc = (CDC*)dcMemory; *(int*)((nint)dc + 4) = (int)wParam;
    for (var map = ((delegate*<void*, AFX_MSGMAP*>)t->GetMessageMap)(obj); map != null; map = map->pfnGetBaseMap == null ? null : ((delegate*<AFX_MSGMAP*>)map->pfnGetBaseMap)()) {
        for (var e = map->lpEntries; e->nSig != 0; e++) {
            // WM_COMMAND and WM_NOTIFY entries match by code, and unless reflected by the control's ID range too.
            bool coded = msg % 0xBC00u == 273u || msg % 0xBC00u == 78u;
            if (e->nMessage != msg || coded && e->nCode != code || coded && msg < 0xBC00u && (id < e->nID || id > e->nLastID)) { continue; }
            int r = 0;
            void* f = e->pfn;
            switch ((AfxSig)e->nSig) {
                case AfxSig.v: ((delegate*<void*, void>)f)(obj); break;
                case AfxSig.vu: ((delegate*<void*, uint, void>)f)(obj, wParam); break;
                case AfxSig.vNotify: ((delegate*<void*, tagNMHDR*, int*, void>)f)(obj, (tagNMHDR*)lParam, &r); break;
                case AfxSig.bNotifyEx: if (((delegate*<void*, uint, tagNMHDR*, int*, int>)f)(obj, id, (tagNMHDR*)lParam, &r) == 0) { continue; } break;
                case AfxSig.lwl: r = ((delegate*<void*, uint, int, int>)f)(obj, wParam, lParam); break;
                case AfxSig.iCreate: r = ((delegate*<void*, tagCREATESTRUCTW*, int>)f)(obj, (tagCREATESTRUCTW*)lParam); break;
                case AfxSig.vuPoint: ((delegate*<void*, uint, CPoint, void>)f)(obj, wParam, MakePoint(lParam)); break;
                case AfxSig.vShow: ((delegate*<void*, int, uint, void>)f)(obj, (int)wParam, (uint)lParam); break;
                case AfxSig.bDC: r = ((delegate*<void*, CDC*, int>)f)(obj, dc); break;
                case AfxSig.hCtlColor: r = (int)((delegate*<void*, CDC*, CWnd*, uint, HBRUSH__*>)f)(obj, dc, WndFromHandle((HWND__*)lParam), rawMsg - 0x132u); break;
                case AfxSig.hCtlColorReflect: r = (int)((delegate*<void*, CDC*, uint, HBRUSH__*>)f)(obj, dc, rawMsg - 0x132u); break;
                case AfxSig.vDrawItem: ((delegate*<void*, tagDRAWITEMSTRUCT*, void>)f)(obj, (tagDRAWITEMSTRUCT*)lParam); r = 1; break;
                case AfxSig.vSize: ((delegate*<void*, uint, int, int, void>)f)(obj, wParam, (short)lParam, lParam >> 16); break;
                case AfxSig.iMouseActivate: r = ((delegate*<void*, CWnd*, uint, uint, int>)f)(obj, WndFromHandle((HWND__*)wParam), (uint)lParam & 0xFFFF, (uint)lParam >> 16); break;
                case AfxSig.vMinMax: ((delegate*<void*, tagMINMAXINFO*, void>)f)(obj, (tagMINMAXINFO*)lParam); break;
                case AfxSig.vWindowPos: ((delegate*<void*, tagWINDOWPOS*, void>)f)(obj, (tagWINDOWPOS*)lParam); break;
                case AfxSig.vSetting: ((delegate*<void*, uint, char*, void>)f)(obj, wParam, (char*)lParam); break;
                case AfxSig.bCommandEx: if (((delegate*<void*, int>)f)(obj) == 0) { return false; } break;
            }
            result = r;
            return true;
        }
    }
    return false;
}
/// <summary>CWnd::Default: the host's default handling of the message being handled.</summary>
internal static unsafe int WndDefault(CWnd* wnd) { var m = currentMessage.Peek(); return DefWindowProc(m[0], (uint)m[1], (uint)m[2], m[3]); }
/// <summary>One turn of the message loop: PreTranslateMessage from the target up through its parents, else dispatch. False on WM_QUIT.</summary>
internal static unsafe bool PumpMessage() {
    tagMSG msg;
    if (GetMessageW(&msg) == 0) { return false; }
    int front = FrontWindow();
    for (var w = Win(*(int*)&msg); w != null; w = Win(w.Parent)) {
        var t = Table((void*)w.Object);
        void* ptm = t != null && t->PreTranslateMessage != null ? t->PreTranslateMessage : w.Dialog ? (void*)(delegate*<CDialog*, tagMSG*, int>)&DialogPreTranslateMessage : null;
        if (ptm != null && ((delegate*<void*, tagMSG*, int>)ptm)((void*)w.Object, &msg) != 0) { return true; }
        if (w.Handle == front) { break; }
    }
    DispatchMessageW(&msg);
    return true;
}
internal static void RunMessageLoop() { while (PumpMessage()) { } }
#endregion
#region Mfc/Windows
/// <summary>CWnd::CreateEx: PreCreateWindow, the host window, WM_CREATE (-1 destroys it), then shown when asked.</summary>
internal static unsafe int CreateWnd(void* obj, string kind, string text, int style, int x, int y, int w, int h, int parent, int id) {
    int* cs = (int*)@new(48);
    cs[3] = parent; cs[4] = h; cs[5] = w; cs[6] = y; cs[7] = x; cs[8] = style;
    var t = Table(obj);
    if (t != null && t->PreCreateWindow != null && ((delegate*<void*, tagCREATESTRUCTW*, int>)t->PreCreateWindow)(obj, (tagCREATESTRUCTW*)cs) == 0) { delete(cs); return 0; }
    int hwnd = CreateHostWindow(kind, text, cs[8] & ~0x10000000, x, y, w, h, parent, id, (int)obj);
    *(int*)((nint)obj + 32) = hwnd;
    if (SendMessageW(hwnd, 1u, 0u, (int)cs) == -1) { DestroyWindow(hwnd); delete(cs); return 0; }
    if ((cs[8] & 0x10000000) != 0) { ShowWindow(hwnd, 5); }
    delete(cs);
    return hwnd;
}
/// <summary>
/// Creates a dialog from its class's template ("Title|ID[kind] …": x check box, t tab, e edit,
/// l list, s slider, g grid, c combo, o owner-drawn static, else a button), sends WM_INITDIALOG,
/// puts the focus on the first control when that returns nonzero, and shows it.
/// </summary>
internal static unsafe int CreateDlg(CDialog* dlg, int parent, int x, int y, int w, int h) {
    string[] template = new string(Table(dlg)->Template).Split('|');
    int hwnd = CreateHostWindow("dialog", template[0], parent != 0 ? 0x40000000 : 0, x, y, w, h, parent, 0, (int)dlg);
    Win(hwnd).Dialog = true;
    *(int*)((nint)dlg + 32) = hwnd;
    int cy = 0;
    foreach (string item in template.Length > 1 ? template[1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries) : new string[0]) {
        char kind = char.IsDigit(item[item.Length - 1]) ? 'b' : item[item.Length - 1];
        int style = 0x50000000 | (kind == 'x' ? 3 : kind == 'o' ? 13 : 0);
        string name = kind == 'x' ? "checkbox" : kind == 't' ? "tab" : kind == 'e' ? "edit" : kind == 'l' ? "list" : kind == 's' ? "slider" : kind == 'g' ? "grid" : kind == 'c' ? "combo" : kind == 'o' ? "static" : "button";
        CreateHostWindow(name, "", style, 8, 8 + 24 * cy, 120, 20, hwnd, int.Parse(item.TrimEnd('x', 't', 'e', 'l', 's', 'g', 'c', 'o')), 0);
        cy++;
    }
    if (SendMessageW(hwnd, 272u, 0u, 0) != 0 && Win(parent)?.Dialog != true) { SetFocus(Children(hwnd).FirstOrDefault()?.Handle ?? hwnd); }
    ShowWindow(hwnd, 5);
    return hwnd;
}
/// <summary>CDialog::DoModal: the dialog over the front window, its own loop until EndDialog, then destroyed. Returns the result.</summary>
internal static unsafe int DialogDoModal(CDialog* dlg) {
    int focus = focusWindow;
    int hwnd = CreateDlg(dlg, 0, 100, 100, 400, 300);
    modalWindows.Add(hwnd);
    *(int*)((nint)dlg + 92) = 1;
    while (*(int*)((nint)dlg + 92) != 0 && windows.ContainsKey(hwnd)) { if (!PumpMessage()) { PostMessageW(0, 18u, 0u, 0); *(int*)((nint)dlg + 88) = 2; break; } }
    modalWindows.Remove(hwnd);
    DestroyWindow(hwnd);
    SetFocus(focus);
    return *(int*)((nint)dlg + 88);
}
internal static unsafe void EndDialog(CDialog* dlg, int result) { *(int*)((nint)dlg + 88) = result; *(int*)((nint)dlg + 92) = 0; Host($"end #{*(int*)((nint)dlg + 32)} {result}"); }
/// <summary>UpdateData: DoDataExchange with a CDataExchange (+0 saving, +4 the dialog); FALSE when a DDV check failed.</summary>
internal static unsafe int UpdateData(CDialog* dlg, int save) {
    int* dx = stackalloc int[3];
    dx[0] = save; dx[1] = (int)dlg;
    var t = Table(dlg);
    try { if (t->DoDataExchange != null) { ((delegate*<void*, CDataExchange*, void>)t->DoDataExchange)(dlg, (CDataExchange*)dx); } } catch (CUserException) { return 0; }
    return 1;
}
internal static unsafe void DialogOnOK(CDialog* dlg) { if (UpdateData(dlg, 1) != 0) { EndDialog(dlg, 1); } }
internal static unsafe int DialogOnInitDialog(CDialog* dlg) { UpdateData(dlg, 0); return 1; }
/// <summary>CDialog::PreTranslateMessage: Enter sends IDOK, Esc IDCANCEL, and the key is used up.</summary>
internal static unsafe int DialogPreTranslateMessage(CDialog* dlg, tagMSG* msg) {
    int* m = (int*)msg;
    // MFC's CDialog::PreTranslateMessage hands the message to IsDialogMessage, which also moves
    // the focus with Tab and the arrow keys and sends the default button's ID. This stub handles
    // only Enter and Esc, and Enter always sends IDOK (1).
    if (m[1] != 256 || m[2] != 13 && m[2] != 27) { return 0; }
    SendMessageW(*(int*)((nint)dlg + 32), 273u, m[2] == 13 ? 1u : 2u, 0);
    return 1;
}
private static unsafe int Hwnd(void* wnd) { return wnd == null ? 0 : *(int*)((nint)wnd + 32); }
/// <summary>
/// The insert-after window is ignored here, unlike CWnd::SetWindowPos, which passes it on to set
/// the Z order.
/// </summary>
internal static unsafe int WndSetWindowPos(int pWnd, int pWndInsertAfter, int x, int y, int cx, int cy, uint flags) { return SetWindowPos(Hwnd((void*)pWnd), x, y, cx, cy, flags); }
internal static unsafe CWnd* WndGetDlgItem(CWnd* wnd, int id) { return WndFromHandle((HWND__*)GetDlgItem(Hwnd(wnd), id)); }
/// <summary>
/// bRepaint is ignored in this stub; CWnd::MoveWindow passes it on to control repainting.
/// </summary>
internal static unsafe void WndMoveWindow(CWnd* wnd, int x, int y, int cx, int cy, int bRepaint) { SetWindowPos(Hwnd(wnd), x, y, cx, cy, 4); }
internal static unsafe int WndShowWindow(CWnd* wnd, int nCmdShow) { return ShowWindow(Hwnd(wnd), nCmdShow); }
internal static unsafe int WndShowWindow(uint pWnd, int nCmdShow) { return ShowWindow(Hwnd((void*)pWnd), nCmdShow); }
internal static unsafe void WndOnDestroy(CWnd* wnd) { WndDefault(wnd); }
internal static unsafe void WndSetWindowText(CWnd* wnd, char* text) { SetWindowText(Hwnd(wnd), new string(text)); }
internal static unsafe void WndSetWindowText(CWnd* wnd, int text) { WndSetWindowText(wnd, (char*)text); }
/// <summary>
/// The type flags are ignored here, while MFC's MessageBox uses them to choose the buttons and
/// icon.
/// </summary>
internal static unsafe int WndMessageBox(CWnd* wnd, char* text, char* caption, uint type) { return MessageBox(Hwnd(wnd), new string(text), caption == null ? null : new string(caption)); }
internal static unsafe int WndEnableWindow(CWnd* wnd, int enable) { return EnableWindow(Hwnd(wnd), enable); }
internal static unsafe int WndGetDlgCtrlID(CWnd* wnd) { return Win(Hwnd(wnd))?.Id ?? 0; }
internal static unsafe HBRUSH__* WndOnCtlColor(CWnd* wnd, CDC* dc, CWnd* ctl, uint nCtlColor) { return (HBRUSH__*)WndDefault(wnd); }
internal static unsafe CWnd* WndSetFocus(CWnd* wnd) { return WndFromHandle((HWND__*)SetFocus(Hwnd(wnd))); }
/// <summary>FromHandle: the window's object; a window without one gets a plain CWnd that stays attached.</summary>
internal static unsafe CWnd* WndFromHandle(HWND__* hwnd) {
    var w = Win((int)hwnd);
    if (w == null) { return null; }
    // The CWnd made here is permanent, whereas MFC's FromHandle keeps such wrappers in a temporary
    // map that is emptied at idle time.
    if (w.Object == 0) { w.Object = (int)@new(84); *(int*)(w.Object + 32) = w.Handle; }
    return (CWnd*)w.Object;
}
internal static unsafe void DestroySliderCtrl(CSliderCtrl* slider) { if (Hwnd(slider) != 0) { DestroyWindow(Hwnd(slider)); } }
/// <summary>
/// bDelay is ignored and the frame's layout is not recalculated; MFC's CFrameWnd::ShowControlBar
/// recalculates it, or delays that when bDelay is set.
/// </summary>
internal static unsafe void FrameWndShowControlBar(CFrameWnd* frame, CControlBar* bar, int bShow, int bDelay) { ShowWindow(Hwnd(bar), bShow != 0 ? 5 : 0); }
/// <summary>
/// Only clears the int at +72; MFC's CDocument::OnNewDocument also calls DeleteContents and empties
/// the path name.
/// </summary>
internal static unsafe int DocumentOnNewDocument(CDocument* doc) { *(int*)((nint)doc + 72) = 0; return 1; }
/// <summary>
/// Returns success with cs untouched, whereas MFC's CView::PreCreateWindow fills in a window class
/// and adjusts the style.
/// </summary>
internal static unsafe int ViewPreCreateWindow(CView* view, tagCREATESTRUCTW* cs) { return 1; }
internal static unsafe void WndOnSettingChange(CWnd* wnd, uint flags, char* section) { WndDefault(wnd); }
internal static unsafe void ControlBarOnWindowPosChanged(CControlBar* bar, tagWINDOWPOS* pos) { WndDefault((CWnd*)bar); }
internal static unsafe int ControlBarOnCreate(CControlBar* bar, tagCREATESTRUCTW* cs) { return WndDefault((CWnd*)bar); }
#endregion
#region Mfc/DDX
/// <summary>Attaches the member to the dialog's control with that ID, once, then PreSubclassWindow.</summary>
internal static unsafe void DDX_Control(CDataExchange* pDX, int id, CWnd* member) {
    if (Hwnd(member) != 0) { return; }
    var control = Win(GetDlgItem(Hwnd((void*)*(int*)((nint)pDX + 4)), id));
    if (control == null) { throw new InvalidOperationException($"no control {id}"); }
    control.Object = (int)member; *(int*)((nint)member + 32) = control.Handle;
    var t = Table(member);
    if (t != null && t->PreSubclassWindow != null) { ((delegate*<void*, void>)t->PreSubclassWindow)(member); }
}
/// <summary>SubclassDlgItem: attaches the member to the parent's control with that ID.</summary>
internal static unsafe void SubclassDlgItem(CWnd* member, int id, CWnd* parent) { int* dx = stackalloc int[3]; dx[1] = (int)parent; DDX_Control((CDataExchange*)dx, id, member); }
internal static unsafe void DDX_Text(CDataExchange* pDX, int id, ATL.CStringT* value) {
    var control = Win(GetDlgItem(Hwnd((void*)*(int*)((nint)pDX + 4)), id));
    if (*(int*)pDX != 0) { SetString(value, control.Text); } else { SetWindowText(control.Handle, GetString(value)); }
}
internal static unsafe void DDV_MaxChars(CDataExchange* pDX, ATL.CStringT* value, int count) {
    // Only the save-time check is done; in MFC, DDV_MaxChars also limits the edit control to count
    // characters when loading.
    if (*(int*)pDX != 0 && GetString(value).Length > count) { MessageBox(0, $"Enter no more than {count} characters.", null); throw new CUserException(); }
}
#endregion
#region Mfc/CString and lists
internal static unsafe char* NewString(string s) { if (string.IsNullOrEmpty(s)) { return null; } var p = (char*)@new((uint)(s.Length + 1) * 2); for (int i = 0; i < s.Length; i++) { p[i] = s[i]; } return p; }
internal static unsafe string GetString(void* cstring) { return *(int*)cstring == 0 ? "" : new string((char*)*(int*)cstring); }
internal static unsafe void SetString(void* cstring, string s) { delete((void*)*(int*)cstring); *(int*)cstring = (int)NewString(s); }
private static int emptyString;
internal static unsafe void StringAssign(ATL.CStringT* s, char* text) { SetString(s, text == null ? "" : new string(text)); }
internal static unsafe void StringAssign(ATL.CStringT* s, ATL.CStringT* other) { SetString(s, GetString(other)); }
internal static unsafe bool StringIsEmpty(ATL.CSimpleStringT* s) { return *(int*)s == 0; }
internal static unsafe void DestroyString(ATL.CStringT* s) { SetString(s, null); }
internal static unsafe char* StringGetString(ATL.CSimpleStringT* s) { if (emptyString == 0) { emptyString = (int)@new(2); } return *(int*)s == 0 ? (char*)emptyString : (char*)*(int*)s; }
internal static unsafe char* SimpleStringGetString(ATL.CSimpleStringT* s) { return StringGetString(s); }
/// <summary>
/// Math.Sign reduces the result to -1, 0 or 1; MFC's Compare returns the comparison value as it
/// comes.
/// </summary>
internal static unsafe int StringCompare(ATL.CStringT* s, char* text) { return Math.Sign(string.CompareOrdinal(GetString(s), new string(text))); }
/// <summary>CPtrArray::RemoveAll: data at +4, size +8, allocated size +12.</summary>
internal static unsafe void PtrArrayRemoveAll(CPtrArray* array) { delete((void*)*(int*)((nint)array + 4)); *(int*)((nint)array + 4) = 0; *(int*)((nint)array + 8) = 0; *(int*)((nint)array + 12) = 0; }
/// <summary>CPtrList::FindIndex: head at +4, count at +12; a node's next at +0, its data at +8.</summary>
internal static unsafe __POSITION* PtrListFindIndex(CPtrList* list, int index) {
    if (index < 0 || index >= *(int*)((nint)list + 12)) { return null; }
    int node = *(int*)((nint)list + 4);
    while (index-- > 0) { node = *(int*)node; }
    return (__POSITION*)node;
}
internal static unsafe void PtrListAddTail(CPtrList* list, void* data) {
    int* node = (int*)@new(12); node[1] = *(int*)((nint)list + 8); node[2] = (int)data;
    if (node[1] != 0) { *(int*)node[1] = (int)node; } else { *(int*)((nint)list + 4) = (int)node; }
    *(int*)((nint)list + 8) = (int)node; *(int*)((nint)list + 12) += 1;
}
internal static unsafe int GdiObjectAttach(CGdiObject* obj, void* handle) { *(int*)((nint)obj + 4) = (int)handle; return handle != null ? 1 : 0; }
internal static unsafe void* DCSelectGdiObject(HDC__* hdc, HBITMAP__* bitmap) { return SelectObject(hdc, bitmap); }
#endregion
#region Mfc/CButtonST and CGridCtrl
private static int buttonSTTable;
/// <summary>CButtonST: +132 check-box flag from the check-box style, +420 check; a click toggles the check before the parent sees BN_CLICKED.</summary>
internal static unsafe int ButtonSTTable() { return ClassTable(ref buttonSTTable, null, (delegate*<void*, AFX_MSGMAP*>)&ButtonSTGetMessageMap, psw: (delegate*<void*, void>)&ButtonSTPreSubclassWindow); }
internal static unsafe AFX_MSGMAP* ButtonSTGetMessageMap(void* self) { return MessageMap(ref buttonSTMap, null, On(0xBC00 + 273, 0, 0, AfxSig.bCommandEx, (delegate*<void*, int>)&ButtonSTOnClicked)); }
internal static unsafe void ButtonSTPreSubclassWindow(void* self) { int style = Win(Hwnd(self)).Style & 15; *(int*)((nint)self + 132) = style == 2 || style == 3 ? 1 : 0; }
internal static unsafe int ButtonSTOnClicked(void* self) {
    if (*(int*)((nint)self + 132) != 0) { *(int*)((nint)self + 420) = *(int*)((nint)self + 420) == 0 ? 1 : 0; InvalidateRect(Hwnd(self), 0, 1); }
    return 0;
}
/// <summary>
/// Only reports the colour to the host; CGridCtrl itself stores it in the cell, and RedrawRow below
/// likewise only reports.
/// </summary>
internal static unsafe void GridCtrlSetItemBkColour(CGridCtrl* grid, int row, int col, uint colour) { Host($"cell #{Hwnd(grid)} {row},{col} colour {colour:X6}"); }
internal static unsafe int GridCtrlRedrawRow(CGridCtrl* grid, int row) { Host($"redraw #{Hwnd(grid)} row {row}"); return 1; }
#endregion
}
