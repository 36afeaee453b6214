internal partial class Module1 {
#region 7display/CMainFrame
/// <summary>
/// Class-table cache for each dialog: zero until that dialog's command first runs, then the pointer
/// ClassTable built, reused on every later run and never freed.
/// </summary>
private static int aboutTable, panel2Table, wifiTable, passwdTable, devInfoTable, schRecTable, emailTable, remoteInfoTable, remoteSettingsTable, lanTable, listEventTable, loginPWTable, flashTable, ptzTable, loginTable, sysSettingsTable, videoPlayTable;
/// <summary>
/// The menu commands 32801-32817 and About (57664): each constructs its dialog (class table with
/// its template, member tables) and runs it modally; the dialog object goes afterwards.
/// </summary>
internal static unsafe void MainFrameOnDialog(CMainFrame* self, uint nID) {
    void* dlg;
    switch (nID) {
        // About skips DialogDoModal: the object goes to AboutDlgForward, is deleted and the method
        // returns. Its 116 bytes equal the size CDialog's runtime class gives, and its map is
        // CDialog's own, so OK and Cancel behave as in the base dialog.
        case 57664u: dlg = @new(116); *(int*)dlg = ClassTable(ref aboutTable, (delegate*<CRuntimeClass*>)&AboutDlgGetRuntimeClass, (delegate*<void*, AFX_MSGMAP*>)&DialogGetMessageMap, (delegate*<CAboutDlg*, CDataExchange*, void>)&AboutDlgDoDataExchange, template: "About|1"); AboutDlgForward((CAboutDlg*)dlg); delete(dlg); return;
        // Every case gets zeroed memory from @new and writes the class table into the first int,
        // where Table reads it on each dispatch. After the bar, the template lists control IDs,
        // with a trailing letter naming the kind: 32104c is a combo box, and bare 1 and 2 are the
        // OK and Cancel buttons.
        case 32801u: dlg = @new(208); *(int*)dlg = ClassTable(ref wifiTable, (delegate*<CRuntimeClass*>)&DevManageWifiGetRuntimeClass, (delegate*<CDevManageWifi*, AFX_MSGMAP*>)&DevManageWifiGetMessageMap, (delegate*<CDevManageWifi*, CDataExchange*, void>)&DevManageWifiDoDataExchange, template: "Wi-Fi|32104c 1 2"); break;
        // Traced through CreateDlg, edits 1101, 1102 and 1103 land at y 8, 32 and 56, and buttons
        // 1 and 2 at y 80 and 104. The fifth slot overrides OnInitDialog, which AfxWndProc then
        // calls for WM_INITDIALOG instead of DialogOnInitDialog.
        case 32802u: dlg = @new(116); *(int*)dlg = ClassTable(ref passwdTable, (delegate*<CRuntimeClass*>)&DevManageGetRuntimeClass, (delegate*<CDevModifyPasswd*, AFX_MSGMAP*>)&DevModifyPasswdGetMessageMap, (delegate*<CDevModifyPasswd*, CDataExchange*, void>)&DevModifyPasswdDoDataExchange, (delegate*<CDevModifyPasswd*, int>)&DevModifyPasswdOnInitDialog, template: "Modify password|1101e 1102e 1103e 1 2"); break;
        case 32803u: dlg = @new(212); *(int*)dlg = ClassTable(ref devInfoTable, (delegate*<CRuntimeClass*>)&DlgDevInfoGetRuntimeClass, (delegate*<CDlgDevInfo*, AFX_MSGMAP*>)&DlgDevInfoGetMessageMap, (delegate*<CDlgDevInfo*, CDataExchange*, void>)&DlgDevInfoDoDataExchange, template: "Device info|239 215e 1 2"); break;
        case 32804u: dlg = @new(116); *(int*)dlg = ClassTable(ref schRecTable, (delegate*<CRuntimeClass*>)&DlgDevSchRecGetRuntimeClass, (delegate*<CDlgDevSchRec*, AFX_MSGMAP*>)&DlgDevSchRecGetMessageMap, (delegate*<CDlgDevSchRec*, CDataExchange*, void>)&DlgDevSchRecDoDataExchange, template: "Schedule recording|1 2"); break;
        case 32805u: dlg = @new(116); *(int*)dlg = ClassTable(ref emailTable, (delegate*<CRuntimeClass*>)&DlgEmailSettingGetRuntimeClass, (delegate*<CDlgEmailSetting*, AFX_MSGMAP*>)&DlgEmailSettingGetMessageMap, (delegate*<CDlgEmailSetting*, CDataExchange*, void>)&DlgEmailSettingDoDataExchange, template: "E-mail|1 2"); break;
        case 32806u: dlg = @new(200); *(int*)dlg = ClassTable(ref remoteInfoTable, (delegate*<CRuntimeClass*>)&DlgRemoteInfoGetRuntimeClass, (delegate*<CDlgRemoteInfo*, AFX_MSGMAP*>)&DlgRemoteInfoGetMessageMap, (delegate*<CDlgRemoteInfo*, CDataExchange*, void>)&DlgRemoteInfoDoDataExchange, template: "Remote info|239 1 2"); break;
        case 32807u: dlg = @new(536); *(int*)dlg = ClassTable(ref remoteSettingsTable, (delegate*<CRuntimeClass*>)&DlgRemoteSettingsGetRuntimeClass, (delegate*<CDlgRemoteSettings*, AFX_MSGMAP*>)&DlgRemoteSettingsGetMessageMap, (delegate*<CDlgRemoteSettings*, CDataExchange*, void>)&DlgRemoteSettingsDoDataExchange, template: "Remote settings|32122 32106 32108 32110 32112 1 2"); break;
        case 32808u: dlg = @new(200); *(int*)dlg = ClassTable(ref lanTable, (delegate*<CRuntimeClass*>)&DlgLanSearchGetRuntimeClass, (delegate*<CDlgLanSearch*, AFX_MSGMAP*>)&DlgLanSearchGetMessageMap, (delegate*<CDlgLanSearch*, CDataExchange*, void>)&DlgLanSearchDoDataExchange, template: "LAN search|32123l 1 2"); break;
        // The runtime-class slot is CDialog's own, so ObjectIsKindOf matches this object only
        // against CDialog and CWnd.
        case 32809u: dlg = @new(788); *(int*)dlg = ClassTable(ref listEventTable, (delegate*<CRuntimeClass*>)&DialogGetThisClass, (delegate*<CDlgListEvent*, AFX_MSGMAP*>)&DlgListEventGetMessageMap, (delegate*<CDlgListEvent*, CDataExchange*, void>)&DlgListEventDoDataExchange, template: "Event list|32126l 1102 1103 1104 1105 1143 1144 1145 1 2"); break;
        // A null runtime-class slot makes ObjectIsKindOf answer 0 for this object, whatever class
        // it is tested against.
        case 32810u: dlg = @new(116); *(int*)dlg = ClassTable(ref panel2Table, null, (delegate*<void*, AFX_MSGMAP*>)&DialogGetMessageMap, (delegate*<CCtrlPanel2*, CDataExchange*, void>)&CtrlPanel2DoDataExchange, template: "Panel 2|1 2"); break;
        case 32811u: dlg = @new(116); *(int*)dlg = ClassTable(ref loginPWTable, (delegate*<CRuntimeClass*>)&DlgSysLoginPWGetRuntimeClass, (delegate*<void*, AFX_MSGMAP*>)&DialogGetMessageMap, (delegate*<CDlgSysLoginPW*, CDataExchange*, void>)&DlgSysLoginPWDoDataExchange, template: "Login password|1 2"); break;
        // Nothing follows the bar, so this dialog has no controls. Both OnInitDialog and
        // PreTranslateMessage are overridden; PumpMessage calls the latter in place of CDialog's
        // Enter and Esc handling.
        case 32812u: dlg = @new(128); *(int*)dlg = ClassTable(ref flashTable, (delegate*<CRuntimeClass*>)&DlgFlashGetRuntimeClass, (delegate*<CDlgFlash*, AFX_MSGMAP*>)&DlgFlashGetMessageMap, (delegate*<CDlgFlash*, CDataExchange*, void>)&DlgFlashDoDataExchange, (delegate*<CDlgFlash*, int>)&DlgFlashOnInitDialog, (delegate*<CDlgFlash*, tagMSG*, int>)&DlgFlashPreTranslateMessage, template: "Flash|"); break;
        // The named ptm argument leaves the OnInitDialog slot null, so WM_INITDIALOG falls back to
        // DialogOnInitDialog while PreTranslateMessage is the class's own; login below is built
        // the same way.
        case 32813u: dlg = @new(156); *(int*)dlg = ClassTable(ref ptzTable, (delegate*<CRuntimeClass*>)&DlgPTZGetRuntimeClass, (delegate*<CDlgPTZ*, AFX_MSGMAP*>)&DlgPTZGetMessageMap, (delegate*<CDlgPTZ*, CDataExchange*, void>)&DlgPTZDoDataExchange, ptm: (delegate*<CDlgPTZ*, tagMSG*, int>)&DlgPTZPreTranslateMessage, template: "PTZ|1201 1 2"); break;
        case 32814u: dlg = @new(292); *(int*)dlg = ClassTable(ref loginTable, (delegate*<CRuntimeClass*>)&DlgSysLoginGetRuntimeClass, (delegate*<CDlgSysLogin*, AFX_MSGMAP*>)&DlgSysLoginGetMessageMap, (delegate*<CDlgSysLogin*, CDataExchange*, void>)&DlgSysLoginDoDataExchange, ptm: (delegate*<CDlgSysLogin*, tagMSG*, int>)&DlgSysLoginPreTranslateMessage, template: "Login|196e 1 2"); break;
        // Ten controls stack 24 pixels apart, from combo 1136 at y 8 to Cancel at y 224; x marks
        // the four check boxes.
        case 32815u: dlg = @new(788); *(int*)dlg = ClassTable(ref sysSettingsTable, (delegate*<CRuntimeClass*>)&DlgSysSettingsGetRuntimeClass, (delegate*<CDlgSysSettings*, AFX_MSGMAP*>)&DlgSysSettingsGetMessageMap, (delegate*<CDlgSysSettings*, CDataExchange*, void>)&DlgSysSettingsDoDataExchange, template: "System settings|1136c 1121x 1122x 1137x 1138x 1110e 1113e 1180c 1 2"); break;
        // 1108s becomes a slider, which OnInitDialog attaches to the CNiceSliderCtrl member at
        // +116. That member's table is written before the dialog runs, and NiceSliderCtrlCallBase
        // is called on it after DoModal returns but before the object is deleted, which is why
        // this case returns on its own.
        case 32816u: dlg = @new(1104); *(int*)dlg = ClassTable(ref videoPlayTable, (delegate*<CRuntimeClass*>)&DlgVideoPlayGetRuntimeClass, (delegate*<CDlgVideoPlay*, AFX_MSGMAP*>)&DlgVideoPlayGetMessageMap, (delegate*<CDlgVideoPlay*, CDataExchange*, void>)&DlgVideoPlayDoDataExchange, (delegate*<CDlgVideoPlay*, int>)&DlgVideoPlayOnInitDialog, template: "Video playback|1105 1106 1107 1108s 1 2");
            *(int*)((nint)dlg + 116) = NiceSliderCtrlTable(); DialogDoModal((CDialog*)dlg); NiceSliderCtrlCallBase((CNiceSliderCtrl*)((nint)dlg + 116)); delete(dlg); return;
        // An unknown ID allocates nothing.
        default: return;
    }
    // Only cases that break get here; the modal result is discarded and the object deleted, while
    // its class table stays cached.
    DialogDoModal((CDialog*)dlg);
    delete(dlg);
}
#endregion
#region 7display/dev_mgr/CDevManageWifi
/// <summary>
/// Message-map caches, filled by MessageMap on first use and shared by every instance of each
/// dialog.
/// </summary>
private static int wifiMap, passwdMap, devInfoMap, schRecMap, emailMap, remoteInfoMap, remoteSettingsMap, lanMap, listEventMap, flashMap, ptzMap, loginMap, sysSettingsMap, videoPlayMap;
/// <summary>
/// 273 with code 0 and ID 1 is the IDOK click. Dispatch searches this map before its CDialog base,
/// so OnOK here replaces DialogOnOK, while ID 2 still reaches DialogOnCancel. The password,
/// device-info, schedule, e-mail, remote-info and settings maps follow the same pattern.
/// </summary>
internal static unsafe AFX_MSGMAP* DevManageWifiGetThisMessageMap() { return MessageMap(ref wifiMap, &DialogGetThisMessageMap, On(273, 0, 1, AfxSig.v, (delegate*<CDevManageWifi*, void>)&DevManageWifiOnOK)); }
#endregion
#region 7display/dev_mgr/CDevModifyPasswd
internal static unsafe AFX_MSGMAP* DevModifyPasswdGetThisMessageMap() { return MessageMap(ref passwdMap, &DialogGetThisMessageMap, On(273, 0, 1, AfxSig.v, (delegate*<CDevModifyPasswd*, void>)&DevModifyPasswdOnOK)); }
/// <summary>The setup step: the old password's edit (1101) takes the focus.</summary>
internal static unsafe void DevModifyPasswdInitControls(CDevModifyPasswd* self) { WndSetFocus(WndGetDlgItem((CWnd*)self, 1101)); }
#endregion
#region 7display/dev_mgr/CDlgDevInfo
internal static unsafe AFX_MSGMAP* DlgDevInfoGetThisMessageMap() { return MessageMap(ref devInfoMap, &DialogGetThisMessageMap, On(273, 0, 1, AfxSig.v, (delegate*<CDlgDevInfo*, void>)&DlgDevInfoOnOK)); }
internal static unsafe AFX_MSGMAP* DlgDevSchRecGetThisMessageMap() { return MessageMap(ref schRecMap, &DialogGetThisMessageMap, On(273, 0, 1, AfxSig.v, (delegate*<CDlgDevSchRec*, void>)&DlgDevSchRecOnOK)); }
internal static unsafe AFX_MSGMAP* DlgEmailSettingGetThisMessageMap() { return MessageMap(ref emailMap, &DialogGetThisMessageMap, On(273, 0, 1, AfxSig.v, (delegate*<CDlgEmailSetting*, void>)&DlgEmailSettingOnOK)); }
#endregion
#region RemoteInfo
/// <summary>
/// Unlike its neighbours, this is itself the GetMessageMap function given to ClassTable; every
/// object gets the same cached map.
/// </summary>
internal static unsafe AFX_MSGMAP* DlgRemoteInfoGetMessageMap(CDlgRemoteInfo* __this) { return MessageMap(ref remoteInfoMap, &DialogGetThisMessageMap, On(273, 0, 1, AfxSig.v, (delegate*<CDlgRemoteInfo*, void>)&DlgRemoteInfoOnOK)); }
/// <summary>
/// With no entries, the array holds only the nSig 0 terminator, so every message falls through to
/// CDialog's map; LAN search and login work the same way.
/// </summary>
internal static unsafe AFX_MSGMAP* DlgRemoteSettingsGetThisMessageMap() { return MessageMap(ref remoteSettingsMap, &DialogGetThisMessageMap); }
#endregion
#region Lan
internal static unsafe AFX_MSGMAP* DlgLanSearchGetThisMessageMap() { return MessageMap(ref lanMap, &DialogGetThisMessageMap); }
#endregion
#region ListEvent
/// <summary>
/// On sets nLastID to the ID when no range is given, so the command entry fires for button 1102
/// alone. The notify entry needs code -3, read from lParam+8, coming from list 32126.
/// </summary>
internal static unsafe AFX_MSGMAP* DlgListEventGetThisMessageMap() { return MessageMap(ref listEventMap, &DialogGetThisMessageMap, On(273, 0, 1102, AfxSig.v, (delegate*<CDlgListEvent*, void>)&DlgListEventOnButton), On(78, unchecked((uint)-3), 32126, AfxSig.vNotify, (delegate*<CDlgListEvent*, tagNMHDR*, int*, void>)&DlgListEventOnNotify)); }
/// <summary>The search empties the event list (32126) for the results; with no device connected none come.</summary>
internal static unsafe void DlgListEventSearch(CDlgListEvent* self) { SendMessageW(*(int*)((nint)self + 116 + 32), 4105u, 0u, 0); }
#endregion
#region Flash
/// <summary>The countdown (+124) starts at 3 on timer 100, one tick a second.</summary>
internal static unsafe int DlgFlashOnInitDialog(CDlgFlash* __this) { DialogOnInitDialog((CDialog*)__this); *(int*)((nint)__this + 124) = 3; SetTimer((HWND__*)*(int*)((nint)__this + 32), 100u, 1000u, null); return 1; }
/// <summary>
/// WM_TIMER (275) hands OnTimer its wParam, the timer ID, which is 100 as set in OnInitDialog;
/// WM_DESTROY (2) goes to OnDestroy.
/// </summary>
internal static unsafe AFX_MSGMAP* DlgFlashGetThisMessageMap() { return MessageMap(ref flashMap, &DialogGetThisMessageMap, On(275, 0, 0, AfxSig.vu, (delegate*<CDlgFlash*, uint, void>)&DlgFlashOnTimer), On(2, 0, 0, AfxSig.v, (delegate*<CDlgFlash*, void>)&DlgFlashOnDestroy)); }
#endregion
#region PTZ
internal static unsafe AFX_MSGMAP* DlgPTZGetThisMessageMap() {
    // AfxWndProc folds messages 0x132 to 0x138 into 0x19, so this one hCtlColor entry serves them
    // all, with nCtlColor as the offset from 0x132. For 514, the point comes from lParam's signed
    // low and high words.
    return MessageMap(ref ptzMap, &DialogGetThisMessageMap, On(2, 0, 0, AfxSig.v, (delegate*<CDlgPTZ*, void>)&DlgPTZOnDestroy),
        On(0x19, 0, 0, AfxSig.hCtlColor, (delegate*<CDlgPTZ*, CDC*, CWnd*, uint, HBRUSH__*>)&DlgPTZOnCtlColor), On(514, 0, 0, AfxSig.vuPoint, (delegate*<CDlgPTZ*, uint, CPoint, void>)&DlgPTZOnLButtonUp));
}
#endregion
#region SysLogin
internal static unsafe AFX_MSGMAP* DlgSysLoginGetThisMessageMap() { return MessageMap(ref loginMap, &DialogGetThisMessageMap); }
/// <summary>Logging in takes what was typed and ends the dialog with IDOK, as OK does.</summary>
internal static unsafe void DlgSysLoginDoLogin(CDlgSysLogin* self) { DialogOnOK((CDialog*)self); }
#endregion
#region SysSettings
internal static unsafe AFX_MSGMAP* DlgSysSettingsGetThisMessageMap() { return MessageMap(ref sysSettingsMap, &DialogGetThisMessageMap, On(273, 0, 1, AfxSig.v, (delegate*<CDlgSysSettings*, void>)&DlgSysSettingsOnOK)); }
#endregion
#region VideoPlay
/// <summary>The slider (1108) is attached to its CNiceSliderCtrl at 116, then the video and the player are made.</summary>
internal static unsafe int DlgVideoPlayOnInitDialog(CDlgVideoPlay* __this) { DialogOnInitDialog((CDialog*)__this); SubclassDlgItem((CWnd*)((nint)__this + 116), 1108, (CWnd*)__this); DlgVideoPlayCreateVideo(__this); return 1; }
internal static unsafe AFX_MSGMAP* DlgVideoPlayGetThisMessageMap() {
    // Stop and play are buttons 1105 and 1106 of the template; the notify entry takes code -16
    // from slider 1108 only.
    return MessageMap(ref videoPlayMap, &DialogGetThisMessageMap, On(16, 0, 0, AfxSig.v, (delegate*<CDlgVideoPlay*, void>)&DlgVideoPlayOnEvent),
        On(78, unchecked((uint)-16), 1108, AfxSig.vNotify, (delegate*<CDlgVideoPlay*, tagNMHDR*, int*, void>)&DlgVideoPlayOnNotify),
        On(273, 0, 1105, AfxSig.v, (delegate*<CDlgVideoPlay*, void>)&DlgVideoPlayOnStop), On(273, 0, 1106, AfxSig.v, (delegate*<CDlgVideoPlay*, void>)&DlgVideoPlayOnPlay));
}
/// <summary>The playback position goes to the slider (TBM_SETPOS).</summary>
internal static unsafe void DlgVideoPlaySetPos(CDlgVideoPlay* self, int nPos) { SendMessageW(*(int*)((nint)self + 116 + 32), 1029u, 1u, nPos); }
/// <summary>Closing: the player stops and is forgotten, the video's display window and the video go.</summary>
internal static unsafe void DlgVideoPlayRelease(CDlgVideoPlay* self) {
    // The player at +544 is stopped for both video and audio before the field is zeroed, so a
    // second Release does nothing here.
    uint player = *(uint*)((nint)self + 544);
    if (player != 0) { apiStopPlayback(player); apiStopAudioPlayback((int)player); *(int*)((nint)self + 544) = 0; }
    // The video at +540 points to its display object at +8, whose window handle sits at +32 as in
    // every window object. The window is destroyed while the display object still holds the
    // handle, then both objects are deleted and the field zeroed, so a repeat call skips them.
    int video = *(int*)((nint)self + 540);
    if (video != 0) { int display = *(int*)(video + 8); DestroyWindow(*(int*)(display + 32)); delete((void*)display); delete((void*)video); *(int*)((nint)self + 540) = 0; }
}
#endregion
}
