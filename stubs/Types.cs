// MFC, Win32, ATL and C++/CLI runtime types: stand-ins used through pointers; value types have their real size.
using System.Runtime.InteropServices;
/// <summary>
/// These structs have no members, so sizeof or pointer arithmetic on them counts one byte, unlike
/// the MFC and Win32 classes they are named after, which carry fields. Code must only pass their
/// pointers along and never index through them.
/// </summary>
internal struct AFX_EXCEPTION_LINK { } internal struct CArchive { } internal struct CBitmap { } internal struct CBrush { } internal struct CComboBox { }
internal struct CControlBar { } internal struct CDataExchange { } internal struct CDC { } internal struct CDialog { } internal struct CDocument { }
internal struct CFrameWnd { } internal struct CGdiObject { } internal struct CListCtrl { } internal struct CObject { } internal struct CPen { }
internal struct CPtrArray { } internal struct CPtrList { internal struct CNode { } } internal struct CRgn { } internal struct CRuntimeClass { }
internal struct CSliderCtrl { } internal struct CView { } internal struct CWnd { } internal struct __POSITION { } internal struct CGridCtrl { }
internal struct CDllIsolationWrapperBase { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CPoint { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CRect { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CSize { }
internal struct HBITMAP__ { } internal struct HBRUSH__ { } internal struct HDC__ { } internal struct HINSTANCE__ { } internal struct HRGN__ { } internal struct HWND__ { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct tagCREATESTRUCTW { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct tagDRAWITEMSTRUCT { }
[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct tagMINMAXINFO { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct tagMSG { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct tagNMHDR { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct tagRECT { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct tagWINDOWPOS { }
internal delegate void TIMERPROC(int hwnd, uint msg, uint id, uint time);
namespace ATL { internal struct CStringT { } internal struct CSimpleStringT { } [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CTime { } }
namespace CrtImplementationDetails {
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct LanguageSupport { }
internal class ThisModule { }
internal class Progress { internal enum State { Uninitialized, Started, Completed } }
}
/// <summary>gcroot: a 4-byte slot holding a GCHandle.</summary>
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gcroot { }
internal enum __enative_startup_state { __uninitialized, __initializing, __initialized }
internal unsafe struct AFX_MSGMAP { internal void* pfnGetBaseMap; internal AFX_MSGMAP_ENTRY* lpEntries; }
internal unsafe struct AFX_MSGMAP_ENTRY { internal uint nMessage, nCode, nID, nLastID; internal int nSig; internal void* pfn; }
