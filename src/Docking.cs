internal partial class Module1 {
#region 7display/CMyDockPageBar
private static int pageBarTable, myDockPageBarMap, dockPageBarMap, sizingBarMap, pageBarClass, sizingMiniDockFrameClass, floatWndTable, floatWndMap, staticExTable, staticExMap, sliderTable, sliderMap;
internal static unsafe CRuntimeClass* MyDockPageBarGetThisClass() { return RuntimeClass(ref pageBarClass, "CMyDockPageBar", 404, WndGetThisClass()); }
internal static unsafe CRuntimeClass* SizingMiniDockFrameWndGetThisClass() { return RuntimeClass(ref sizingMiniDockFrameClass, "CSizingMiniDockFrameWnd", 232, MiniDockFrameWndGetThisClass()); }
/// <summary>
/// The page bar, docked on the frame's dock bar: +140 the frame, +152 its style (32: the child
/// fills it), +252 the page list, +308 the current page (none yet), +400 its float window.
/// Shown through a window move, which caches the dock bar's ID.
/// </summary>
internal static unsafe CMyDockPageBar* MyDockPageBarCreate(CMainFrame* frame, int hwndDockBar) {
    CMyDockPageBar* bar = (CMyDockPageBar*)@new(404);
    *(int*)bar = ClassTable(ref pageBarTable, (delegate*<CRuntimeClass*>)&MyDockPageBarGetRuntimeClass, (delegate*<CMyDockPageBar*, AFX_MSGMAP*>)&MyDockPageBarGetMessageMap);
    *(int*)((nint)bar + 140) = (int)frame;
    *(int*)((nint)bar + 152) = 32;
    *(int*)((nint)bar + 308) = -1;
    CreateWnd(bar, "pagebar", "", 0x40000000, 0, 0, 224, 600, hwndDockBar, 59648 + 8);
    SetWindowPos(*(int*)((nint)bar + 32), 0, 0, 224, 600, 0x43u);
    return bar;
}
/// <summary>Adds a page (CPageItem: +0 its window, +4 its title), makes the bar its parent and selects it.</summary>
internal static unsafe void DockPageBarAddPage(CDockPageBar* self, CWnd* page, string title) {
    CPageItem* item = (CPageItem*)@new(8);
    *(int*)item = (int)page;
    SetString((void*)((nint)item + 4), title);
    PtrListAddTail((CPtrList*)((nint)self + 252), item);
    DockPageBarSetActivePage(self, *(int*)((nint)self + 264) - 1);
}
internal static unsafe AFX_MSGMAP* MyDockPageBarGetThisMessageMap() { return MessageMap(ref myDockPageBarMap, &DockPageBarGetThisMessageMap, On(1, 0, 0, AfxSig.iCreate, (delegate*<CMyDockPageBar*, tagCREATESTRUCTW*, int>)&MyDockPageBarOnCreate)); }
#endregion
#region 7display/CDockPageBar
internal static unsafe AFX_MSGMAP* DockPageBarGetThisMessageMap() { return MessageMap(ref dockPageBarMap, &SizingControlBarGetThisMessageMap, On(162, 0, 0, AfxSig.vuPoint, (delegate*<CDockPageBar*, uint, CPoint, void>)&DockPageBarOnNcLButtonUp)); }
internal static unsafe int DockPageBarOnCreate(CDockPageBar* self, tagCREATESTRUCTW* lpCreateStruct) { return SizingControlBarOnCreate((CSizingControlBar*)self, lpCreateStruct) == -1 ? -1 : 0; }
/// <summary>
/// Auto-hide: the current page moves to the bar's float window (made once, owner bar at +192),
/// the bar is hidden through its frame and the float window slides in.
/// </summary>
internal static unsafe void DockPageBarAutoHide(CDockPageBar* self) {
    CAHFloatWnd* floatWnd = (CAHFloatWnd*)*(int*)((nint)self + 400);
    if (floatWnd == null) {
        floatWnd = (CAHFloatWnd*)@new(216);
        *(int*)floatWnd = ClassTable(ref floatWndTable, null, (delegate*<CAHFloatWnd*, AFX_MSGMAP*>)&AHFloatWndGetMessageMap);
        *(int*)((nint)floatWnd + 192) = (int)self;
        int* rect = stackalloc int[4];
        GetWindowRect((HWND__*)*(int*)((nint)self + 32), (tagRECT*)rect);
        CreateWnd(floatWnd, "float", "", 0, rect[0], rect[1], rect[2] - rect[0], rect[3] - rect[1], mainWindow, 0);
        *(int*)((nint)self + 400) = (int)floatWnd;
    }
    SetParent(DockPageBarPage(self), *(int*)((nint)floatWnd + 32));
    FrameWndShowControlBar((CFrameWnd*)*(int*)((nint)self + 140), (CControlBar*)self, 0, 0);
    WndShowWindow((CWnd*)floatWnd, 5);
    AHFloatWndAnimateWindow(floatWnd, 2, 300);
}
/// <summary>The window of the current page (the first when none is selected).</summary>
internal static unsafe int DockPageBarPage(CDockPageBar* self) {
    __POSITION* position = PtrListFindIndex((CPtrList*)((nint)self + 252), System.Math.Max(0, *(int*)((nint)self + 308)));
    return position == null ? 0 : *(int*)(*(int*)*(int*)((nint)position + 8) + 32);
}
#endregion
#region 7display/CAHFloatWnd
internal static unsafe AFX_MSGMAP* AHFloatWndGetThisMessageMap() {
    return MessageMap(ref floatWndMap, null, On(5, 0, 0, AfxSig.vSize, (delegate*<CAHFloatWnd*, uint, int, int, void>)&AHFloatWndOnSize),
        On(33, 0, 0, AfxSig.iMouseActivate, (delegate*<CAHFloatWnd*, CWnd*, uint, uint, int>)&AHFloatWndOnMouseActivate), On(162, 0, 0, AfxSig.vuPoint, (delegate*<CAHFloatWnd*, uint, CPoint, void>)&AHFloatWndOnNcLButtonUp),
        On(160, 0, 0, AfxSig.vuPoint, (delegate*<CAHFloatWnd*, uint, CPoint, void>)&AHFloatWndOnNcMouseMove), On(24, 0, 0, AfxSig.vShow, (delegate*<CAHFloatWnd*, int, uint, void>)&AHFloatWndOnShowWindow),
        On(36, 0, 0, AfxSig.vMinMax, (delegate*<CAHFloatWnd*, tagMINMAXINFO*, void>)&AHFloatWndOnGetMinMaxInfo), On(275, 0, 0, AfxSig.vu, (delegate*<CAHFloatWnd*, uint, void>)&AHFloatWndOnTimer));
}
/// <summary>
/// The animation timer (+188) steps +176 up to show or down to hide, the width growing with it;
/// at the end the timer stops, the animation flag (+184) clears, and a hidden one is hidden. Timer
/// 100 starts hiding a shown window that is not active (+212).
/// </summary>
internal static unsafe void AHFloatWndOnTimer(CAHFloatWnd* self, uint nIDEvent) {
    int hwnd = *(int*)((nint)self + 32);
    if (nIDEvent == 100u) {
        if (*(int*)((nint)self + 212) == 0 && *(int*)((nint)self + 184) == 0) { AHFloatWndAnimateWindow(self, 1, 300); }
        return;
    }
    if (nIDEvent != *(uint*)((nint)self + 188)) { WndDefault((CWnd*)self); return; }
    bool hiding = nIDEvent == 1u;
    int step = *(int*)((nint)self + 176), count = *(int*)((nint)self + 180);
    SetWindowPos(hwnd, 0, 0, Win(*(int*)(*(int*)((nint)self + 192) + 32)).W * (step + 1) / count, Win(hwnd).H, 6u);
    step += hiding ? -1 : 1;
    *(int*)((nint)self + 176) = step;
    if (step < 0 || step >= count) {
        KillTimer(hwnd, nIDEvent);
        *(int*)((nint)self + 188) = 0;
        *(int*)((nint)self + 184) = 0;
        if (hiding) { WndShowWindow((CWnd*)self, 0); }
    }
}
/// <summary>Button 22 of the float window: the page goes back to its owner bar, which the frame shows again.</summary>
internal static unsafe void AHFloatWndRestoreBar(int bar) {
    CAHFloatWnd* floatWnd = (CAHFloatWnd*)*(int*)(bar + 400);
    KillTimer(*(int*)((nint)floatWnd + 32), 100u);
    WndShowWindow((CWnd*)floatWnd, 0);
    SetParent(DockPageBarPage((CDockPageBar*)bar), *(int*)(bar + 32));
    FrameWndShowControlBar((CFrameWnd*)*(int*)(bar + 140), (CControlBar*)bar, 1, 0);
}
#endregion
#region 7display/CSizingControlBar
internal static unsafe AFX_MSGMAP* SizingControlBarGetThisMessageMap() {
    return MessageMap(ref sizingBarMap, null, On(1, 0, 0, AfxSig.iCreate, (delegate*<CSizingControlBar*, tagCREATESTRUCTW*, int>)&SizingControlBarOnCreate),
        On(12, 0, 0, AfxSig.lwl, (delegate*<CSizingControlBar*, uint, int, int>)&SizingControlBarOnSetText), On(71, 0, 0, AfxSig.vWindowPos, (delegate*<CSizingControlBar*, tagWINDOWPOS*, void>)&SizingControlBarOnWindowPosChanged),
        On(26, 0, 0, AfxSig.vSetting, (delegate*<CSizingControlBar*, uint, char*, void>)&SizingControlBarOnSettingChange), On(5, 0, 0, AfxSig.vSize, (delegate*<CSizingControlBar*, uint, int, int, void>)&SizingControlBarOnSize));
}
#endregion
#region 7display/CStaticEx
/// <summary>The video object (184 bytes): +8 its display window, a CStaticEx; +108 its rectangle.</summary>
internal static unsafe CVideo* ConstructVideo(CVideo* self) {
    CStaticEx* display = (CStaticEx*)@new(84);
    *(int*)display = ClassTable(ref staticExTable, null, (delegate*<CStaticEx*, AFX_MSGMAP*>)&StaticExGetMessageMap);
    *(int*)((nint)self + 8) = (int)display;
    return self;
}
/// <summary>Creates the display window (owner-drawn) in the parent, then places it with VideoMoveWindow; 0 when creation fails.</summary>
internal static unsafe int VideoCreate(CVideo* self, int x, int y, int w, int h, CWnd* parent) {
    if (CreateWnd((void*)*(int*)((nint)self + 8), "static", "", 0x4000000D, 0, 0, 0, 0, *(int*)((nint)parent + 32), 1109) == 0) { return 0; }
    VideoMoveWindow(self, x, y, w, h);
    return 1;
}
internal static unsafe AFX_MSGMAP* StaticExGetThisMessageMap() {
    return MessageMap(ref staticExMap, null, On(0xBC00 + 0x19, 0, 0, AfxSig.hCtlColorReflect, (delegate*<CStaticEx*, CDC*, uint, HBRUSH__*>)&StaticExCtlColor),
        On(0xBC00 + 43, 0, 0, AfxSig.vDrawItem, (delegate*<CStaticEx*, tagDRAWITEMSTRUCT*, void>)&StaticExDrawItem), On(275, 0, 0, AfxSig.vu, (delegate*<CStaticEx*, uint, void>)&StaticExOnTimer),
        On(1, 0, 0, AfxSig.iCreate, (delegate*<CStaticEx*, tagCREATESTRUCTW*, int>)&StaticExOnCreate));
}
#endregion
#region NiceSliderCtrl
internal static unsafe int NiceSliderCtrlTable() { return ClassTable(ref sliderTable, (delegate*<CRuntimeClass*>)&NiceSliderCtrlGetRuntimeClass, (delegate*<CNiceSliderCtrl*, AFX_MSGMAP*>)&NiceSliderCtrlGetMessageMap); }
internal static unsafe AFX_MSGMAP* NiceSliderCtrlGetThisMessageMap() { return MessageMap(ref sliderMap, null); }
#endregion
}
