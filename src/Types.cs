/*
 * Declares the program's classes as empty structs that serve only as pointer types: every field is
 * reached through byte offsets from the object's address, so their own sizes mean nothing. The
 * global using lets every file name them without a namespace. Only BORDER_WIDTH is given a size,
 * 16 bytes, so sizeof and embedding give it that room.
 */
global using _P2PCamLiveForPC;
namespace _P2PCamLiveForPC {
internal struct CAboutDlg { } internal struct CCtrlPanel1 { } internal struct CCtrlPanel2 { } internal struct CDevInfo { }
internal struct CDevManageWifi { } internal struct CDevModifyPasswd { } internal struct CDlgDevInfo { } internal struct CDlgDevSchRec { }
internal struct CDlgEmailSetting { } internal struct CDlgFlash { } internal struct CDlgLanSearch { } internal struct CDlgListEvent { }
internal struct CDlgPTZ { } internal struct CDlgRemoteInfo { } internal struct CDlgRemoteSettings { } internal struct CDlgSysLogin { }
internal struct CDlgSysLoginPW { } internal struct CDlgSysSettings { } internal struct CDlgVideoPlay { } internal struct CDockPageBar { }
internal struct CMainFrame { } internal struct CMyDockPageBar { } internal struct CNiceSliderCtrl { } internal struct CP2PCamLiveForPCDoc { }
internal struct CP2PCamLiveForPCView { } internal struct CPageItem { } internal struct CPanelInternetDev { } internal struct CPanelLocalDev { }
internal struct CSizingControlBar { } internal struct CStaticEx { } internal struct CSysSettings { } internal struct CVideo { } internal struct CVideoWnd { }
internal struct CAHFloatWnd { [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)] internal struct BORDER_WIDTH { } }
internal struct CVideoWndMgr { internal enum ENUM_MODE { MODE_4 = 4, MODE_6 = 6, MODE_9 = 9, MODE_16 = 16 } }
/// <summary>Static arrays of pointers (CPtrArray layout); CSizingControlBarArray holds CSizingControlBar*.</summary>
internal struct CSizingControlBarArray { } internal struct gr { } internal struct gs { }
/// <summary>Windows versions in release order; a value of 2 or more is the newer shell (IsNewShell).</summary>
internal enum Win32Type { Win32s, WinNT3, Win95, Win98, WinME, WinNT4, Win2000, WinXP, WinVista }
}
