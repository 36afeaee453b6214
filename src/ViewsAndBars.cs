/*
 * Implements the members of an MFC-based camera viewer as static functions over raw object
 * pointers: a video playback dialog, a view that draws and hit-tests a grid of video windows,
 * device list panels, custom static and slider controls, docking page bars, sizing control bars
 * and an auto-hide floating window, plus thin wrappers over GDI calls. Object fields are reached
 * by fixed byte offsets, and pointers and handles are stored as 32-bit ints. Wrapped GDI objects
 * keep their handle at offset 4 and windows keep their HWND at offset 32, which is why those
 * offsets recur. The global g_ShellType is filled by InitShellType and read by IsNewShell and
 * IsWinXPClassicStyle.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;

using _P2PCamLiveForPC;
using ATL;
using Microsoft.VisualC;

internal partial class Module1
{
    /// <summary>
    /// Creates the 184-byte video object and stores it at 540. If ConstructVideo throws, the finally block
    /// frees the raw memory through the unwind deleter. The player object at 544 is created only
    /// once; later calls keep the existing one.
    /// </summary>
    internal unsafe static void DlgVideoPlayCreateVideo(CDlgVideoPlay* self)
    {
        // The raw block is allocated before construction so the finally block still holds its
        // address if ConstructVideo throws.
        CVideo* memory = (CVideo*)@new(184);
        bool constructed = default(bool);
        CVideo* video;
        try
        {
            if (memory != null)
            {
                video = ConstructVideo(memory);
                constructed = true;
            }
            else
            {
                video = null;
                constructed = true;
            }
        }
        finally
        {
            // constructed stays false only when ConstructVideo throws; the exception keeps
            // propagating after the memory is released.
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&ScalarDelete, memory);
            }
        }
        *(int*)((nint)self + 540) = (int)video;
        VideoCreate(video, 300, 10, 300, 300, (CWnd*)self);
        if (*(int*)((nint)self + 544) == 0)
        {
            *(int*)((nint)self + 544) = (int)apiCreateObj(99u, 0, 0, 0);
        }
    }

    /// <summary>
    /// Playback is stopped only when the flag at 552 is set. The three counters are cleared first,
    /// and DlgVideoPlaySetPos receives the cleared value at 1096. Control 1105 then gets 0, and 1106 and 1107 get
    /// 1.
    /// </summary>
    internal unsafe static void DlgVideoPlayOnStop(CDlgVideoPlay* self)
    {
        // When the flag at 552 is clear, nothing is reset, and DlgVideoPlaySetPos below gets
        // whatever position 1096 still holds.
        if (*(int*)((nint)self + 552) != 0)
        {
            *(int*)((nint)self + 1092) = 0;
            *(int*)((nint)self + 1100) = 0;
            *(int*)((nint)self + 1096) = 0;
            uint player = *(uint*)((nint)self + 544);
            if (player != 0)
            {
                // The player handle at 544 is read as unsigned for the video stop and again as
                // signed for the audio stop; both calls get the same stored value.
                apiStopPlayback(player);
                apiStopAudioPlayback(*(int*)((nint)self + 544));
            }
        }
        DlgVideoPlaySetPos(self, *(int*)((nint)self + 1096));
        CWnd* firstControl = WndGetDlgItem((CWnd*)self, 1105);
        if (firstControl != null)
        {
            WndEnableWindow(firstControl, 0);
        }
        CWnd* secondControl = WndGetDlgItem((CWnd*)self, 1106);
        if (secondControl != null)
        {
            WndEnableWindow(secondControl, 1);
        }
        CWnd* thirdControl = WndGetDlgItem((CWnd*)self, 1107);
        if (thirdControl != null)
        {
            WndEnableWindow(thirdControl, 1);
        }
    }

    /// <summary>
    /// Always stops playback when a player exists. Control 1105 gets 1, 1106 gets 0 and 1107 gets
    /// 1, which swaps the first two compared with DlgVideoPlayOnStop.
    /// </summary>
    internal unsafe static void DlgVideoPlayOnPlay(CDlgVideoPlay* self)
    {
        uint player = *(uint*)((nint)self + 544);
        if (player != 0)
        {
            apiStopPlayback(player);
            apiStopAudioPlayback(*(int*)((nint)self + 544));
        }
        CWnd* firstControl = WndGetDlgItem((CWnd*)self, 1105);
        if (firstControl != null)
        {
            WndEnableWindow(firstControl, 1);
        }
        CWnd* secondControl = WndGetDlgItem((CWnd*)self, 1106);
        if (secondControl != null)
        {
            WndEnableWindow(secondControl, 0);
        }
        CWnd* thirdControl = WndGetDlgItem((CWnd*)self, 1107);
        if (thirdControl != null)
        {
            WndEnableWindow(thirdControl, 1);
        }
    }

    internal unsafe static void VideoMoveWindow(CVideo* self, int nX, int nY, int nW, int nH)
    {
        // The stored rectangle holds edges, not sizes: nX 10, nY 20, nW 300, nH 200 gives 10, 20,
        // 310, 220.
        int right = nX + nW;
        int bottom = nY + nH;
        // The rectangle at 108 is recorded even when the window does not exist yet, so the last
        // requested placement is kept either way.
        SetRect((CRect*)((nint)self + 108), nX, nY, right, bottom);
        CWnd* window;
        int windowAddress = *(int*)((nint)self + 8);
        window = (CWnd*)windowAddress;
        // The move happens only when the CWnd pointer at 8 is set and its HWND at 32 is non-zero,
        // because SetWindowPos needs a live handle.
        if (window != null && *(int*)((nint)window + 32) != 0)
        {
            // Flags 68 combine SWP_NOZORDER (4) and SWP_SHOWWINDOW (64): the Z order is kept and
            // the window is shown as it moves.
            WndSetWindowPos(windowAddress, 0, nX, nY, nW, nH, 68);
        }
    }

    internal unsafe static CRuntimeClass* NiceSliderCtrlGetRuntimeClass()
    {
        // No class of its own is returned, so IsKindOf checks against this control match the plain
        // slider class.
        return SliderCtrlGetThisClass();
    }

    internal unsafe static AFX_MSGMAP* NiceSliderCtrlGetMessageMap(CNiceSliderCtrl* self)
    {
        return NiceSliderCtrlGetThisMessageMap();
    }

    internal unsafe static void NiceSliderCtrlNotifyParent(CNiceSliderCtrl* self, int nTBCode)
    {
        int hwnd = *(int*)((nint)self + 32);
        CWnd* parent = WndFromHandle(GetParent((HWND__*)hwnd));
        if (parent != null)
        {
            int sliderHwnd = *(int*)((nint)self + 32);
            // wParam packs the thumb position from TBM_GETPOS (message 1024) into the high word
            // and nTBCode into the low word: position 37 with code 5 gives 37 << 16 | 5 = 2424837.
            uint value = (uint)(SendMessageW((HWND__*)sliderHwnd, 1024u, 0u, 0) << 16 | nTBCode);
            // The notification is posted as WM_HSCROLL (276) with the slider's HWND as lParam, the
            // form a trackbar uses to report scrolling, so the parent handles it later from its
            // queue.
            PostMessageW((HWND__*)(*(int*)((nint)parent + 32)), 276u, value, (HWND__*)sliderHwnd);
        }
    }

    internal unsafe static int BrushCreateSolidBrush(CBrush* self, uint crColor)
    {
        // The new brush handle is bound to this CBrush by GdiObjectAttach, whose result is
        // returned unchanged.
        return GdiObjectAttach((CGdiObject*)self, (void*)CreateSolidBrush(crColor));
    }

    internal static void bum()
    {
    }

    internal unsafe static CPoint* RectTopLeft(CRect* self)
    {
        // CRect begins with left then top, so the rectangle's own address is its top-left corner
        // as a CPoint; writes through it change the rectangle.
        return (CPoint*)self;
    }

    /// <summary>
    /// Same allocation pattern as DlgVideoPlayCreateVideo: 18112 bytes constructed by ConstructMainFrame, with the raw memory freed if
    /// construction throws. Returns null if the allocation returned null.
    /// </summary>
    internal unsafe static CObject* MainFrameCreateObject()
    {
        CMainFrame* memory = (CMainFrame*)@new(18112);
        bool constructed = default(bool);
        CMainFrame* frame;
        try
        {
            if (memory != null)
            {
                frame = ConstructMainFrame(memory);
                constructed = true;
            }
            else
            {
                frame = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&ScalarDelete, memory);
            }
        }
        return (CObject*)frame;
    }

    internal unsafe static CRuntimeClass* MainFrameGetRuntimeClass()
    {
        return MainFrameGetThisClass();
    }

    internal unsafe static AFX_MSGMAP* MainFrameGetMessageMap(CMainFrame* self)
    {
        return MainFrameGetThisMessageMap();
    }

    internal unsafe static void AboutDlgDoDataExchange(CAboutDlg* self, CDataExchange* pDX)
    {
    }

    internal unsafe static CRuntimeClass* P2PCamLiveForPCDocGetRuntimeClass()
    {
        return P2PCamLiveForPCDocGetThisClass();
    }

    internal unsafe static int P2PCamLiveForPCDocOnNewDocument(CP2PCamLiveForPCDoc* self)
    {
        int result;
        // Any non-zero base result becomes exactly 1 and zero stays 0.
        if (DocumentOnNewDocument((CDocument*)self) != 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    internal unsafe static void P2PCamLiveForPCDocSerialize(CP2PCamLiveForPCDoc* self, CArchive* ar)
    {
    }

    /// <summary>
    /// This and DocumentIsModified share the int at offset 72; the value is stored as passed, so 2
    /// is read back as 2, not normalized to 1.
    /// </summary>
    internal unsafe static void DocumentSetModifiedFlag(CDocument* self, int bModified)
    {
        *(int*)((nint)self + 72) = bModified;
    }

    internal unsafe static int DocumentIsModified(CDocument* self)
    {
        return *(int*)((nint)self + 72);
    }

    internal unsafe static CRuntimeClass* P2PCamLiveForPCViewGetRuntimeClass()
    {
        return P2PCamLiveForPCViewGetThisClass();
    }

    internal unsafe static AFX_MSGMAP* P2PCamLiveForPCViewGetMessageMap(CP2PCamLiveForPCView* self)
    {
        return P2PCamLiveForPCViewGetThisMessageMap();
    }

    internal unsafe static int P2PCamLiveForPCViewPreCreateWindow(CP2PCamLiveForPCView* self, tagCREATESTRUCTW* cs)
    {
        *(int*)((nint)cs + 32) = *(int*)((nint)cs + 32) | 100663296;
        // 0x06000000 has just been ORed into the style at offset 32 of CREATESTRUCTW, adding
        // WS_CLIPCHILDREN and WS_CLIPSIBLINGS, so painting the view does not cover child or
        // sibling windows; the base view then applies its own defaults.
        return ViewPreCreateWindow((CView*)self, cs);
    }

    /// <summary>
    /// Returning 1 tells Windows the background is already erased; P2PCamLiveForPCViewOnDraw paints the whole view, and
    /// skipping the erase avoids flicker.
    /// </summary>
    internal unsafe static int P2PCamLiveForPCViewOnEraseBkgnd(CP2PCamLiveForPCView* self, CDC* pDC)
    {
        return 1;
    }

    internal unsafe static void P2PCamLiveForPCViewOnDraw(CP2PCamLiveForPCView* self, CDC* pDC)
    {
        // The video window manager is embedded in the view at offset 96, not pointed to, so its
        // address is the view address plus 96.
        VideoWndMgrDrawFrames((CVideoWndMgr*)((nint)self + 96), pDC);
    }

    /// <summary>
    /// WndDefault runs only when the click hits a video window (index 0 or higher).
    /// </summary>
    internal unsafe static void P2PCamLiveForPCViewOnLButtonDown(CP2PCamLiveForPCView* self, uint nFlags, CPoint point)
    {
        if (VideoWndMgrSelectAt((CVideoWndMgr*)((nint)self + 96), point) >= 0)
        {
            WndDefault((CWnd*)self);
        }
    }

    internal unsafe static CRuntimeClass* PanelInternetDevGetRuntimeClass()
    {
        // Returning the plain dialog class makes IsKindOf checks treat this panel as a generic
        // dialog.
        return DialogGetThisClass();
    }

    internal unsafe static void PanelInternetDevDoDataExchange(CPanelInternetDev* self, CDataExchange* pDX)
    {
        // Dialog control 154 is subclassed into the control object embedded at offset 116, so that
        // object receives the control's messages.
        DDX_Control(pDX, 154, (CWnd*)((nint)self + 116));
    }

    internal unsafe static AFX_MSGMAP* PanelInternetDevGetMessageMap(CPanelInternetDev* self)
    {
        return PanelInternetDevGetThisMessageMap();
    }

    internal unsafe static int PanelInternetDevOnInitDialog(CPanelInternetDev* self)
    {
        // The base call must come first: it runs the data exchange that attaches control 154 to
        // the object at 116, and the style and column setup below work through that object.
        DialogOnInitDialog((CDialog*)self);
        PanelInternetDevInitListStyle(self);
        PanelInternetDevInitColumns(self);
        // Returning 1 lets Windows give focus to the first tab-stop control.
        return 1;
    }

    /// <summary>
    /// The empty body replaces the base dialog's OK handling, so Enter does not end this panel.
    /// </summary>
    internal unsafe static void PanelInternetDevOnOK(CPanelInternetDev* self)
    {
    }

    /// <summary>
    /// Likewise, Esc and close requests do not end the panel.
    /// </summary>
    internal unsafe static void PanelInternetDevOnCancel(CPanelInternetDev* self)
    {
    }

    internal unsafe static HINSTANCE__* DllIsolationWrapperBaseGetModuleHandle(CDllIsolationWrapperBase* self)
    {
        // The handle is cached at offset 4, so the lookup runs only while the cache is zero; if
        // both lookup and load fail the cache stays zero and the next call tries again.
        if (*(int*)((nint)self + 4) == 0)
        {
            CDllIsolationWrapperBase* dllName = (CDllIsolationWrapperBase*)((nint)self + 12);
            // A module already loaded in the process is reused first; its name is the string held
            // at offset 12.
            HINSTANCE__* module = GetModuleHandleW(SimpleStringGetString((ATL.CSimpleStringT*)dllName));
            *(int*)((nint)self + 4) = (int)module;
            if (module == null)
            {
                // LoadLibraryW is tried with the same name only when the module is not already
                // loaded.
                HINSTANCE__* loadedModule = LoadLibraryW(SimpleStringGetString((ATL.CSimpleStringT*)dllName));
                *(int*)((nint)self + 4) = (int)loadedModule;
                int loaded;
                // The byte at 8 becomes 1 only when this wrapper itself loaded the module and 0
                // when loading failed; it is untouched when GetModuleHandleW found the module.
                if ((nint)loadedModule == 0)
                {
                    loaded = 0;
                }
                else
                {
                    loaded = 1;
                }
                *(sbyte*)((nint)self + 8) = (sbyte)loaded;
            }
        }
        return (HINSTANCE__*)(*(int*)((nint)self + 4));
    }

    internal unsafe static void DestroyAfxExceptionLink(AFX_EXCEPTION_LINK* self)
    {
        // Destroying the link hands cleanup of the current MFC TRY block to AfxTryCleanup.
        AfxTryCleanup();
    }

    internal unsafe static CRuntimeClass* PanelLocalDevGetRuntimeClass()
    {
        return DialogGetThisClass();
    }

    internal unsafe static void PanelLocalDevDoDataExchange(CPanelLocalDev* self, CDataExchange* pDX)
    {
        // Same binding as the internet panel: control 154 goes to the object at offset 116, which
        // PanelLocalDevSetRowStatus later drives as a grid.
        DDX_Control(pDX, 154, (CWnd*)((nint)self + 116));
    }

    internal unsafe static AFX_MSGMAP* PanelLocalDevGetMessageMap(CPanelLocalDev* self)
    {
        return PanelLocalDevGetThisMessageMap();
    }

    internal unsafe static void PanelLocalDevOnShowWindow(CPanelLocalDev* self, int bShow, uint nStatus)
    {
        WndDefault((CWnd*)self);
    }

    internal unsafe static void PanelLocalDevOnNotify(CPanelLocalDev* self, tagNMHDR* pNotifyStruct, int* pResult)
    {
    }

    internal unsafe static int PanelLocalDevOnToolTipNeedText(CPanelLocalDev* self, uint nID, tagNMHDR* pNMHDR, int* pResult)
    {
        // idFrom sits at offset 4 of the header; a zero id has no control to describe, so 0 is
        // returned and default handling continues.
        uint controlId = *(uint*)((nint)pNMHDR + 4);
        if (0 != controlId)
        {
            *(int*)((nint)pNMHDR + 12) = (int)(ushort)controlId;
            *(int*)((nint)pNMHDR + 176) = *(int*)((nint)AfxGetModuleState() + 12);
            // Before returning 1, lpszText at offset 12 gets the low word of the id, so the
            // tooltip text is loaded as the string resource with that id, and hinst at offset 176
            // gets a handle from the module state so the resource is found in this module.
            return 1;
        }
        return 0;
    }

    internal unsafe static void PanelLocalDevSetRowStatus(CPanelLocalDev* self, uint nRow, uint nStatus)
    {
        // COLORREF values are 0x00BBGGRR; 16777215 (0xFFFFFF) is white, the color for any status
        // other than 1, 2 or 3.
        uint color = 16777215;
        switch (nStatus)
        {
            case 1u:
                // 0x00FFFF sets red and green to full, giving yellow.
                color = 65535;
                break;
            case 2u:
                // 0x00FF00 is pure green.
                color = 65280;
                break;
            case 3u:
                // 0xC3C3C3 is a light gray.
                color = 12829635;
                break;
        }
        int column;
        // Every column up to the count at 364 gets the same color, so the whole row changes; with
        // zero columns nothing is recolored, but the row is still redrawn.
        int columnCount = *(int*)((nint)self + 364);
        column = 0;
        if (column < columnCount)
        {
            CPanelLocalDev* grid = (CPanelLocalDev*)((nint)self + 116);
            do
            {
                GridCtrlSetItemBkColour((CGridCtrl*)grid, (int)nRow, column, color);
                column++;
            }
            while (column < columnCount);
        }
        // The row is redrawn once after all its cells are set, not once per cell.
        GridCtrlRedrawRow((CGridCtrl*)((nint)self + 116), (int)nRow);
    }

    internal unsafe static AFX_MSGMAP* StaticExGetMessageMap(CStaticEx* self)
    {
        return StaticExGetThisMessageMap();
    }

    internal unsafe static HBRUSH__* StaticExCtlColor(CStaticEx* self, CDC* pDC, uint nCtlColor)
    {
        // Returning null supplies no brush of this control's own.
        return (HBRUSH__*)0;
    }

    internal unsafe static void StaticExDrawItem(CStaticEx* self, tagDRAWITEMSTRUCT* e)
    {
    }

    internal unsafe static void StaticExOnTimer(CStaticEx* self, uint nIDEvent)
    {
        // Only timer 5566, the one StaticExOnCreate starts, causes a repaint; every timer message
        // still reaches the default handler below.
        if (5566u == nIDEvent)
        {
            // The whole client area is invalidated without erasing, and UpdateWindow paints it at
            // once instead of waiting for the queue.
            InvalidateRect((HWND__*)(*(int*)((nint)self + 32)), (tagRECT*)null, 0);
            UpdateWindow((HWND__*)(*(int*)((nint)self + 32)));
        }
        WndDefault((CWnd*)self);
    }

    internal unsafe static int StaticExOnCreate(CStaticEx* self, tagCREATESTRUCTW* lpCreateStruct)
    {
        // A -1 from default creation is passed back so creation fails before any timer is started.
        if (WndDefault((CWnd*)self) == -1)
        {
            return -1;
        }
        // A 41 ms interval gives about 24 repaints per second through StaticExOnTimer.
        SetTimer((HWND__*)(*(int*)((nint)self + 32)), 5566u, 41u, (TIMERPROC)null);
        return 0;
    }

    internal unsafe static void DCFillRect(CDC* self, tagRECT* lpRect, CBrush* pBrush)
    {
        // MFC GDI objects keep their handle at offset 4; a null object becomes a null handle,
        // which goes straight to the GDI call. The wrappers below follow the same rule.
        void* brushHandle;
        if (pBrush == null)
        {
            brushHandle = null;
        }
        else
        {
            brushHandle = (void*)(*(int*)((nint)pBrush + 4));
        }
        FillRect((HDC__*)(*(int*)((nint)self + 4)), lpRect, (HBRUSH__*)brushHandle);
    }

    internal unsafe static void InitSizingBars()
    {
        // Registers DestroySizingBars to run at process exit.
        _atexit_m(&DestroySizingBars);
    }

    internal unsafe static void InitArrGr()
    {
        // Registers DestroyArrGr to run at process exit.
        _atexit_m(&DestroyArrGr);
    }

    internal static void OnDownloadCompleted(object sender, AsyncCompletedEventArgs e)
    {
        // The cast throws InvalidCastException when UserState is neither null nor a string; the
        // error is only read.
        string userState = (string)e.UserState;
        Exception error = e.Error;
    }

    internal unsafe static void SysSettingsSetLanguage(CSysSettings* self, int nLangID)
    {
        // Each index sets the thread UI language and the thread locale to the same LCID: 0 gives
        // 1033 (English, United States), 1 gives 1028 (Chinese, Taiwan), 2 gives 2052 (Chinese,
        // PRC), 3 gives 1041 (Japanese). Any other index falls back to 1033, and only the calling
        // thread changes.
        switch (nLangID)
        {
            case 0:
                SetThreadUILanguage(1033);
                SetThreadLocale(1033u);
                break;
            case 1:
                SetThreadUILanguage(1028);
                SetThreadLocale(1028u);
                break;
            case 2:
                SetThreadUILanguage(2052);
                SetThreadLocale(2052u);
                break;
            case 3:
                SetThreadUILanguage(1041);
                SetThreadLocale(1041u);
                break;
            default:
                SetThreadUILanguage(1033);
                SetThreadLocale(1033u);
                break;
        }
    }

    internal unsafe static int PenCreatePen(CPen* self, int nPenStyle, int nWidth, uint crColor)
    {
        // Like BrushCreateSolidBrush, the new pen handle is attached to this CPen and the attach
        // result returned.
        return GdiObjectAttach((CGdiObject*)self, (void*)CreatePen(nPenStyle, nWidth, crColor));
    }

    internal unsafe static void VideoWndFitRect(CVideoWnd* self, CRect* in_outRect)
    {
        // Before the rectangle changes, the region at 148 is set to the whole incoming rectangle;
        // the final combine turns it into the frame area.
        SetRectRgn((HRGN__*)(*(int*)((nint)self + 148)), *(int*)in_outRect, *(int*)((nint)in_outRect + 4), *(int*)((nint)in_outRect + 8), *(int*)((nint)in_outRect + 12));
        *(int*)in_outRect = *(int*)in_outRect + 2;
        // Two pixels are trimmed from the left and right; top and bottom stay as given.
        int left = *(int*)in_outRect;
        *(int*)((nint)in_outRect + 8) = *(int*)((nint)in_outRect + 8) + -2;
        int right = *(int*)((nint)in_outRect + 8);
        int width = right - left;
        int bottom = *(int*)((nint)in_outRect + 12);
        int top = *(int*)((nint)in_outRect + 4);
        int height = bottom - top;
        // Comparing width*120 with height*160 tests for an area wider than 4:3 without dividing.
        // After trimming, 640 wide by 300 high gives 76800 > 48000, so the width is reduced.
        if (width * 120 > height * 160)
        {
            // For that example the margin is (640 - 300*160/120) / 2 = (640 - 400) / 2 = 120 on
            // each side, leaving a centered 400x300 picture.
            int margin = (width - height * 160 / 120) / 2;
            if (margin < 0)
            {
                margin = 0;
            }
            *(int*)in_outRect = left + margin;
            *(int*)((nint)in_outRect + 8) = right - margin;
        }
        else
        {
            // Areas that are not wider keep their width and trim top and bottom: 400 by 400 gives
            // (400 - 400*120/160) / 2 = (400 - 300) / 2 = 50 off each edge.
            int margin = (height - width * 120 / 160) / 2;
            if (margin < 0)
            {
                margin = 0;
            }
            *(int*)((nint)in_outRect + 4) = top + margin;
            *(int*)((nint)in_outRect + 12) = bottom - margin;
        }
        // The region at 132 now holds the fitted picture rectangle, which also goes back to the
        // caller through in_outRect.
        SetRectRgn((HRGN__*)(*(int*)((nint)self + 132)), *(int*)in_outRect, *(int*)((nint)in_outRect + 4), *(int*)((nint)in_outRect + 8), *(int*)((nint)in_outRect + 12));
        CRgn* videoRegion = (CRgn*)((nint)self + 128);
        CRgn* frameRegion = (CRgn*)((nint)self + 144);
        void* videoRegionHandle;
        void* frameRegionHandle;
        if (videoRegion == null)
        {
            videoRegionHandle = null;
        }
        else
        {
            videoRegionHandle = (void*)(*(int*)((nint)videoRegion + 4));
        }
        if (frameRegion == null)
        {
            frameRegionHandle = null;
        }
        else
        {
            frameRegionHandle = (void*)(*(int*)((nint)frameRegion + 4));
        }
        // The CRgn objects at 128 and 144 hold their handles at 132 and 148, so this XOR (mode 3)
        // turns the full region at 148 into the full area minus the picture: the border band
        // around the video.
        CombineRgn((HRGN__*)(*(int*)((nint)self + 148)), (HRGN__*)frameRegionHandle, (HRGN__*)videoRegionHandle, 3);
    }

    internal unsafe static int DCFillRgn(CDC* self, CRgn* pRgn, CBrush* pBrush)
    {
        void* regionHandle;
        void* brushHandle;
        if (pBrush == null)
        {
            brushHandle = null;
        }
        else
        {
            brushHandle = (void*)(*(int*)((nint)pBrush + 4));
        }
        if (pRgn == null)
        {
            regionHandle = null;
        }
        else
        {
            regionHandle = (void*)(*(int*)((nint)pRgn + 4));
        }
        return FillRgn((HDC__*)(*(int*)((nint)self + 4)), (HRGN__*)regionHandle, (HBRUSH__*)brushHandle);
    }

    internal unsafe static int RgnCombineRgn(CRgn* self, CRgn* pRgn1, CRgn* pRgn2, int nCombineMode)
    {
        void* firstHandle;
        void* secondHandle;
        if (pRgn2 == null)
        {
            secondHandle = null;
        }
        else
        {
            secondHandle = (void*)(*(int*)((nint)pRgn2 + 4));
        }
        if (pRgn1 == null)
        {
            firstHandle = null;
        }
        else
        {
            firstHandle = (void*)(*(int*)((nint)pRgn1 + 4));
        }
        return CombineRgn((HRGN__*)(*(int*)((nint)self + 4)), (HRGN__*)firstHandle, (HRGN__*)secondHandle, nCombineMode);
    }

    internal unsafe static void RgnSetRectRgn(CRgn* self, tagRECT* lpRect)
    {
        SetRectRgn((HRGN__*)(*(int*)((nint)self + 4)), *(int*)lpRect, *(int*)((nint)lpRect + 4), *(int*)((nint)lpRect + 8), *(int*)((nint)lpRect + 12));
    }

    internal unsafe static void RgnSetRectRgn(CRgn* self, int x1, int y1, int x2, int y2)
    {
        SetRectRgn((HRGN__*)(*(int*)((nint)self + 4)), x1, y1, x2, y2);
    }

    internal unsafe static CPoint* ConstructPoint(CPoint* self, int initX, int initY)
    {
        *(int*)self = initX;
        *(int*)((nint)self + 4) = initY;
        return self;
    }

    internal unsafe static int RgnCreateRectRgn(CRgn* self, int x1, int y1, int x2, int y2)
    {
        return GdiObjectAttach((CGdiObject*)self, (void*)CreateRectRgn(x1, y1, x2, y2));
    }

    internal unsafe static void RectCopyRect(CRect* self, tagRECT* lpSrcRect)
    {
        CopyRect((tagRECT*)self, lpSrcRect);
    }

    /// <summary>
    /// Thread entry: runs VideoWndMgrRun on the manager passed as the parameter and always exits with 0.
    /// </summary>
    internal unsafe static uint VideoWndMgrThreadProc(void* lpPara)
    {
        VideoWndMgrRun((CVideoWndMgr*)lpPara);
        return 0;
    }

    internal unsafe static void VideoWndMgrSetFullScreen(CVideoWndMgr* self, short nWndNoFullScrn)
    {
        *(short*)((nint)self + 56) = nWndNoFullScrn;
        // The index is stored at 56 first; only -1 rebuilds the grid with the layout for the mode
        // at 48, any other index is just recorded, and modes beyond the four listed leave the
        // layout as is.
        if (nWndNoFullScrn == -1)
        {
            switch ((CVideoWndMgr.ENUM_MODE)(*(int*)((nint)self + 48)))
            {
                case CVideoWndMgr.ENUM_MODE.MODE_4:
                    VideoWndMgrLayout4(self);
                    break;
                case CVideoWndMgr.ENUM_MODE.MODE_6:
                    VideoWndMgrLayout6(self);
                    break;
                case CVideoWndMgr.ENUM_MODE.MODE_9:
                    VideoWndMgrLayout9(self);
                    break;
                case CVideoWndMgr.ENUM_MODE.MODE_16:
                    VideoWndMgrLayout16(self);
                    break;
            }
        }
    }

    internal unsafe static void delete(void* first, void* second)
    {
    }

    internal unsafe static AFX_MSGMAP* AHFloatWndGetMessageMap(CAHFloatWnd* self)
    {
        return AHFloatWndGetThisMessageMap();
    }

    internal unsafe static void AHFloatWndGetBorderWidth(CAHFloatWnd* self, uint dwStyle, CAHFloatWnd.BORDER_WIDTH* borderWidth)
    {
        // Only bits 0xFF00 of the style choose the widths. 16640 is 0x4100, 5120 is 0x1400, 10240
        // is 0x2800 and 33280 is 0x8200; each fills the four ints of BORDER_WIDTH, and any other
        // pattern zeroes all four.
        uint side = dwStyle & 65280;
        if (side <= 16640)
        {
            switch (side)
            {
                // For 0x4100 the first value is the system frame width from GetSystemMetrics(32),
                // followed by 1, 2 and 0.
                case 16640u:
                    *(int*)borderWidth = GetSystemMetrics(32);
                    *(int*)((nint)borderWidth + 4) = 1;
                    *(int*)((nint)borderWidth + 8) = 2;
                    *(int*)((nint)borderWidth + 12) = 0;
                    return;
                // For 0x1400 the frame width goes into the second value instead, with 0 first.
                case 5120u:
                    *(int*)borderWidth = 0;
                    *(int*)((nint)borderWidth + 4) = GetSystemMetrics(32);
                    *(int*)((nint)borderWidth + 8) = 2;
                    *(int*)((nint)borderWidth + 12) = 0;
                    return;
            }
            // 10240 lies between 5120 and 16640, so it is reached after the switch inside the same
            // range check; it gives 0, 1, 2, 3 with no system metric.
            if (side == 10240)
            {
                *(int*)borderWidth = 0;
                *(int*)((nint)borderWidth + 4) = 1;
                *(int*)((nint)borderWidth + 8) = 2;
                *(int*)((nint)borderWidth + 12) = 3;
                return;
            }
        }
        else if (side == 33280)
        {
            *(int*)borderWidth = 0;
            *(int*)((nint)borderWidth + 4) = 1;
            *(int*)((nint)borderWidth + 8) = 2;
            *(int*)((nint)borderWidth + 12) = 2;
            return;
        }
        *(int*)((nint)borderWidth + 12) = 0;
        *(int*)((nint)borderWidth + 8) = 0;
        *(int*)((nint)borderWidth + 4) = 0;
        *(int*)borderWidth = 0;
    }

    /// <summary>
    /// The flag at 184 is set for the animation; AHFloatWndOnGetMinMaxInfo reads it to let the
    /// window shrink to 5 by 5 pixels.
    /// </summary>
    internal unsafe static void AHFloatWndAnimateWindow(CAHFloatWnd* self, uint dwFlag, uint dwTime)
    {
        *(int*)((nint)self + 184) = 1;
        // One step per 50 ms, at least one: dwTime 300 gives 6 steps, while dwTime 30 gives 0 and
        // is raised to 1.
        uint steps = dwTime / 50;
        uint stepCount;
        if (1u > steps)
        {
            stepCount = 1;
        }
        else
        {
            stepCount = steps;
        }
        *(int*)((nint)self + 180) = (int)stepCount;
        int* hwndField;
        // With flag 1 the counter at 176 starts at the last step (5 of 6 in that example), the
        // window rectangle is saved into the object at 196 at its offset 40 when that object
        // exists, and timer 100 stops. Any other flag starts timer 100 at 400 ms and counts from
        // 0.
        if (1 == dwFlag)
        {
            *(int*)((nint)self + 176) = (int)stepCount - 1;
            uint rectOwner = *(uint*)((nint)self + 196);
            if (rectOwner != 0)
            {
                GetWindowRect((HWND__*)(*(int*)((nint)self + 32)), (tagRECT*)(rectOwner + 40u));
            }
            hwndField = (int*)((nint)self + 32);
            KillTimer((HWND__*)(*hwndField), 100u);
        }
        else
        {
            hwndField = (int*)((nint)self + 32);
            SetTimer((HWND__*)(*hwndField), 100u, 400u, (TIMERPROC)null);
            *(int*)((nint)self + 176) = 0;
        }
        // The previous animation timer, whose id is kept at 188, is stopped so the old and new
        // animation timers do not both run; the new flag then doubles as the 50 ms timer id.
        uint previousTimer = *(uint*)((nint)self + 188);
        if (previousTimer != 0)
        {
            KillTimer((HWND__*)(*hwndField), previousTimer);
        }
        *(int*)((nint)self + 188) = (int)dwFlag;
        SetTimer((HWND__*)(*hwndField), dwFlag, 50u, (TIMERPROC)null);
    }

    internal unsafe static void AHFloatWndOnSize(CAHFloatWnd* self, uint nType, int cx, int cy)
    {
        WndDefault((CWnd*)self);
        // GetWindow with 5 (GW_CHILD) gives the first child, which is stretched to fill the new
        // client size.
        CWnd* child = WndFromHandle(GetWindow((HWND__*)(*(int*)((nint)self + 32)), 5));
        if (child != null)
        {
            WndMoveWindow(child, 0, 0, cx, cy, 1);
        }
        // WM_NCPAINT (133) redraws the non-client area at the new size.
        SendMessageW((HWND__*)(*(int*)((nint)self + 32)), 133u, 0u, 0);
    }

    /// <summary>
    /// The active flag at 212 is set before WM_NCPAINT so the repaint sees it; focus is then taken
    /// and the default mouse-activate result returned.
    /// </summary>
    internal unsafe static int AHFloatWndOnMouseActivate(CAHFloatWnd* self, CWnd* pDesktopWnd, uint nHitTest, uint message)
    {
        *(int*)((nint)self + 212) = 1;
        SendMessageW((HWND__*)(*(int*)((nint)self + 32)), 133u, 0u, 0);
        WndSetFocus((CWnd*)self);
        return WndDefault((CWnd*)self);
    }

    internal unsafe static void AHFloatWndOnNcLButtonUp(CAHFloatWnd* self, uint nHitTest, CPoint point)
    {
        WndDefault((CWnd*)self);
        // Hit code 23 hides the window unless the flag at 100 is set, and clears the hover flag at
        // 92 so the button does not appear hovered when shown again.
        if (nHitTest == 23)
        {
            if (*(int*)((nint)self + 100) == 0)
            {
                WndShowWindow((CWnd*)self, 0);
                *(int*)((nint)self + 92) = 0;
            }
        }
        else if (nHitTest == 22)
        {
            *(int*)((nint)self + 116) = 0;
            // Hit code 22 clears the hover flag at 116 and passes the value at 192 to
            // AHFloatWndRestoreBar.
            AHFloatWndRestoreBar(*(int*)((nint)self + 192));
        }
    }

    internal unsafe static void AHFloatWndOnNcMouseMove(CAHFloatWnd* self, uint nHitTest, CPoint point)
    {
        int needsRedraw = 0;
        // The active flag at 212 is forced to 1, so moving over the non-client area of an inactive
        // window always leads to a repaint.
        int wasActive = *(int*)((nint)self + 212);
        *(int*)((nint)self + 212) = 1;
        if (1 != wasActive)
        {
            needsRedraw = 1;
        }
        bool overFirstButton = nHitTest == 23;
        int previousFirstHover = *(int*)((nint)self + 92);
        int firstHoverValue;
        if (!overFirstButton)
        {
            firstHoverValue = 0;
        }
        else
        {
            firstHoverValue = 1;
        }
        int firstHover = firstHoverValue;
        *(int*)((nint)self + 92) = firstHover;
        int firstPressed = *(int*)((nint)self + 96);
        *(int*)((nint)self + 96) = 0;
        // A button needs redrawing when its hover state changed or it had been pressed, since its
        // pressed flag is cleared here. Moving from hit code 23 onto 22 sets 92 to 0 and 116 to 1,
        // so both change.
        int firstChanged = (((firstHover ^ previousFirstHover) == 0 && firstPressed == 0) ? 0 : 1);
        needsRedraw = needsRedraw | firstChanged;
        bool overSecondButton = nHitTest == 22;
        int previousSecondHover = *(int*)((nint)self + 116);
        int secondHoverValue;
        if (!overSecondButton)
        {
            secondHoverValue = 0;
        }
        else
        {
            secondHoverValue = 1;
        }
        int secondHover = secondHoverValue;
        *(int*)((nint)self + 116) = secondHover;
        int secondPressed = *(int*)((nint)self + 120);
        *(int*)((nint)self + 120) = 0;
        int secondChanged = (((secondHover ^ previousSecondHover) == 0 && secondPressed == 0) ? 0 : 1);
        // Changes are collected first so at most one WM_NCPAINT (133) is sent per mouse move.
        if ((secondChanged | needsRedraw) != 0)
        {
            SendMessageW((HWND__*)(*(int*)((nint)self + 32)), 133u, 0u, 0);
        }
        WndDefault((CWnd*)self);
    }

    internal unsafe static void AHFloatWndOnShowWindow(CAHFloatWnd* self, int bShow, uint nStatus)
    {
        // When another window holds focus, the active flag at 212 is cleared so this window is
        // treated as inactive.
        if ((nint)WndFromHandle(GetFocus()) != (nint)self)
        {
            *(int*)((nint)self + 212) = 0;
        }
        WndDefault((CWnd*)self);
    }

    internal unsafe static void AHFloatWndOnGetMinMaxInfo(CAHFloatWnd* self, tagMINMAXINFO* lpMMI)
    {
        WndDefault((CWnd*)self);
        // While the flag at 184 is set, ptMinTrackSize at offset 24 of MINMAXINFO is lowered to 5
        // by 5 after the defaults are filled in.
        if (*(int*)((nint)self + 184) != 0)
        {
            *(int*)((nint)lpMMI + 24) = 5;
            *(int*)((nint)lpMMI + 28) = 5;
        }
    }

    internal unsafe static void DestroyPageItem(CPageItem* self)
    {
        // The page title string lives at offset 4 of the item, where DockPageBarSetActivePage
        // copies it from.
        DestroyString((ATL.CStringT*)((nint)self + 4));
    }

    internal unsafe static int DCBitBlt(CDC* self, int x, int y, int nWidth, int nHeight, CDC* pSrcDC, int xSrc, int ySrc, uint dwRop)
    {
        void* sourceHandle;
        if (pSrcDC == null)
        {
            sourceHandle = null;
        }
        else
        {
            sourceHandle = (void*)(*(int*)((nint)pSrcDC + 4));
        }
        return BitBlt((HDC__*)(*(int*)((nint)self + 4)), x, y, nWidth, nHeight, (HDC__*)sourceHandle, xSrc, ySrc, dwRop);
    }

    internal unsafe static void** PtrListGetNext(CPtrList* self, __POSITION** rPosition)
    {
        // The position value is the node pointer itself; a null position throws instead of being
        // dereferenced.
        CPtrList.CNode* node = (CPtrList.CNode*)(*(int*)rPosition);
        if (node == null)
        {
            AfxThrowInvalidArgException();
        }
        *(int*)rPosition = *(int*)node;
        // The node's first field is the next node, which becomes the new position; the data slot
        // at offset 8 is returned by address so the caller can read or replace the stored pointer.
        return (void**)((nint)node + 8);
    }

    internal unsafe static void WndDefaultNcMouseHandler(CWnd* self, uint nHitTest, CPoint point)
    {
        WndDefault(self);
    }

    internal unsafe static void* GdiObjectGetSafeHandle(CGdiObject* self)
    {
        void* result;
        // A null object yields a null handle; otherwise the handle at offset 4 is returned.
        if (self == null)
        {
            result = null;
        }
        else
        {
            result = (void*)(*(int*)((nint)self + 4));
        }
        return result;
    }

    internal unsafe static AFX_MSGMAP* DockPageBarGetMessageMap(CDockPageBar* self)
    {
        return DockPageBarGetThisMessageMap();
    }

    internal unsafe static void cfy(CDockPageBar* self)
    {
    }

    /// <summary>
    /// Hit code 23 hides the bar through the frame unless the flag at 396 is set. Hit code 22 calls
    /// DockPageBarAutoHide. IsWindow is checked because either action may leave the handle invalid before the
    /// non-client repaint.
    /// </summary>
    internal unsafe static void DockPageBarOnNcLButtonUp(CDockPageBar* self, uint nHitTest, CPoint point)
    {
        if (nHitTest == 23)
        {
            if (*(int*)((nint)self + 396) == 0)
            {
                FrameWndShowControlBar((CFrameWnd*)(*(int*)((nint)self + 140)), (CControlBar*)self, 0, 0);
            }
        }
        else if (nHitTest == 22)
        {
            DockPageBarAutoHide(self);
        }
        // The default handler runs after the hide or auto-hide action.
        WndDefault((CWnd*)self);
        if (IsWindow((HWND__*)(*(int*)((nint)self + 32))) != 0)
        {
            SendMessageW((HWND__*)(*(int*)((nint)self + 32)), 133u, 0u, 0);
        }
    }

    internal unsafe static int DockPageBarIsDocked(CDockPageBar* self)
    {
        // 59419 to 59422 are the MFC dock bar ids AFX_IDW_DOCKBAR_TOP, LEFT, RIGHT and BOTTOM; any
        // other id at 240 counts as not docked.
        uint dockBarId = *(uint*)((nint)self + 240);
        switch (dockBarId)
        {
            case 59419u:
            case 59420u:
            case 59421u:
            case 59422u:
                return 1;
            default:
                return 0;
        }
    }

    internal unsafe static void DockPageBarSetActivePage(CDockPageBar* self, int nIndex)
    {
        // Choosing the page already active does nothing, and an index not found in the page list
        // at 252 leaves the active page unchanged.
        if (nIndex != *(int*)((nint)self + 308))
        {
            __POSITION* position = PtrListFindIndex((CPtrList*)((nint)self + 252), nIndex);
            if (position != null)
            {
                // The item pointer comes from the node's data slot at offset 8, the same slot
                // PtrListGetNext returns.
                CPageItem* item = (CPageItem*)(*(int*)((nint)position + 8));
                if (item != null)
                {
                    *(int*)((nint)self + 308) = nIndex;
                    CDockPageBar* title = (CDockPageBar*)((nint)self + 332);
                    // The caption at 332 takes the page title and the window text follows it; the
                    // non-client area is repainted for the new caption and the client area
                    // invalidated with erase for the new page.
                    StringAssign((ATL.CStringT*)title, (ATL.CStringT*)((nint)item + 4));
                    WndSetWindowText((CWnd*)self, StringGetString((ATL.CSimpleStringT*)title));
                    SendMessageW((HWND__*)(*(int*)((nint)self + 32)), 133u, 0u, 0);
                    InvalidateRect((HWND__*)(*(int*)((nint)self + 32)), (tagRECT*)null, 1);
                }
            }
        }
    }

    internal unsafe static CBitmap* DCSelectObject(CDC* self, CBitmap* pBitmap)
    {
        void* bitmapHandle;
        if (pBitmap == null)
        {
            bitmapHandle = null;
        }
        else
        {
            bitmapHandle = (void*)(*(int*)((nint)pBitmap + 4));
        }
        return (CBitmap*)DCSelectGdiObject((HDC__*)(*(int*)((nint)self + 4)), (HBITMAP__*)bitmapHandle);
    }

    internal unsafe static AFX_MSGMAP* MyDockPageBarGetMessageMap(CMyDockPageBar* self)
    {
        return MyDockPageBarGetThisMessageMap();
    }

    internal unsafe static int MyDockPageBarOnCreate(CMyDockPageBar* self, tagCREATESTRUCTW* lpCreateStruct)
    {
        // A -1 from the base is passed through; otherwise ~(-1) makes it 0, so only -1 or 0 is
        // returned.
        int result = -1;
        if (DockPageBarOnCreate((CDockPageBar*)self, lpCreateStruct) != -1)
        {
            result = ~result;
        }
        return result;
    }

    internal unsafe static CRuntimeClass* MyDockPageBarGetRuntimeClass()
    {
        return MyDockPageBarGetThisClass();
    }

    internal unsafe static AFX_MSGMAP* SizingControlBarGetMessageMap(CSizingControlBar* self)
    {
        return SizingControlBarGetThisMessageMap();
    }

    internal unsafe static int SizingControlBarOnCreate(CSizingControlBar* self, tagCREATESTRUCTW* lpCreateStruct)
    {
        if (ControlBarOnCreate((CControlBar*)self, lpCreateStruct) == -1)
        {
            return -1;
        }
        // SPI_GETDRAGFULLWINDOWS (38) writes into the field at 236, which is zeroed first so a
        // failed query leaves 0.
        int* dragFullWindows = (int*)((nint)self + 236);
        *dragFullWindows = 0;
        SystemParametersInfoW(38u, 0u, (void*)dragFullWindows, 0u);
        return 0;
    }

    /// <summary>
    /// Runs the base handler first. When the bar is not on one of the four dock bars and the parent
    /// frame passes the MiniDockFrameWndGetThisClass() check, lParam goes to the window at offset 144 and bits 12 are set on
    /// that frame.
    /// </summary>
    internal unsafe static int SizingControlBarOnSetText(CSizingControlBar* self, uint wParam, int lParam)
    {
        int result = WndDefault((CWnd*)self);
        uint dockBarId = *(uint*)((nint)self + 240);
        switch (dockBarId)
        {
            case 59419u:
            case 59420u:
            case 59421u:
            case 59422u:
                break;
            default:
                if (ObjectIsKindOf((CObject*)WndGetParentFrame((CWnd*)self), MiniDockFrameWndGetThisClass()) != 0)
                {
                    WndSetWindowText((CWnd*)(*(int*)((nint)self + 144)), lParam);
                    CFrameWnd* frame = WndGetParentFrame((CWnd*)self);
                    *(int*)((nint)frame + 228) = *(int*)((nint)frame + 228) | 12;
                }
                break;
        }
        return result;
    }

    internal unsafe static int SizingControlBarIsFloating(CSizingControlBar* self)
    {
        // The inverse of the docked test: any id other than the four dock bars, including 0,
        // counts as floating.
        uint dockBarId = *(uint*)((nint)self + 240);
        switch (dockBarId)
        {
            case 59419u:
            case 59420u:
            case 59421u:
            case 59422u:
                return 0;
            default:
                return 1;
        }
    }

    internal unsafe static int SizingControlBarIsHorzDocked(CSizingControlBar* self)
    {
        // Only the top (59419) and bottom (59422) dock bars are horizontal.
        uint dockBarId = *(uint*)((nint)self + 240);
        switch (dockBarId)
        {
            case 59419u:
            case 59422u:
                return 1;
            default:
                return 0;
        }
    }

    internal unsafe static int SizingControlBarDockSideMatchesState(CSizingControlBar* self)
    {
        // When the value at 156 is 10 or 11 the result follows horizontal docking; for any other
        // value it is 1 only on the left (59420) or right (59421) dock bar.
        uint dockState = *(uint*)((nint)self + 156);
        switch (dockState)
        {
            case 10u:
            case 11u:
            {
                uint dockBarId = *(uint*)((nint)self + 240);
                switch (dockBarId)
                {
                    case 59419u:
                    case 59422u:
                        return 1;
                    default:
                        return 0;
                }
            }
            default:
            {
                uint dockBarId = *(uint*)((nint)self + 240);
                switch (dockBarId)
                {
                    case 59420u:
                    case 59421u:
                        return 1;
                    default:
                        return 0;
                }
            }
        }
    }

    internal unsafe static void DestroySizingControlBarArray(CSizingControlBarArray* self)
    {
        PtrArrayRemoveAll((CPtrArray*)self);
    }

    internal unsafe static void SizingControlBarOnWindowPosChanged(CSizingControlBar* self, tagWINDOWPOS* lpwndpos)
    {
        *(int*)((nint)lpwndpos + 24) = *(int*)((nint)lpwndpos + 24) | 32;
        ControlBarOnWindowPosChanged((CControlBar*)self, lpwndpos);
        // The parent's control id tells which dock bar now holds this bar; it is stored at 240,
        // the field the floating, horizontal and side checks read.
        int dockBarId = WndGetDlgCtrlID(WndFromHandle(GetParent((HWND__*)(*(int*)((nint)self + 32)))));
        *(int*)((nint)self + 240) = dockBarId;
        uint dockBarIdValue = (uint)dockBarId;
        switch (dockBarIdValue)
        {
            case 59419u:
            case 59420u:
            case 59421u:
            case 59422u:
                // When docked and the flags include SWP_SHOWWINDOW (64), the value at 228 is set
                // to 1; nothing here clears it.
                if ((*(int*)((nint)lpwndpos + 24) & 64) != 0)
                {
                    *(int*)((nint)self + 228) = 1;
                }
                break;
        }
    }

    internal unsafe static void cia(CSizingControlBar* self, CDC* pDC, CRect rcClient)
    {
    }

    internal unsafe static void SizingControlBarOnSettingChange(CSizingControlBar* self, uint uFlags, char* lpszSection)
    {
        WndOnSettingChange((CWnd*)self, uFlags, lpszSection);
        int* dragFullWindows = (int*)((nint)self + 236);
        *dragFullWindows = 0;
        // Refreshes the cached drag-full-windows value on setting changes, zeroed first as in
        // SizingControlBarOnCreate.
        SystemParametersInfoW(38u, 0u, (void*)dragFullWindows, 0u);
    }

    internal unsafe static void SizingControlBarOnSize(CSizingControlBar* self, uint nType, int cx, int cy)
    {
        // The first child is stretched to fill the bar only when bit 32 of the value at 152 is
        // set.
        if ((*(int*)((nint)self + 152) & 32) != 0)
        {
            CWnd* child = WndFromHandle(GetWindow((HWND__*)(*(int*)((nint)self + 32)), 5));
            if (child != null)
            {
                WndMoveWindow(child, 0, 0, cx, cy, 1);
            }
        }
    }

    internal unsafe static void cif(CSizingControlBar* self)
    {
    }

    internal unsafe static void SizingControlBarOnUpdateCmdUI(CSizingControlBar* self, CFrameWnd* pTarget, int bDisableIfNoHndler)
    {
    }

    internal unsafe static CSizingControlBar** SizingControlBarArrayElementAt(CSizingControlBarArray* self, int nIndex)
    {
        // The index is checked against the count at 8; elements are 4-byte pointers from the data
        // pointer at 4, so index 3 is at data + 12. Negative or too large indexes throw.
        if (nIndex >= 0 && nIndex < *(int*)((nint)self + 8))
        {
            return (CSizingControlBar**)(nIndex * 4 + *(int*)((nint)self + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }

    internal unsafe static void InitArrGs()
    {
        // Registers DestroyArrGs to run at process exit.
        _atexit_m(&DestroyArrGs);
    }

    internal static void InitShellType()
    {
        // IsNewShell and IsWinXPClassicStyle read this cached value, so they reflect the real
        // shell only after this initializer has run.
        g_ShellType = IsShellType();
    }

    internal unsafe static void DestroyGr(gr* self)
    {
        PtrArrayRemoveAll((CPtrArray*)self);
    }

    internal unsafe static CRuntimeClass* SizingMiniDockFrameWndGetRuntimeClass()
    {
        return SizingMiniDockFrameWndGetThisClass();
    }

    internal unsafe static void DestroyGs(gs* self)
    {
        PtrArrayRemoveAll((CPtrArray*)self);
    }

    /// <summary>
    /// Returns 1 when the shell type is Win95 or later.
    /// </summary>
    internal static int IsNewShell()
    {
        int result;
        if (g_ShellType < Win32Type.Win95)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Returns 1 only on WinXP when IsThemeActive() returns 0.
    /// </summary>
    internal static int IsWinXPClassicStyle()
    {
        if (g_ShellType == Win32Type.WinXP)
        {
            int result;
            if (IsThemeActive() == 0)
            {
                result = 1;
            }
            else
            {
                result = 0;
            }
            return result;
        }
        return 0;
    }
}
