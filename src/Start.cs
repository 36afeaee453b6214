/*
 * Builds the application window and runs it until the message loop ends. Main applies the language
 * from a 40-byte settings block, then creates the main frame and its document. Next come the view,
 * whose video-tile manager sits at view+96, and a docked control panel with two device panes. The
 * manager owns 16 child tile windows and lays them out as 4, 6, 9 or 16 cells. It records the
 * clicked tile as selected and fills each shown tile's border from the view's OnDraw. A background
 * thread polls the manager's running flag at +60 until Main clears it after the loop. The layout
 * in settings at +4 decides which layout button the panel checks at start.
 */
using System;

internal partial class Module1 {
#region P2PCamLiveForPC
/// <summary>
/// Set once by Main after the view window and its manager exist. Until then it holds null.
/// </summary>
internal static unsafe CP2PCamLiveForPCView* g_P2PCamLiveForPCView;
/// <summary>The system settings object: +0 language (SysSettingsSetLanguage), +4 layout (CtrlPanel1SaveLayout), +36 flags.</summary>
internal static unsafe CSysSettings* g_SysSettings;
/// <summary>
/// Filled by InitShellType from IsShellType, and read by IsNewShell and IsWinXPClassicStyle.
/// </summary>
internal static Win32Type g_ShellType;
/// <summary>
/// The application: the language of the system settings, the main frame with its document, view
/// and docked control panel, the message loop until WM_QUIT, then the windows go.
/// </summary>
internal static unsafe int Main() {
    // Only the layout at +4 is written here. The language passed on the next line is read from +0
    // as the allocation left it.
    g_SysSettings = (CSysSettings*)@new(40);
    *(int*)((nint)g_SysSettings + 4) = 4;
    // Runs before any window is created, so every frame, view and panel built below on this thread
    // comes after the language choice.
    SysSettingsSetLanguage(g_SysSettings, *(int*)g_SysSettings);
    // CreateObject reaches MainFrameCreateObject through the creator registered in
    // MainFrameGetThisClass.
    CMainFrame* frame = (CMainFrame*)CreateObject(MainFrameGetThisClass());
    // The width of 1024 is the 800-pixel view at x 0 plus the 224-pixel dock bar at x 800.
    mainWindow = CreateWnd(frame, "frame", "P2PCamLiveForPC", 0, 0, 0, 1024, 600, 0, 0);
    CP2PCamLiveForPCDoc* doc = (CP2PCamLiveForPCDoc*)@new(76);
    *(int*)doc = ClassTable(ref docTable, (delegate*<CRuntimeClass*>)&P2PCamLiveForPCDocGetRuntimeClass, null, newDoc: (delegate*<CP2PCamLiveForPCDoc*, int>)&P2PCamLiveForPCDocOnNewDocument);
    ((delegate*<void*, int>)Table(doc)->OnNewDocument)(doc);
    // The 224-byte size matches P2PCamLiveForPCViewGetThisClass. The view keeps its document
    // pointer at +84.
    CP2PCamLiveForPCView* view = (CP2PCamLiveForPCView*)@new(224);
    *(int*)view = ClassTable(ref viewTable, (delegate*<CRuntimeClass*>)&P2PCamLiveForPCViewGetRuntimeClass, (delegate*<CP2PCamLiveForPCView*, AFX_MSGMAP*>)&P2PCamLiveForPCViewGetMessageMap, pcw: (delegate*<CP2PCamLiveForPCView*, tagCREATESTRUCTW*, int>)&P2PCamLiveForPCViewPreCreateWindow, draw: (delegate*<CP2PCamLiveForPCView*, CDC*, void>)&P2PCamLiveForPCViewOnDraw);
    *(int*)((nint)view + 84) = (int)doc;
    // Style 0x50000000 is WS_CHILD | WS_VISIBLE. The ID 59648 (0xE900) is MFC's first-pane ID.
    CreateWnd(view, "view", "", 0x50000000, 0, 0, 800, 600, mainWindow, 59648);
    g_P2PCamLiveForPCView = view;
    // Must follow CreateWnd, because the manager reads the view's handle at +32 and makes the 16
    // tiles its children. The area of 800x600 matches the view's size.
    VideoWndMgrCreate((CVideoWndMgr*)((nint)view + 96), *(int*)((nint)view + 32), 800, 600);
    // The host window ID 59421 is one of the four dock-bar IDs that DockPageBarIsDocked accepts.
    CMyDockPageBar* bar = MyDockPageBarCreate(frame, CreateHostWindow("dockbar", "", 0x50000000, 800, 0, 224, 600, mainWindow, 59421, 0));
    CCtrlPanel1* panel = ConstructCtrlPanel1((CCtrlPanel1*)@new(17204));
    // The panel becomes a child of the bar's window (+32) and fills its 224x600 client area.
    CreateDlg((CDialog*)panel, *(int*)((nint)bar + 32), 0, 0, 224, 600);
    DockPageBarAddPage((CDockPageBar*)bar, (CWnd*)panel, "Control panel");
    // 5 is SW_SHOW.
    ShowWindow(mainWindow, 5);
    // Blocks until WM_QUIT.
    RunMessageLoop();
    *(int*)((nint)view + 96 + 60) = 0;
    DestroyWindow(mainWindow);
    return 0;
}
/// <summary>
/// One cache slot per table, map or runtime class, each passed by ref to ClassTable, MessageMap or
/// RuntimeClass.
/// </summary>
private static int docTable, viewTable, frameTable, frameMap, viewMap, mainFrameClass, docClass, viewClass;
internal static unsafe CRuntimeClass* MainFrameGetThisClass() { return RuntimeClass(ref mainFrameClass, "CMainFrame", 18112, FrameWndGetThisClass(), (delegate*<CObject*>)&MainFrameCreateObject); }
/// <summary>
/// No base class and no creator, so Main allocates the document directly instead of calling
/// CreateObject.
/// </summary>
internal static unsafe CRuntimeClass* P2PCamLiveForPCDocGetThisClass() { return RuntimeClass(ref docClass, "CP2PCamLiveForPCDoc", 76, null); }
internal static unsafe CRuntimeClass* P2PCamLiveForPCViewGetThisClass() { return RuntimeClass(ref viewClass, "CP2PCamLiveForPCView", 224, WndGetThisClass()); }
internal static unsafe CMainFrame* ConstructMainFrame(CMainFrame* self) { *(int*)self = ClassTable(ref frameTable, (delegate*<CRuntimeClass*>)&MainFrameGetRuntimeClass, (delegate*<CMainFrame*, AFX_MSGMAP*>)&MainFrameGetMessageMap); return self; }
/// <summary>The menu commands, each opening its dialog.</summary>
internal static unsafe AFX_MSGMAP* MainFrameGetThisMessageMap() { return MessageMap(ref frameMap, null, On(273, 0, 32801, AfxSig.vu, (delegate*<CMainFrame*, uint, void>)&MainFrameOnDialog, 32817), On(273, 0, 57664, AfxSig.vu, (delegate*<CMainFrame*, uint, void>)&MainFrameOnDialog)); }
/// <summary>
/// Message 20 is WM_ERASEBKGND and 513 is WM_LBUTTONDOWN.
/// </summary>
internal static unsafe AFX_MSGMAP* P2PCamLiveForPCViewGetThisMessageMap() { return MessageMap(ref viewMap, null, On(20, 0, 0, AfxSig.bDC, (delegate*<CP2PCamLiveForPCView*, CDC*, int>)&P2PCamLiveForPCViewOnEraseBkgnd), On(513, 0, 0, AfxSig.vuPoint, (delegate*<CP2PCamLiveForPCView*, uint, CPoint, void>)&P2PCamLiveForPCViewOnLButtonDown)); }
#endregion
#region 7display/CVideoWndMgr
/// <summary>
/// The manager at view+96: +0 its area (width, height at +8, +12), +16 and +24 the frame and
/// selected brushes, +40 the view's window, +48 mode, +52 selected tile, +56 full-screen tile,
/// +60 running, +64 the 16 tiles. A tile (CVideoWnd) keeps its cell at +84 and its video and
/// frame regions at +128 and +144.
/// </summary>
internal static unsafe void VideoWndMgrCreate(CVideoWndMgr* self, int hwndView, int width, int height) {
    // Every layout divides this rectangle, so the tiles follow the size passed in here.
    SetRect((CRect*)self, 0, 0, width, height);
    // COLORREF is 0x00BBGGRR, so this brush is grey and the next one (0x00FFFF) is yellow for the
    // selected tile.
    BrushCreateSolidBrush((CBrush*)((nint)self + 16), 0x808080);
    BrushCreateSolidBrush((CBrush*)((nint)self + 24), 0x00FFFF);
    *(int*)((nint)self + 40) = hwndView;
    *(short*)((nint)self + 56) = -1;
    // All 16 tiles are created up front and receive IDs 1000 to 1015.
    for (int i = 0; i < 16; i++) {
        CVideoWnd* tile = (CVideoWnd*)@new(152);
        // The region is created empty so VideoWndFitRect can later reshape it in place.
        RgnCreateRectRgn((CRgn*)((nint)tile + 128), 0, 0, 0, 0);
        RgnCreateRectRgn((CRgn*)((nint)tile + 144), 0, 0, 0, 0);
        // 0x40000000 is WS_CHILD without WS_VISIBLE, so a tile stays hidden until a layout shows
        // it.
        CreateWnd(tile, "video", "", 0x40000000, 0, 0, 0, 0, hwndView, 1000 + i);
        *(int*)((nint)self + 64 + 4 * i) = (int)tile;
    }
    // Must run after the tiles exist, since the layout places them. It also clears any full-screen
    // tile through SetFullScreen(-1).
    VideoWndMgrSetMode(self, CVideoWndMgr.ENUM_MODE.MODE_4);
    *(int*)((nint)self + 60) = 1;
    nint manager = (nint)self;
    // The running flag is set on the line before this thread starts, so the polling loop enters at
    // least once.
    new System.Threading.Thread(() => VideoWndMgrThreadProc((void*)manager)) { IsBackground = true }.Start();
}
/// <summary>
/// Changing the mode always re-lays out the tiles and drops any full-screen tile.
/// </summary>
internal static unsafe void VideoWndMgrSetMode(CVideoWndMgr* self, CVideoWndMgr.ENUM_MODE mode) { *(int*)((nint)self + 48) = (int)mode; VideoWndMgrSetFullScreen(self, -1); }
/// <summary>Places tile i on the cell: fitted by VideoWndFitRect, moved to the video area and shown.</summary>
internal static unsafe void VideoWndMgrPlace(CVideoWndMgr* self, int i, int l, int t, int r, int b) {
    CVideoWnd* tile = (CVideoWnd*)*(int*)((nint)self + 64 + 4 * i);
    // The unfitted cell is kept at +84 for hit-testing in VideoWndMgrSelectAt. The window itself
    // gets the 4:3-fitted rectangle.
    SetRect((CRect*)((nint)tile + 84), l, t, r, b);
    CRect rect; SetRect(&rect, l, t, r, b);
    VideoWndFitRect(tile, &rect);
    // The first two ints of the rectangle are left and top.
    WndMoveWindow((CWnd*)tile, *(int*)&rect, *((int*)&rect + 1), RectWidth(&rect), RectHeight(&rect), 1);
    WndShowWindow((CWnd*)tile, 5);
}
/// <summary>An n x n grid of equal cells for the first count tiles; the others are hidden and the view repainted.</summary>
internal static unsafe void VideoWndMgrGrid(CVideoWndMgr* self, int n, int count) {
    // Integer division can leave a strip unused. With 800x600 and n 3, cells are 266x200, so 2
    // pixels at the right stay empty.
    int w = RectWidth((CRect*)self) / n, h = RectHeight((CRect*)self) / n;
    for (int i = 0; i < 16; i++) {
        // Tile i goes to column i % n and row i / n. With n 2 and 800x600, tile 3 gets
        // (400,300)-(800,600).
        if (i < count) { VideoWndMgrPlace(self, i, i % n * w, i / n * h, (i % n + 1) * w, (i / n + 1) * h); }
        else { WndShowWindow((CWnd*)*(int*)((nint)self + 64 + 4 * i), 0); }
    }
    // The view repaints so VideoWndMgrDrawFrames draws the borders for the new layout.
    InvalidateRect(*(int*)((nint)self + 40), 0, 0);
}
internal static unsafe void VideoWndMgrLayout4(CVideoWndMgr* self) { VideoWndMgrGrid(self, 2, 4); }
/// <summary>Six tiles: the first over 2x2 cells of a 3x3 grid, the five others round its right and bottom.</summary>
internal static unsafe void VideoWndMgrLayout6(CVideoWndMgr* self) {
    // The grid shows tiles 0 to 5 and hides 6 to 15, and the lines below move those six. At
    // 800x600 (w 266, h 200), tile 0 gets (0,0)-(532,400). Tiles 1 and 2 stack at x 532-798, and
    // tiles 3 to 5 fill the bottom row at y 400-600.
    VideoWndMgrGrid(self, 3, 6);
    int w = RectWidth((CRect*)self) / 3, h = RectHeight((CRect*)self) / 3;
    VideoWndMgrPlace(self, 0, 0, 0, 2 * w, 2 * h);
    VideoWndMgrPlace(self, 1, 2 * w, 0, 3 * w, h);
    VideoWndMgrPlace(self, 2, 2 * w, h, 3 * w, 2 * h);
    for (int i = 3; i < 6; i++) { VideoWndMgrPlace(self, i, (i - 3) * w, 2 * h, (i - 2) * w, 3 * h); }
}
internal static unsafe void VideoWndMgrLayout9(CVideoWndMgr* self) { VideoWndMgrGrid(self, 3, 9); }
internal static unsafe void VideoWndMgrLayout16(CVideoWndMgr* self) { VideoWndMgrGrid(self, 4, 16); }
/// <summary>The shown tile whose cell holds the point becomes the selected one and the view repaints; -1 when none does.</summary>
internal static unsafe int VideoWndMgrSelectAt(CVideoWndMgr* self, CPoint point) {
    // The first two ints of the CPoint are x and y.
    int x = *(int*)&point, y = *((int*)&point + 1);
    for (int i = 0; i < 16; i++) {
        int tile = *(int*)((nint)self + 64 + 4 * i);
        int* cell = (int*)(tile + 84);
        // A hidden tile keeps its cell from an earlier layout, so visibility must be checked.
        // Right and bottom edges are exclusive, so a shared edge belongs to the tile right of it
        // or below it.
        if (Win(*(int*)(tile + 32))?.Visible == true && x >= cell[0] && x < cell[2] && y >= cell[1] && y < cell[3]) {
            *(int*)((nint)self + 52) = i;
            InvalidateRect(*(int*)((nint)self + 40), 0, 0);
            return i;
        }
    }
    // With -1 the view's click handler skips WndDefault.
    return -1;
}
internal static unsafe void VideoWndMgrDrawFrames(CVideoWndMgr* self, CDC* pDC) {
    for (int i = 0; i < 16; i++) {
        int tile = *(int*)((nint)self + 64 + 4 * i);
        // The CRgn at +144 holds its handle at +148, which is the border region VideoWndFitRect
        // builds. The selected tile's border uses the brush at +24.
        if (Win(*(int*)(tile + 32))?.Visible == true) { DCFillRgn(pDC, (CRgn*)(tile + 144), (CBrush*)((nint)self + (i == *(int*)((nint)self + 52) ? 24 : 16))); }
    }
}
/// <summary>The manager's thread runs while the manager does; it draws nothing, so the output stays the same from run to run.</summary>
internal static unsafe void VideoWndMgrRun(CVideoWndMgr* self) { while (*(int*)((nint)self + 60) != 0) { System.Threading.Thread.Sleep(40); } }
#endregion
#region 7display/CCtrlPanel1
private static int ctrlPanel1Table, ctrlPanel1Map, panelLocalTable, panelLocalMap, panelInternetTable, panelInternetMap;
internal static unsafe CCtrlPanel1* ConstructCtrlPanel1(CCtrlPanel1* self) {
    *(int*)self = ClassTable(ref ctrlPanel1Table, (delegate*<CRuntimeClass*>)&CtrlPanel1GetRuntimeClass, (delegate*<CCtrlPanel1*, AFX_MSGMAP*>)&CtrlPanel1GetMessageMap, (delegate*<CCtrlPanel1*, CDataExchange*, void>)&CtrlPanel1DoDataExchange, (delegate*<CCtrlPanel1*, int>)&CtrlPanel1OnInitDialog, (delegate*<CCtrlPanel1*, tagMSG*, int>)&CtrlPanel1PreTranslateMessage, template: "Control panel|118 120 182 160 196x 198x 199x 130x 32116t");
    // Eight button objects lie 2120 bytes apart from +120. Buttons 4 to 7 sit at 8600, 10720,
    // 12840 and 14960, and CtrlPanel1InitButtons uses them.
    for (int i = 0; i < 8; i++) { *(int*)((nint)self + 120 + 2120 * i) = ButtonSTTable(); }
    return self;
}
internal static unsafe AFX_MSGMAP* CtrlPanel1GetThisMessageMap() {
    // Command IDs 196, 198, 199 and 130 pick layouts 4, 6, 9 and 16. Notify code -551 is
    // TCN_SELCHANGE from tab control 32116, and 1124 is WM_USER + 100.
    return MessageMap(ref ctrlPanel1Map, &DialogGetThisMessageMap,
        On(273, 0, 196, AfxSig.v, (delegate*<CCtrlPanel1*, void>)&CtrlPanel1OnLayout4), On(273, 0, 198, AfxSig.v, (delegate*<CCtrlPanel1*, void>)&CtrlPanel1OnLayout6),
        On(273, 0, 199, AfxSig.v, (delegate*<CCtrlPanel1*, void>)&CtrlPanel1OnLayout9), On(273, 0, 130, AfxSig.v, (delegate*<CCtrlPanel1*, void>)&CtrlPanel1OnLayout16),
        On(78, unchecked((uint)-551), 32116, AfxSig.vNotify, (delegate*<CCtrlPanel1*, tagNMHDR*, int*, void>)&CtrlPanel1OnTabSelChange),
        On(1124, 0, 0, AfxSig.lwl, (delegate*<CCtrlPanel1*, uint, int, int>)&CtrlPanel1OnCustomMessage));
}
/// <summary>The layout button of the recorded layout starts checked.</summary>
internal static unsafe void CtrlPanel1InitButtons(CCtrlPanel1* self) {
    // A value other than 6, 9 or 16 falls back to the 4-tile button at 8600.
    int layout = *(int*)((nint)g_SysSettings + 4);
    *(int*)((nint)self + (layout == 6 ? 10720 : layout == 9 ? 12840 : layout == 16 ? 14960 : 8600) + 420) = 1;
}
/// <summary>Two tabs, local and internet devices, the first selected.</summary>
internal static unsafe void CtrlPanel1InitTabs(CCtrlPanel1* self) {
    // A 28-byte TCITEM. Mask 1 is TCIF_TEXT, and item[3] is the text pointer at offset 12.
    int* item = (int*)@new(28);
    item[0] = 1; item[3] = (int)NewString("Local devices");
    // 4926 is TCM_INSERTITEMW, sent to the tab control whose handle is at +17112. The control
    // copies the text, so the same item is reused for the second tab.
    SendMessageW(*(int*)((nint)self + 17112), 4926u, 0u, (int)item);
    item[3] = (int)NewString("Internet devices");
    SendMessageW(*(int*)((nint)self + 17112), 4926u, 1u, (int)item);
    // 4876 is TCM_SETCURSEL, selecting tab 0.
    SendMessageW(*(int*)((nint)self + 17112), 4876u, 0u, 0);
    delete(item);
}
/// <summary>The two panes, as child dialogs of the panel at 17192 and 17196; the local one shown.</summary>
internal static unsafe void CtrlPanel1InitPanes(CCtrlPanel1* self) {
    int hwnd = *(int*)((nint)self + 32);
    CPanelLocalDev* local = (CPanelLocalDev*)@new(368);
    *(int*)local = ClassTable(ref panelLocalTable, (delegate*<CRuntimeClass*>)&PanelLocalDevGetRuntimeClass, (delegate*<CPanelLocalDev*, AFX_MSGMAP*>)&PanelLocalDevGetMessageMap, (delegate*<CPanelLocalDev*, CDataExchange*, void>)&PanelLocalDevDoDataExchange, template: "Local devices|154g");
    *(int*)((nint)self + 17192) = (int)local;
    // Both panes start at y 240, below the tabs, and 240 + 360 fills the 600-pixel panel.
    CreateDlg((CDialog*)local, hwnd, 0, 240, 224, 360);
    CPanelInternetDev* internet = (CPanelInternetDev*)@new(200);
    *(int*)internet = ClassTable(ref panelInternetTable, (delegate*<CRuntimeClass*>)&PanelInternetDevGetRuntimeClass, (delegate*<CPanelInternetDev*, AFX_MSGMAP*>)&PanelInternetDevGetMessageMap, (delegate*<CPanelInternetDev*, CDataExchange*, void>)&PanelInternetDevDoDataExchange, (delegate*<CPanelInternetDev*, int>)&PanelInternetDevOnInitDialog, template: "Internet devices|154l");
    *(int*)((nint)self + 17196) = (int)internet;
    CreateDlg((CDialog*)internet, hwnd, 0, 240, 224, 360);
    // Kind 0 shows the local pane, which matches the tab selected in CtrlPanel1InitTabs.
    CtrlPanel1ShowKind(self, 0);
}
/// <summary>
/// The value written here is what CtrlPanel1InitButtons reads when the panel next initialises.
/// </summary>
internal static unsafe void CtrlPanel1SaveLayout(CCtrlPanel1* self, int nViews) { *(int*)((nint)g_SysSettings + 4) = nViews; }
/// <summary>The local pane's refresh: its grid gets the three columns (name, UID, status) and is redrawn.</summary>
internal static unsafe void PanelLocalDevRefresh(uint pane) {
    *(int*)((nint)pane + 364) = 3;
    // The column count of 3 set above is what PanelLocalDevSetRowStatus loops over when it colours
    // a row.
    InvalidateRect(*(int*)((nint)pane + 116 + 32), 0, 1);
}
internal static unsafe AFX_MSGMAP* PanelLocalDevGetThisMessageMap() {
    // Message 24 is WM_SHOWWINDOW. Code -2 is NM_CLICK from grid 154, and -530 is TTN_NEEDTEXTW
    // for any ID from 0 to 0xFFFF.
    return MessageMap(ref panelLocalMap, &DialogGetThisMessageMap, On(24, 0, 0, AfxSig.vShow, (delegate*<CPanelLocalDev*, int, uint, void>)&PanelLocalDevOnShowWindow),
        On(78, unchecked((uint)-2), 154, AfxSig.vNotify, (delegate*<CPanelLocalDev*, tagNMHDR*, int*, void>)&PanelLocalDevOnNotify),
        On(78, unchecked((uint)-530), 0, AfxSig.bNotifyEx, (delegate*<CPanelLocalDev*, uint, tagNMHDR*, int*, int>)&PanelLocalDevOnToolTipNeedText, 0xFFFF));
}
/// <summary>The internet pane's list: full-row select and grid lines.</summary>
internal static unsafe void PanelInternetDevInitListStyle(CPanelInternetDev* self) { ListCtrlSetExtendedStyle((CListCtrl*)((nint)self + 116), 0x21u); }
/// <summary>The internet pane's list columns: name and UID.</summary>
internal static unsafe void PanelInternetDevInitColumns(CPanelInternetDev* self) {
    // A 32-byte LVCOLUMN. Mask 6 is LVCF_WIDTH | LVCF_TEXT, cx is 100 and [3] is the text pointer.
    int* column = (int*)@new(32);
    column[0] = 6; column[2] = 100; column[3] = (int)NewString("Name");
    // 4193 is LVM_INSERTCOLUMNW, sent to the list's handle at 116+32.
    SendMessageW(*(int*)((nint)self + 116 + 32), 4193u, 0u, (int)column);
    column[3] = (int)NewString("UID");
    SendMessageW(*(int*)((nint)self + 116 + 32), 4193u, 1u, (int)column);
    delete(column);
}
/// <summary>
/// IDOK (1) and IDCANCEL (2) go to empty handlers, so Enter and Escape leave the embedded pane
/// open.
/// </summary>
internal static unsafe AFX_MSGMAP* PanelInternetDevGetThisMessageMap() { return MessageMap(ref panelInternetMap, &DialogGetThisMessageMap, On(273, 0, 1, AfxSig.v, (delegate*<CPanelInternetDev*, void>)&PanelInternetDevOnOK), On(273, 0, 2, AfxSig.v, (delegate*<CPanelInternetDev*, void>)&PanelInternetDevOnCancel)); }
#endregion
#region Shell type
/// <summary>The Windows version from the host's version number: low byte major, next byte minor, high bit set on the 9x line.</summary>
internal static Win32Type IsShellType() {
    uint version = GetVersion();
    // Windows XP reports major 5 and minor 1 with the high bit clear, giving WinXP. Windows 98
    // reports 4 and 10 with the high bit set, giving Win98.
    uint major = version & 0xFF, minor = version >> 8 & 0xFF;
    if ((version & 0x80000000u) != 0) { return major < 4 ? Win32Type.Win32s : minor < 10 ? Win32Type.Win95 : minor < 90 ? Win32Type.Win98 : Win32Type.WinME; }
    return major < 4 ? Win32Type.WinNT3 : major == 4 ? Win32Type.WinNT4 : major == 5 && minor == 0 ? Win32Type.Win2000 : major == 5 ? Win32Type.WinXP : Win32Type.WinVista;
}
/// <summary>Visual styles: the host draws none.</summary>
internal static int IsThemeActive() { return 0; }
#endregion
#region Globals
/// <summary>
/// Each 20-byte array is emptied at exit by the destroy function that its Init function registers
/// with _atexit_m.
/// </summary>
internal static readonly unsafe CSizingControlBarArray* g_arrSizingBars = (CSizingControlBarArray*)@new(20);
internal static readonly unsafe gr* g_arrGr = (gr*)@new(20);
internal static readonly unsafe gs* g_arrGs = (gs*)@new(20);
internal static unsafe void DestroySizingBars() { DestroySizingControlBarArray(g_arrSizingBars); }
internal static unsafe void DestroyArrGr() { DestroyGr(g_arrGr); }
internal static unsafe void DestroyArrGs() { DestroyGs(g_arrGs); }
#endregion
}
