/*
 * Each test starts the program through App.Run with a script of input steps, such as commands,
 * clicks, keys, timer waits and closes, mixed with Action callbacks that run between the steps.
 * The tests then check the text log the run writes and the host window table in Module1.windows.
 * They also read native objects directly at fixed byte offsets taken from the program's own
 * layout. Several tests call Module1 functions or send Win32 messages straight to a window handle,
 * to reach branches that scripted input does not reach.
 */
using System;
using System.Linq;
using _P2PCamLiveForPC;
using Xunit;

/// <summary>One test for each job the program offers, run from its start.</summary>
public unsafe class JobTests {
    /// <summary>
    /// Looks up the host's record for a window handle, which holds its kind, text, size,
    /// visibility, parent and owning object. It throws if the handle was never created.
    /// </summary>
    static Module1.HostWindow Win(int hwnd) { return Module1.windows[hwnd]; }
    /// <summary>
    /// Returns the handle of a dialog's child control with the given id, or whatever GetDlgItem
    /// gives when there is none.
    /// </summary>
    static int Item(int hwnd, int id) { return Module1.GetDlgItem(hwnd, id); }

    /// <summary>
    /// Besides checking the startup log, this checks that unloading the domain runs the destructors
    /// of the three global pointer arrays.
    /// </summary>
    [Fact]
    public void StartShowsTheWindowsAndExitRunsTheGlobalDestructors() {
        string output = App.Run();
        Assert.Matches("create #\\d+ frame .*\"P2PCamLiveForPC\"", output);
        Assert.Matches("create #\\d+ dialog .*\"Control panel\"", output);
        Assert.Equal(16, App.Count(output, "^create #\\d+ video"));
        Assert.All(new[] { Module1.VtablesState, Module1.NativeState, Module1.PerProcessState, Module1.PerAppDomainState }, s => Assert.Equal(CrtImplementationDetails.Progress.State.Completed, s));
        // Each array gets a 4-byte allocation at int slot 1 and a count of 1 at slot 2, so its
        // destructor has real data to free. DomainUnload must then leave both slots zero.
        var arrays = new[] { (nint)Module1.g_arrSizingBars, (nint)Module1.g_arrGr, (nint)Module1.g_arrGs };
        foreach (nint a in arrays) { ((int*)a)[1] = (int)Module1.@new(4); ((int*)a)[2] = 1; }
        Module1.DomainUnload(null, EventArgs.Empty);
        Assert.All(arrays, a => Assert.True(((int*)a)[1] == 0 && ((int*)a)[2] == 0));
    }

    /// <summary>
    /// Clicking 199 twice keeps its button checked and the grid at 9. Clicking 198 moves the check
    /// and sets the grid to 6, and the number of visible video windows always matches that mode.
    /// </summary>
    [Fact]
    public void LayoutButtonsSwitchTheGridAndKeepTheirCheck() {
        int panel = 0;
        // Each button object sits inside the control panel object at the given offset; its check
        // state is 420 bytes further in.
        Func<int, int> check = button => *(int*)(panel + button + 420);
        Func<int> shown = () => Module1.windows.Values.Count(w => w.Kind == "video" && w.Visible);
        // Offset 96 of the view holds the video window manager, the same object the full-screen
        // test uses; its field at 48 holds the grid count.
        int mode() => *(int*)((nint)Module1.g_P2PCamLiveForPCView + 96 + 48);
        App.Run("click 199", (Action)(() => {
            panel = App.Object(App.Window("dialog", "Control panel"));
            Assert.Equal(new[] { 0, 0, 1, 0 }, new[] { check(8600), check(10720), check(12840), check(14960) });
            // The grid count is also written to the system settings object at offset 4.
            Assert.Equal(9, mode()); Assert.Equal(9, shown()); Assert.Equal(9, *(int*)((nint)Module1.g_SysSettings + 4));
        }), "click 199", (Action)(() => { Assert.Equal(1, check(12840)); Assert.Equal(9, mode()); }),
        "click 198", (Action)(() => {
            Assert.Equal(new[] { 0, 1, 0, 0 }, new[] { check(8600), check(10720), check(12840), check(14960) });
            Assert.Equal(6, mode()); Assert.Equal(6, shown());
            // The manager's field at 64 points to a list whose entry at 32 holds the first video
            // window's handle. In the 6-window layout that window measures 528 by 396.
            var first = Win(*(int*)(*(int*)((nint)Module1.g_P2PCamLiveForPCView + 96 + 64) + 32));
            Assert.Equal((528, 396), (first.W, first.H));
        }));
    }

    /// <summary>
    /// The manager pointer is read once before the run and again inside it, because the view object
    /// is only reliable once the program has started.
    /// </summary>
    [Fact]
    public void VideoGridPaintsFramesSelectsByClickAndGoesFullScreen() {
        var mgr = (CVideoWndMgr*)((nint)Module1.g_P2PCamLiveForPCView + 96);
        int view = 0;
        // With 400 by 300 cells, a click at 500,10 lands in the second cell of the top row, so the
        // selected index at offset 52 becomes 1. The later click at 900,900 hits no cell and
        // leaves the selection unchanged.
        string output = App.Run("lbutton 500 10", (Action)(() => {
            mgr = (CVideoWndMgr*)((nint)Module1.g_P2PCamLiveForPCView + 96);
            // Offset 32 of the view object holds the view's window handle, which the paint lines
            // in the log are keyed by.
            view = *(int*)((nint)Module1.g_P2PCamLiveForPCView + 32);
            Assert.Equal(1, *(int*)((nint)mgr + 52));
        }), "lbutton 900 900", (Action)(() => {
            Assert.Equal(1, *(int*)((nint)mgr + 52));
            App.Out.WriteLine("full");
            *(int*)((nint)mgr + 48) = 16;
            // The count at 48 is forced to 16 first. Setting full screen to cell 2 only records 2
            // at offset 56 and moves no window, while -1 leaves full screen and relays the grid,
            // which logs moves.
            Module1.VideoWndMgrSetFullScreen(mgr, 2);
            Assert.Equal(2, *(short*)((nint)mgr + 56));
            Assert.DoesNotContain("move", App.Since(App.Out.ToString(), "full"));
            Module1.VideoWndMgrSetFullScreen(mgr, -1);
            Assert.Contains("move", App.Since(App.Out.ToString(), "full"));
        }));
        // After the first paint, the selected cell 1 is framed in 00FFFF and the unselected cell 0
        // in 808080, each drawn between its outer and inset rectangles.
        Assert.Contains($"fill #{view} 400,0,800,300 ^ 402,1,798,299 colour 00FFFF", App.Since(output, $"paint #{view}"));
        Assert.Contains($"fill #{view} 0,0,400,300 ^ 2,1,398,299 colour 808080", App.Since(output, $"paint #{view}"));
    }

    [Fact]
    public void ControlPanelSwapsPanesRefreshesAndKeepsEnterAndEsc() {
        int local = 0, internet = 0, panel = 0;
        // Tab 32116 selection 1 shows the Internet pane and 0 shows the local one. Selection -1
        // leaves the panes as they were but is still stored at offset 17200 of the panel. Enter
        // and Esc must not end the panel.
        string output = App.Run((Action)(() => { local = App.Window("dialog", "Local devices"); internet = App.Window("dialog", "Internet devices"); panel = App.Window("dialog", "Control panel"); }),
            "tab 32116 1", (Action)(() => Assert.True(!Win(local).Visible && Win(internet).Visible)),
            "tab 32116 -1", (Action)(() => { Assert.True(!Win(local).Visible && Win(internet).Visible); Assert.Equal(-1, *(int*)(App.Object(panel) + 17200)); }),
            "tab 32116 0", (Action)(() => Assert.True(Win(local).Visible && !Win(internet).Visible)),
            "key 13", "key 27", (Action)(() => {
                // Message 1124 sent to the panel sets the local pane's field at 364 to 3 and
                // invalidates the window whose handle follows the local pane's.
                Module1.SendMessageW(panel, 1124u, 0u, 0);
                Assert.Equal(3, *(int*)(App.Object(local) + 364));
            }));
        Assert.DoesNotContain("end #", output);
        Assert.Contains("invalidate #" + (local + 1), output);
    }

    [Fact]
    public void DevicePanesSetUpTheirListsTooltipsAndRowColours() {
        App.Run((Action)(() => {
            var list = Win(App.Window("list"));
            // The list's extended style must be exactly 0x21, and its columns must be Name and
            // UID.
            Assert.Equal(0x21, list.ExStyle);
            Assert.Equal(new[] { "Name", "UID" }, list.Items);
            int local = App.Window("dialog", "Local devices");
            // A 188-byte NMTTDISPINFOW is built by hand: slot 1 is idFrom and slot 2 the code
            // -530. The pane answers with the id 154 as lpszText in slot 3 and the module instance
            // 0x400000 in slot 44. With idFrom 0, nothing is written.
            int* tip = (int*)Module1.@new(188);
            tip[1] = 154; tip[2] = -530;
            Module1.SendMessageW(local, 78u, 0u, (int)tip);
            Assert.Equal(154, tip[3]); Assert.Equal(0x400000, tip[44]);
            tip[1] = 0; tip[3] = 0;
            Module1.SendMessageW(local, 78u, 0u, (int)tip);
            Assert.Equal(0, tip[3]);
            Module1.SendMessageW(App.Window("dialog", "Control panel"), 1124u, 0u, 0);
            App.Out.WriteLine("rows");
            // Status values 1 to 4 colour row 2 in 00FFFF, 00FF00, C3C3C3 and FFFFFF in turn. Each
            // call colours three cells of the row and redraws the row once, so each colour and the
            // redraw count come out as 3 and 4.
            for (uint status = 1; status <= 4; status++) { Module1.PanelLocalDevSetRowStatus((CPanelLocalDev*)App.Object(local), 2, status); }
            string rows = App.Since(App.Out.ToString(), "rows");
            foreach (string colour in new[] { "00FFFF", "00FF00", "C3C3C3", "FFFFFF" }) { Assert.Equal(3, App.Count(rows, $"^cell .* 2,\\d colour {colour}")); }
            Assert.Equal(4, App.Count(rows, "^redraw #\\d+ row 2"));
        }));
    }

    [Fact]
    public void DeviceDialogsOpenAndEndOnOkAndRefuseALongName() {
        // Each of the twelve commands opens a dialog that IDOK (click 1) must end. Command 32803
        // is then opened once more to test the name limit.
        var commands = new[] { 32801, 32802, 32803, 32804, 32805, 32806, 32807, 32808, 32809, 32810, 32811, 57664 };
        // A 21-character name brings up the 20-character limit message and keeps Device info open.
        // The 20-character name is then accepted, which makes 13 endings with 1 in all.
        string output = App.Run(commands.SelectMany(c => new object[] { "command " + c, "click 1" }).Concat(new object[] {
            "command 32803", "text 215 123456789012345678901", "click 1", (Action)(() => Assert.Contains("Device info", Module1.windows.Values.Select(w => w.Text))),
            "text 215 12345678901234567890", "click 1" }).ToArray());
        Assert.Equal(13, App.Count(output, "^end #\\d+ 1"));
        Assert.Contains("message \"Enter no more than 20 characters.\"", output);
    }

    [Fact]
    public void FlashDialogCountsDownAndClosesItself() {
        // Enter and Esc do not close the Flash dialog. After 2000 ms its counter at offset 124
        // reads 1, and the dialog ends with IDCANCEL after a further 1000 ms.
        string output = App.Run("command 32812", "key 13", "key 27", "wait 2000", (Action)(() => {
            int flash = App.Window("dialog", "Flash");
            Assert.Equal(1, *(int*)(App.Object(flash) + 124));
            // A WM_TIMER with id 7 leaves the counter and the dialog untouched.
            Module1.SendMessageW(flash, 275u, 7u, 0);
            Assert.Equal(1, *(int*)(App.Object(flash) + 124));
            Assert.DoesNotContain("end #", App.Out.ToString());
        }), "wait 1000");
        Assert.Matches("end #\\d+ 2", output);
    }

    [Fact]
    public void PtzDialogIgnoresKeysClearsMoveStateAndKillsItsTimer() {
        string output = App.Run("command 32813", "key 13", "key 27", (Action)(() => {
            int ptz = App.Window("dialog", "PTZ"), dlg = App.Object(ptz);
            Assert.DoesNotContain("end #", App.Out.ToString());
            *(int*)(dlg + 152) = 1;
            // WM_LBUTTONUP clears the move flag at offset 152.
            Module1.SendMessageW(ptz, 514u, 0u, 0);
            Assert.Equal(0, *(int*)(dlg + 152));
            // WM_CTLCOLORSTATIC for control 1201 must return the host's stock brush.
            Assert.Equal(Module1.stockBrush, Module1.SendMessageW(ptz, 0x138u, 0u, Item(ptz, 1201)));
            *(int*)(dlg + 116) = 9;
            // The timer id kept at offset 116 is the one WM_DESTROY kills, so timer 9 must be gone
            // after the message.
            Module1.SetTimer((HWND__*)ptz, 9u, 100u, null);
            Module1.SendMessageW(ptz, 2u, 0u, 0);
            Assert.DoesNotContain(Module1.timers, t => t.Hwnd == ptz);
        }), "close");
        Assert.Matches("end #\\d+ 2", output);
    }

    [Fact]
    public void LoginEndsOnEnterAndIgnoresEsc() {
        // Esc leaves the login dialog open and Enter ends it with IDOK.
        string output = App.Run("command 32814", "key 27", (Action)(() => Assert.DoesNotContain("end #", App.Out.ToString())), "key 13");
        Assert.Matches("end #\\d+ 1", output);
    }

    [Fact]
    public void SystemSettingsExchangeControlsAndApplyTheLanguage() {
        string output = App.Run("command 32815", (Action)(() => {
            int hwnd = App.Window("dialog", "System settings"), dlg = App.Object(hwnd);
            // Each control id must be bound to a member of the dialog object; the members lie 84
            // bytes apart, from offset 116 to 704.
            var bound = new[] { (1136, 116), (1121, 200), (1122, 284), (1137, 368), (1138, 452), (1110, 536), (1113, 620), (1180, 704) };
            Assert.All(bound, b => Assert.Equal(dlg + b.Item2, Win(Item(hwnd, b.Item1)).Object));
        }), "click 1");
        Assert.Matches("end #\\d+ 1", output);
        Assert.Contains("language ui 1033 en-US", output);
        // Languages 1, 2 and 3 map to LCIDs 1028, 2052 and 1041 for both the UI and the formatting
        // culture. Both 9 and an unlisted 0 fall back to 1033.
        foreach (var (language, lcid) in new[] { (1, 1028), (2, 2052), (3, 1041), (9, 1033), (0, 1033) }) {
            Module1.SysSettingsSetLanguage(Module1.g_SysSettings, language);
            Assert.Equal(lcid, System.Threading.Thread.CurrentThread.CurrentUICulture.LCID);
            Assert.Equal(lcid, System.Threading.Thread.CurrentThread.CurrentCulture.LCID);
        }
        *(int*)((nint)Module1.g_SysSettings + 36) = 5;
        // The USB flash flag is 1 when the field at offset 36 holds 5 and 0 when it holds 3.
        Assert.Equal(1, Module1.SysSettingsGetUsbFlash(Module1.g_SysSettings));
        *(int*)((nint)Module1.g_SysSettings + 36) = 3;
        Assert.Equal(0, Module1.SysSettingsGetUsbFlash(Module1.g_SysSettings));
    }

    [Fact]
    public void VideoPlaybackCreatesItsPlayerOncePlaysStopsAndReleases() {
        int hwnd = 0, display = 0;
        Func<int, bool> enabled = id => Win(Item(hwnd, id)).Enabled;
        string output = App.Run("command 32816", (Action)(() => {
            hwnd = App.Window("dialog", "Video playback");
            int dlg = App.Object(hwnd), player = *(int*)(dlg + 544);
            Assert.NotEqual(0, player);
            // The player created during dialog start is kept at offset 544. Calling create again
            // must neither replace it nor log a second creation.
            Module1.DlgVideoPlayCreateVideo((CDlgVideoPlay*)dlg);
            display = App.Window("static");
            Assert.Equal(player, *(int*)(dlg + 544));
        }), "click 1106", (Action)(() => Assert.Equal(new[] { true, false, true }, new[] { enabled(1105), enabled(1106), enabled(1107) })),
        "click 1105", (Action)(() => { Assert.Equal(new[] { false, true, true }, new[] { enabled(1105), enabled(1106), enabled(1107) }); Assert.Equal(0, Win(Item(hwnd, 1108)).Pos); }),
        "close");
        Assert.Equal(1, App.Count(output, "^sdk player \\d+ created"));
        Assert.Contains("playback stopped", App.Since(output, "enable"));
        Assert.Matches($"destroy #{display}\\s+end #{hwnd} 2", output);
    }

    [Fact]
    public void SliderForwardsPositionAndCodeToItsParent() {
        App.Run("command 32816", (Action)(() => {
            int hwnd = App.Window("dialog", "Video playback"), slider = Item(hwnd, 1108);
            // TBM_SETPOS with redraw puts the slider at 7. Notifying with code 4 then posts
            // WM_HSCROLL to the parent with wParam 7 << 16 | 4, which is 458756, and the slider's
            // handle as lParam.
            Module1.SendMessageW(slider, 1029u, 1u, 7);
            Module1.NiceSliderCtrlNotifyParent((CNiceSliderCtrl*)(App.Object(hwnd) + 116), 4);
            Assert.Equal(new[] { hwnd, 276, 7 << 16 | 4, slider }, Module1.queue.Last());
        }), "close");
    }

    [Fact]
    public void AnimatedStaticRepaintsWithoutErasingOnItsTimer() {
        App.Run("command 32816", (Action)(() => App.Out.WriteLine("mark")), "wait 100", (Action)(() => {
            int display = App.Window("static");
            string ticks = App.Since(App.Out.ToString(), "mark");
            // Two timer ticks within 100 ms each invalidate the display without erasing and paint
            // it once. A WM_TIMER with id 1 sent directly adds no paint.
            Assert.Equal(2, App.Count(ticks, $"^invalidate #{display} erase 0"));
            Assert.Equal(2, App.Count(ticks, $"^paint #{display}"));
            Module1.SendMessageW(display, 275u, 1u, 0);
            Assert.Equal(2, App.Count(App.Since(App.Out.ToString(), "mark"), $"^paint #{display}"));
        }), "close");
    }

    [Fact]
    public void AutoHideFloatWindowAnimatesTracksHoverAndHandsBack() {
        int* border = stackalloc int[4];
        // Each style picks which border entries are set. 0x1234 matches no case and leaves all
        // four at 0.
        foreach (var (style, expected) in new[] { (0x4100u, new[] { 4, 1, 2, 0 }), (0x1400u, new[] { 0, 4, 2, 0 }), (0x2800u, new[] { 0, 1, 2, 3 }), (0x8200u, new[] { 0, 1, 2, 2 }), (0x1234u, new[] { 0, 0, 0, 0 }) }) {
            Module1.AHFloatWndGetBorderWidth(null, style, (CAHFloatWnd.BORDER_WIDTH*)border);
            Assert.Equal(expected, new[] { border[0], border[1], border[2], border[3] });
        }
        int bar = 0, hwnd = 0, wnd = 0;
        int* mmi = (int*)Module1.@new(40);
        App.Run((Action)(() => {
            bar = App.Window("pagebar");
            // A non-client button-up with hit code 22 hides the page bar and moves the Control
            // panel into a new float window. The window starts with the flag at offset 184 set and
            // 6 at offset 180.
            Module1.SendMessageW(bar, 162u, 22u, 0);
            hwnd = App.Window("float"); wnd = App.Object(hwnd);
            Assert.False(Win(bar).Visible);
            Assert.Equal(App.Window("dialog", "Control panel"), Module1.Children(hwnd).Single().Handle);
            Assert.Equal(new[] { 1, 6 }, new[] { *(int*)(wnd + 184), *(int*)(wnd + 180) });
            // While that flag is set, WM_GETMINMAXINFO writes 5 to ptMinTrackSize.x (int slot 6).
            // After 350 ms the window is shown at width 224, the flag is cleared, and the slot is
            // left alone.
            Module1.SendMessageW(hwnd, 36u, 0u, (int)mmi);
            Assert.Equal(5, mmi[6]);
        }), "wait 350", (Action)(() => {
            Assert.True(*(int*)(wnd + 184) == 0 && Win(hwnd).W == 224 && Win(hwnd).Visible);
            mmi[6] = 0;
            Module1.SendMessageW(hwnd, 36u, 0u, (int)mmi);
            Assert.Equal(0, mmi[6]);
            App.Out.WriteLine("hover");
            // Two hover messages with hit code 23 must give only one non-client repaint.
            Module1.SendMessageW(hwnd, 160u, 23u, 0);
            Module1.SendMessageW(hwnd, 160u, 23u, 0);
            Assert.Equal(1, App.Count(App.Since(App.Out.ToString(), "hover"), $"^ncpaint #{hwnd}"));
            // Animating with mode 1 sets offset 180 to 1 and offset 176 to 0, and leaves no timer
            // 100 for the window. The window is hidden 100 ms later.
            Module1.AHFloatWndAnimateWindow((CAHFloatWnd*)wnd, 1u, 30u);
            Assert.Equal(new[] { 1, 0 }, new[] { *(int*)(wnd + 180), *(int*)(wnd + 176) });
            Assert.DoesNotContain(Module1.timers, t => t.Hwnd == hwnd && t.Id == 100u);
        }), "wait 100", (Action)(() => {
            Assert.False(Win(hwnd).Visible);
            // Hit code 22 on the float window hands the panel back: the page bar reappears and
            // becomes the panel's parent again. Hit code 23 on a shown float window hides it.
            Module1.SendMessageW(hwnd, 162u, 22u, 0);
            Assert.True(Win(bar).Visible);
            Assert.Equal(bar, Win(App.Window("dialog", "Control panel")).Parent);
            Module1.ShowWindow(hwnd, 5);
            Module1.SendMessageW(hwnd, 162u, 23u, 0);
            Assert.False(Win(hwnd).Visible);
        }));
    }

    [Fact]
    public void DockPageBarTitlesHidesUnlessPinnedAndKnowsItsSide() {
        string output = App.Run((Action)(() => {
            int bar = App.Window("pagebar"), obj = App.Object(bar);
            App.Out.WriteLine("again");
            // Selecting the page that is already active writes no window text.
            Module1.DockPageBarSetActivePage((CDockPageBar*)obj, 0);
            Assert.DoesNotContain("text", App.Since(App.Out.ToString(), "again"));
            *(int*)(obj + 396) = 1;
            // Hit code 23 hides the bar only while the flag at offset 396 is 0.
            Module1.SendMessageW(bar, 162u, 23u, 0);
            Assert.True(Win(bar).Visible);
            *(int*)(obj + 396) = 0;
            Module1.SendMessageW(bar, 162u, 23u, 0);
            Assert.False(Win(bar).Visible);
            // The ids are MFC's dock bar ids, from AFX_IDW_DOCKBAR_TOP (59419) to
            // AFX_IDW_DOCKBAR_FLOAT (59423), stored at offset 240 with a state at offset 156. Each
            // string gives the docked, floating, horizontal and side-matches-state flags. For
            // example, the bottom bar gives 1011 with state 11 but 1010 with state 0.
            foreach (var (id, state, expected) in new[] { (59419u, 10, "1011"), (59420u, 0, "1001"), (59421u, 0, "1001"), (59422u, 11, "1011"), (59423u, 0, "0100"), (59422u, 0, "1010") }) {
                *(uint*)(obj + 240) = id; *(int*)(obj + 156) = state;
                var b = (CSizingControlBar*)obj;
                Assert.Equal(expected, $"{Module1.DockPageBarIsDocked((CDockPageBar*)obj)}{Module1.SizingControlBarIsFloating(b)}{Module1.SizingControlBarIsHorzDocked(b)}{Module1.SizingControlBarDockSideMatchesState(b)}");
            }
        }));
        Assert.Matches("text #\\d+ \"Control panel\"", output);
    }

    [Fact]
    public void SizingBarReadsFullDragCachesItsDockBarAndFillsItsChild() {
        App.Run((Action)(() => {
            int bar = App.Window("pagebar"), obj = App.Object(bar);
            // After startup the bar holds full drag 1 at offset 236, the right dock bar id at
            // offset 240, and 1 at offset 228.
            Assert.Equal(new[] { 1, 59421, 1 }, new[] { *(int*)(obj + 236), *(int*)(obj + 240), *(int*)(obj + 228) });
            *(int*)(obj + 236) = 0;
            // WM_SETTINGCHANGE reads the full-drag setting again, restoring the zeroed field to 1.
            Module1.SendMessageW(bar, 26u, 0u, 0);
            Assert.Equal(1, *(int*)(obj + 236));
            // WM_SIZE with width 200 and height 300 resizes the single child panel to fill the
            // bar.
            Module1.SendMessageW(bar, 5u, 0u, 300 << 16 | 200);
            var panel = Win(App.Window("dialog", "Control panel"));
            Assert.Equal(new[] { 200, 300 }, new[] { panel.W, panel.H });
            Module1.SetWindowText(bar, "Devices");
            Assert.Equal("Devices", Win(bar).Text);
        }));
    }

    [Fact]
    public void ShellTypeIsXpWithoutVisualStyles() {
        // The host reports Windows XP without visual styles, so both shell checks return 1.
        Assert.Equal(Win32Type.WinXP, Module1.g_ShellType);
        Assert.Equal(1, Module1.IsNewShell());
        Assert.Equal(1, Module1.IsWinXPClassicStyle());
    }

    [Fact]
    public void DocumentStartsUnmodifiedAndKeepsItsFlag() {
        App.Run();
        var doc = (CDocument*)*(int*)((nint)Module1.g_P2PCamLiveForPCView + 84);
        Assert.Equal(0, Module1.DocumentIsModified(doc));
        Module1.DocumentSetModifiedFlag(doc, 1);
        Assert.Equal(1, Module1.DocumentIsModified(doc));
        // OnNewDocument returns 1 and clears the modified flag that was just set.
        Assert.Equal(1, Module1.P2PCamLiveForPCDocOnNewDocument((CP2PCamLiveForPCDoc*)doc));
        Assert.Equal(0, Module1.DocumentIsModified(doc));
    }
}
