internal partial class Module1 {
#region 7display/CCtrlPanel1
/// <summary>
/// Returns true when __native_dllmain_reason is still uint.MaxValue, or when
/// __native_vcclrit_reason has been set to anything other than uint.MaxValue. Otherwise it returns
/// true only when the DllMain reason is neither 0 nor 1. For example, a DllMain reason of 1 with
/// the vcclrit reason at uint.MaxValue gives false.
/// </summary>
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool IsSafeForManagedCode() { if (__native_dllmain_reason == uint.MaxValue) { return true; } if (__native_vcclrit_reason != uint.MaxValue) { return true; } return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u; }
/// <summary>
/// Ignores cookie and always returns 0. GC.KeepAlive on the boxed int.MaxValue only marks that
/// temporary object as reachable up to this call.
/// </summary>
internal static unsafe int KeepAliveCallback(void* cookie) { System.GC.KeepAlive(int.MaxValue); return 0; }
/// <summary>
/// True while native setup is still owed. This is the case when HasPerProcessData() holds and PerProcessInitialized is unset, or
/// when HasNativeCode() holds, NativeInitialized is unset and the native startup state is still uninitialized.
/// </summary>
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool NeedsNativeInitialization() { return (HasPerProcessData() && !PerProcessInitialized) || (HasNativeCode() && !NativeInitialized && __native_startup_state == __enative_startup_state.__uninitialized); }
/// <summary>
/// Each Reset method from here down returns one field of module load state to its starting value:
/// counters to 0, flags to false, and progress states to Uninitialized.
/// </summary>
internal static void ResetDomainInitialized() { DomainInitialized = 0; }
/// <summary>
/// Setting DomainUnloading back to 0 reopens the Interlocked.Exchange gate in DomainUnload, so a
/// later unload event would run its body again.
/// </summary>
internal static void ResetDomainUnloading() { DomainUnloading = 0; }
internal static void ResetDefaultDomainFlag() { IsDefaultDomain = false; }
/// <summary>
/// The four progress fields reset here (vtables, native, per-process and per-appdomain) all go back
/// to Uninitialized, the state they start from before any load stage runs.
/// </summary>
internal static void ResetVtablesState() { VtablesState = CrtImplementationDetails.Progress.State.Uninitialized; }
internal static void ResetNativeState() { NativeState = CrtImplementationDetails.Progress.State.Uninitialized; }
internal static void ResetPerProcessState() { PerProcessState = CrtImplementationDetails.Progress.State.Uninitialized; }
internal static void ResetPerAppDomainState() { PerAppDomainState = CrtImplementationDetails.Progress.State.Uninitialized; }
/// <summary>
/// The message is stored in the handle before the step runs. If InitializeDefaultDomain throws
/// inside Initialize's try, the catch there reads this text through GetHandleTarget and passes it
/// to ThrowModuleLoadException.
/// </summary>
internal static unsafe void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* methodContext) { SetHandleTarget((gcroot*)methodContext, "The C++ module failed to load while attempting to initialize the default appdomain.\n"); InitializeDefaultDomain(); }
/// <summary>
/// Same pattern as InitializeDefaultAppDomain: the failure message is set first, then DomainUnload
/// is registered so that it runs when the domain unloads.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
internal static unsafe void RegisterDomainUnload(CrtImplementationDetails.LanguageSupport* methodContext) { SetHandleTarget((gcroot*)methodContext, "The C++ module failed to load during registration for the unload events.\n"); AddUnloadHandler(new System.EventHandler(DomainUnload)); }
/// <summary>
/// Thin wrapper so that Cleanup runs the same app exit callback that DomainUnload calls directly.
/// </summary>
internal static void OnAppExit() { _app_exit_callback(); }
/// <summary>
/// Runs _exit_callback and clears PerProcessInitialized. The CRT is torn down with _cexit, and
/// __native_startup_state is set back to uninitialized, only when NativeInitializedByConstructor is
/// set. Because of that reset, NeedsNativeInitialization can report native setup as owed again.
/// NativeInitialized is cleared in every case. Always returns 0.
/// </summary>
internal static unsafe int NativeExitCallback(void* cookie) { _exit_callback(); PerProcessInitialized = false; if (NativeInitializedByConstructor) { _cexit(); __native_startup_state = __enative_startup_state.__uninitialized; NativeInitializedByConstructor = false; } NativeInitialized = false; return 0; }
/// <summary>
/// Runs only when DomainInitialized is nonzero. Interlocked.Exchange lets the first caller that
/// finds DomainUnloading at 0 through and sets it to 1, so repeat events do nothing. The decrement
/// result is captured before _app_exit_callback runs. UninitializeDefaultDomain follows only when
/// the count reached zero; for example, a count of 2 drops to 1 and the default domain is kept.
/// </summary>
[System.Runtime.ConstrainedExecution.PrePrepareMethod]
[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
internal static void DomainUnload(object source, System.EventArgs arguments) { if (DomainInitialized != 0 && System.Threading.Interlocked.Exchange(ref DomainUnloading, 1) == 0) { bool flag = System.Threading.Interlocked.Decrement(ref ModuleReferenceCount) == 0; _app_exit_callback(); if (flag) { UninitializeDefaultDomain(); } } }
/// <summary>
/// Undoes the increment made in Initialize when loading fails partway. A failure during cleanup is
/// passed to ThrowNestedModuleLoadException together with the original exception instead of replacing it.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
internal static unsafe void Cleanup(CrtImplementationDetails.LanguageSupport* methodContext, System.Exception innerException) { try { bool flag = System.Threading.Interlocked.Decrement(ref ModuleReferenceCount) == 0; OnAppExit(); if (flag) { UninitializeDefaultDomain(); } } catch (System.Exception e) { ThrowNestedModuleLoadException(innerException, e); } }
/// <summary>
/// SetHandleTarget comes first, so any failure reports this message unless a later stage replaces
/// it. The increment sits in the finally of an empty try, inside a constrained region, so it runs
/// to completion together with flag = true. flag then tells the catch whether Cleanup must undo the
/// increment. If Cleanup itself fails, its nested exception is thrown before
/// ThrowModuleLoadException is reached.
/// </summary>
[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
[System.Diagnostics.DebuggerStepThrough]
internal static unsafe void Initialize(CrtImplementationDetails.LanguageSupport* methodContext) { bool flag = false; System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions(); try { SetHandleTarget((gcroot*)methodContext, "The C++ module failed to load.\n"); System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions(); try { } finally { System.Threading.Interlocked.Increment(ref ModuleReferenceCount); flag = true; } RunLoadStages(methodContext); } catch (System.Exception exceptionObject) { if (flag) { Cleanup(methodContext, exceptionObject); } ThrowModuleLoadException(GetHandleTarget((gcroot*)methodContext), exceptionObject); } }
/// <summary>
/// Gives the context its GCHandle. This must run before SetHandleTarget or GetHandleTarget use the
/// context, and DestroyLanguageSupport releases it. Returns the same pointer.
/// </summary>
internal static unsafe CrtImplementationDetails.LanguageSupport* ConstructLanguageSupport(CrtImplementationDetails.LanguageSupport* methodContext) { AllocateHandle((gcroot*)methodContext); return methodContext; }
/// <summary>
/// Frees the handle that ConstructLanguageSupport allocated and zeroes the slot.
/// </summary>
internal static unsafe void DestroyLanguageSupport(CrtImplementationDetails.LanguageSupport* methodContext) { FreeHandle((gcroot*)methodContext); }
/// <summary>
/// GCHandle.Alloc(null) creates a normal handle with no target yet. Its value is stored as a 32-bit
/// int in the first four bytes of the context, and the other handle helpers read it back the same
/// way.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
internal static unsafe gcroot* AllocateHandle(gcroot* methodContext) { System.IntPtr handleValue = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null); *(int*)methodContext = (int)handleValue.ToPointer(); return methodContext; }
/// <summary>
/// Rebuilds the GCHandle from the stored int, frees it, and then writes 0 so that the slot no
/// longer holds the freed value.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
internal static unsafe void FreeHandle(gcroot* gcHandle) { nint handleValue = new System.IntPtr(*(int*)gcHandle); System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handleValue; handle.Free(); *(int*)gcHandle = 0; }
/// <summary>
/// Replaces the handle's target with s, which lets the stored message be swapped as loading moves
/// from stage to stage. Returns the same pointer so calls can be chained.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
internal static unsafe gcroot* SetHandleTarget(gcroot* methodContext, string s) { nint handleValue = new System.IntPtr(*(int*)methodContext); System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handleValue; handle.Target = s; return methodContext; }
/// <summary>
/// Reads back the string stored by SetHandleTarget. If no target was ever set, the handle still
/// holds the null it was allocated with, and the cast returns null.
/// </summary>
internal static unsafe string GetHandleTarget(gcroot* methodContext) { nint handleValue = new System.IntPtr(*(int*)methodContext); System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handleValue; return (string)handle.Target; }
/// <summary>
/// LockHandle holds a GCHandle as a raw value. When it is null, nothing is returned. Otherwise the
/// handle is rebuilt with GCHandle.FromIntPtr and returned boxed as a ValueType.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
internal static unsafe System.ValueType GetLockHandle() { return LockHandle == null ? null : (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(LockHandle)); }
/// <summary>
/// The lock counts as created exactly when GetLockObject returns non-null. EnterLock, ExitLock and
/// AcquireLock all rest on this test.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool IsLockCreated() { return GetLockObject() != null; }
/// <summary>
/// The lock object is created on the first reference only. Each later call just raises the count in
/// LockReferenceCount, which ReleaseLockReference lowers.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
internal static unsafe void AddLockReference() { if (!IsLockCreated()) { object obj = new object(); LockHandle = 0; SetLockObject(obj); LockReferenceCount = 0; } LockReferenceCount++; }
/// <summary>
/// Enters the monitor only when the lock object exists. The result tells the caller whether it now
/// holds the monitor and so owes a matching ExitLock.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool EnterLock() { bool flag = false; if (IsLockCreated()) { System.Threading.Monitor.Enter(GetLockObject()); flag = true; } return flag; }
/// <summary>
/// Monitor.Exit throws SynchronizationLockException when the calling thread does not hold the
/// monitor. This is only safe after an EnterLock call that returned true.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool ExitLock() { bool flag = false; if (IsLockCreated()) { System.Threading.Monitor.Exit(GetLockObject()); flag = true; } return flag; }
/// <summary>
/// Adds one reference, creating the lock object on the first call, and then reports whether it
/// exists. Each reference counted here is dropped by ReleaseLockReference.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static bool AcquireLock() { AddLockReference(); return IsLockCreated(); }
/// <summary>
/// The lock is released through FreeLockObject only when the last reference is dropped. Unbalanced calls drive
/// LockReferenceCount below zero, and then the release is never reached.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
internal static void ReleaseLockReference() { LockReferenceCount--; if (LockReferenceCount == 0) { FreeLockObject(); } }
/// <summary>
/// Allocates 128 bytes for 32 entries (128 / 32 = 4 bytes per entry) and stores the start through
/// _encode_pointer, so readers must decode it. Begin and end are set equal, which marks the list as
/// empty. Returns 1 only when AcquireLock succeeds; otherwise it returns 0 and allocates nothing.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
internal static unsafe int _initatexit_m() { bool flag = true; int result = 0; if (AcquireLock() == flag) { System.IntPtr table = System.Runtime.InteropServices.Marshal.AllocHGlobal(128); __onexitbegin_m = (delegate*<void>*)_encode_pointer(table.ToPointer()); __onexitend_m = __onexitbegin_m; __exit_list_size = 32u; result = 1; } return result; }
/// <summary>
/// Same setup as _initatexit_m, but for the app-domain exit list. It returns 1 even when
/// AcquireLock fails and no table was allocated.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
internal static unsafe int _initatexit_app_domain() { bool flag = true; if (AcquireLock() == flag) { System.IntPtr table = System.Runtime.InteropServices.Marshal.AllocHGlobal(128); __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(table.ToPointer()); __onexitend_app_domain = __onexitbegin_app_domain; __exit_list_size_app_domain = 32u; } return 1; }
/// <summary>
/// The module that defines ThisModule is the one whose metadata ResolveFunctionPointer resolves
/// tokens against.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
internal static System.ModuleHandle GetThisModuleHandle() { return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle; }
/// <summary>
/// The incoming pointer's value is treated as a metadata method token, cast to int, and resolved in
/// this module. The method's native entry point is returned as a function pointer.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken) { System.ModuleHandle moduleHandle = GetThisModuleHandle(); System.RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int)methodToken); System.IntPtr functionPointer = methodHandle.GetFunctionPointer(); return (delegate*<void*>)functionPointer.ToPointer(); }
/// <summary>
/// Every GetRuntimeClass method in this class returns the same DialogGetThisClass result, so these
/// methods do not tell the dialog classes apart.
/// </summary>
internal static unsafe CRuntimeClass* CtrlPanel1GetRuntimeClass() { return DialogGetThisClass(); }
/// <summary>
/// Binds nine control IDs to member controls. The members sit 2120 bytes apart, from 120 up to
/// 17080 (2240 - 120 = 2120). The members at 8600, 10720, 12840 and 14960 are the four whose state
/// the layout handlers below read and change.
/// </summary>
internal static unsafe void CtrlPanel1DoDataExchange(CCtrlPanel1* __this, CDataExchange* pDX) { DDX_Control(pDX, 118, (CWnd*)((nint)__this + 120)); DDX_Control(pDX, 120, (CWnd*)((nint)__this + 2240)); DDX_Control(pDX, 182, (CWnd*)((nint)__this + 4360)); DDX_Control(pDX, 160, (CWnd*)((nint)__this + 6480)); DDX_Control(pDX, 196, (CWnd*)((nint)__this + 8600)); DDX_Control(pDX, 198, (CWnd*)((nint)__this + 10720)); DDX_Control(pDX, 199, (CWnd*)((nint)__this + 12840)); DDX_Control(pDX, 130, (CWnd*)((nint)__this + 14960)); DDX_Control(pDX, 32116, (CWnd*)((nint)__this + 17080)); }
/// <summary>
/// Like every GetMessageMap in this class, this ignores __this and returns the class's own static
/// map.
/// </summary>
internal static unsafe AFX_MSGMAP* CtrlPanel1GetMessageMap(CCtrlPanel1* __this) { return CtrlPanel1GetThisMessageMap(); }
/// <summary>
/// The base OnInitDialog runs first; in MFC it calls UpdateData(FALSE) and so DoDataExchange, which
/// attaches the controls before buttons, tabs and panes are set up. Returning 1 lets Windows give
/// focus to the first control.
/// </summary>
internal static unsafe int CtrlPanel1OnInitDialog(CCtrlPanel1* __this) { DialogOnInitDialog((CDialog*)__this); CtrlPanel1InitButtons(__this); CtrlPanel1InitTabs(__this); CtrlPanel1InitPanes(__this); return 1; }
/// <summary>
/// For kind 0 the window at 17192 is shown (5) and the one at 17196 is hidden (0); kind 1 does the
/// reverse. Any other value, such as -1, changes nothing, and zero handles are skipped. For
/// example, tab 1 hides 17192 and shows 17196.
/// </summary>
internal static unsafe void CtrlPanel1ShowKind(CCtrlPanel1* __this, int iKind) { uint i, i1; if (iKind != 0) { if (iKind == 1) { i = (uint)(*(int*)((nint)__this + 17192)); if (i != 0u) { WndShowWindow(i, 0); } i1 = (uint)(*(int*)((nint)__this + 17196)); if (i1 != 0u) { WndShowWindow(i1, 5); } } } else { i = (uint)(*(int*)((nint)__this + 17192)); if (i != 0u) { WndShowWindow(i, 5); } i1 = (uint)(*(int*)((nint)__this + 17196)); if (i1 != 0u) { WndShowWindow(i1, 0); } } }
/// <summary>
/// Runs the About dialog modally and discards the button result.
/// </summary>
internal static unsafe void AboutDlgForward(CAboutDlg* __this) { DialogDoModal((CDialog*)__this); }
// Message handlers
internal static unsafe void CtrlPanel1OnLayout4(CCtrlPanel1* __this) { if (*(int*)((nint)__this + 9020) != 0) { if (*(int*)((nint)__this + 10720 + 132) != 0) { *(int*)((nint)__this + 10720 + 420) = 0; InvalidateRect(*(int*)((nint)__this + 10720 + 32), 0, 1); } if (*(int*)((nint)__this + 12840 + 132) != 0) { *(int*)((nint)__this + 12840 + 420) = 0; InvalidateRect(*(int*)((nint)__this + 12840 + 32), 0, 1); } if (*(int*)((nint)__this + 14960 + 132) != 0) { *(int*)((nint)__this + 14960 + 420) = 0; InvalidateRect(*(int*)((nint)__this + 14960 + 32), 0, 1); } CP2PCamLiveForPCView* view = g_P2PCamLiveForPCView; if (view != null) { VideoWndMgrSetMode((CVideoWndMgr*)((nint)view + 96), CVideoWndMgr.ENUM_MODE.MODE_4); CtrlPanel1SaveLayout(__this, 4); } } else if (*(int*)((nint)__this + 8600 + 132) != 0) { *(int*)((nint)__this + 8600 + 420) = 1; InvalidateRect(*(int*)((nint)__this + 8600 + 32), 0, 1); } }
/// <summary>
/// Same shape as OnLayout4 above. The test at 11140 is this handler's own member flag (10720 +
/// 420). When that flag is set, the flag at +420 of each other layout member is cleared and
/// repainted if that member's +132 is nonzero. Then, if the global view exists, the view switches
/// to MODE_6 and layout 6 is saved. When the flag is 0, the flag is only set back to 1 and
/// repainted; the mode stays unchanged.
/// </summary>
internal static unsafe void CtrlPanel1OnLayout6(CCtrlPanel1* __this) { if (*(int*)((nint)__this + 11140) != 0) { if (*(int*)((nint)__this + 8600 + 132) != 0) { *(int*)((nint)__this + 8600 + 420) = 0; InvalidateRect(*(int*)((nint)__this + 8600 + 32), 0, 1); } if (*(int*)((nint)__this + 12840 + 132) != 0) { *(int*)((nint)__this + 12840 + 420) = 0; InvalidateRect(*(int*)((nint)__this + 12840 + 32), 0, 1); } if (*(int*)((nint)__this + 14960 + 132) != 0) { *(int*)((nint)__this + 14960 + 420) = 0; InvalidateRect(*(int*)((nint)__this + 14960 + 32), 0, 1); } CP2PCamLiveForPCView* view = g_P2PCamLiveForPCView; if (view != null) { VideoWndMgrSetMode((CVideoWndMgr*)((nint)view + 96), CVideoWndMgr.ENUM_MODE.MODE_6); CtrlPanel1SaveLayout(__this, 6); } } else if (*(int*)((nint)__this + 10720 + 132) != 0) { *(int*)((nint)__this + 10720 + 420) = 1; InvalidateRect(*(int*)((nint)__this + 10720 + 32), 0, 1); } }
/// <summary>
/// Layout 9 version: its own flag is at 13260 (12840 + 420). The other three members are cleared,
/// and MODE_9 and layout 9 are applied when the view exists.
/// </summary>
internal static unsafe void CtrlPanel1OnLayout9(CCtrlPanel1* __this) { if (*(int*)((nint)__this + 13260) != 0) { if (*(int*)((nint)__this + 8600 + 132) != 0) { *(int*)((nint)__this + 8600 + 420) = 0; InvalidateRect(*(int*)((nint)__this + 8600 + 32), 0, 1); } if (*(int*)((nint)__this + 10720 + 132) != 0) { *(int*)((nint)__this + 10720 + 420) = 0; InvalidateRect(*(int*)((nint)__this + 10720 + 32), 0, 1); } if (*(int*)((nint)__this + 14960 + 132) != 0) { *(int*)((nint)__this + 14960 + 420) = 0; InvalidateRect(*(int*)((nint)__this + 14960 + 32), 0, 1); } CP2PCamLiveForPCView* view = g_P2PCamLiveForPCView; if (view != null) { VideoWndMgrSetMode((CVideoWndMgr*)((nint)view + 96), CVideoWndMgr.ENUM_MODE.MODE_9); CtrlPanel1SaveLayout(__this, 9); } } else if (*(int*)((nint)__this + 12840 + 132) != 0) { *(int*)((nint)__this + 12840 + 420) = 1; InvalidateRect(*(int*)((nint)__this + 12840 + 32), 0, 1); } }
/// <summary>
/// Layout 16 version: its own flag is at 15380 (14960 + 420). The other three members are cleared,
/// and MODE_16 and layout 16 are applied when the view exists.
/// </summary>
internal static unsafe void CtrlPanel1OnLayout16(CCtrlPanel1* __this) { if (*(int*)((nint)__this + 15380) != 0) { if (*(int*)((nint)__this + 8600 + 132) != 0) { *(int*)((nint)__this + 8600 + 420) = 0; InvalidateRect(*(int*)((nint)__this + 8600 + 32), 0, 1); } if (*(int*)((nint)__this + 10720 + 132) != 0) { *(int*)((nint)__this + 10720 + 420) = 0; InvalidateRect(*(int*)((nint)__this + 10720 + 32), 0, 1); } if (*(int*)((nint)__this + 12840 + 132) != 0) { *(int*)((nint)__this + 12840 + 420) = 0; InvalidateRect(*(int*)((nint)__this + 12840 + 32), 0, 1); } CP2PCamLiveForPCView* view = g_P2PCamLiveForPCView; if (view != null) { VideoWndMgrSetMode((CVideoWndMgr*)((nint)view + 96), CVideoWndMgr.ENUM_MODE.MODE_16); CtrlPanel1SaveLayout(__this, 16); } } else if (*(int*)((nint)__this + 14960 + 132) != 0) { *(int*)((nint)__this + 14960 + 420) = 1; InvalidateRect(*(int*)((nint)__this + 14960 + 32), 0, 1); } }
/// <summary>
/// Message 4875 (TCM_GETCURSEL) asks the tab control, whose handle is at 17112, for the selected
/// index; it returns -1 when nothing is selected. The value in hCtrl is stored at 17200 and then
/// passed to ShowKind, which ignores -1.
/// </summary>
internal static unsafe void CtrlPanel1OnTabSelChange(CCtrlPanel1* __this, tagNMHDR* pNMHDR, int* pResult) { int hCtrl = SendMessageW(*(int*)((nint)__this + 17112), 4875u, 0u, 0); *(int*)((nint)__this + 17200) = hCtrl; CtrlPanel1ShowKind(__this, hCtrl); *pResult = 0; }
/// <summary>
/// Ignores wParam and lParam. It refreshes the window at 17192, the one ShowKind shows for kind 0,
/// only when that handle is nonzero. Always returns 0.
/// </summary>
internal static unsafe int CtrlPanel1OnCustomMessage(CCtrlPanel1* __this, uint wParam, int lParam) { uint hCtrl = (uint)(*(int*)((nint)__this + 17192)); if (hCtrl != 0u) { PanelLocalDevRefresh(hCtrl); } return 0; }
/// <summary>
/// For message 256 (WM_KEYDOWN, read at offset 4 of tagMSG), keys 13 (Enter) and 27 (Esc), read
/// from wParam at offset 8, are swallowed by returning 1. This keeps CDialog from treating them as
/// OK or Cancel. All other messages go to the base handler.
/// </summary>
internal static unsafe int CtrlPanel1PreTranslateMessage(CCtrlPanel1* __this, tagMSG* pMsg) { if (*(int*)((nint)pMsg + 4) == 256) { switch (*(int*)((nint)pMsg + 8)) { default: return DialogPreTranslateMessage((CDialog*)__this, pMsg); case 13: case 27: return 1; } } return DialogPreTranslateMessage((CDialog*)__this, pMsg); }
/// <summary>
/// Pure reinterpretation: CRect shares tagRECT's four-int layout, so no data is copied.
/// </summary>
internal static unsafe tagRECT* RectAsTagRect(CRect* __this) { return (tagRECT*)__this; }
/// <summary>
/// Pairs with FreeMemory; anything obtained here must be released through FreeMemory, not through
/// the GC.
/// </summary>
internal static unsafe void* AllocateMemory(uint nSize) { return @new(nSize); }
/// <summary>
/// Writes cx at offset 0 and cy at offset 4, the same order SetRect uses for left and top.
/// </summary>
internal static unsafe CSize* InitSize(CSize* __this, int initCX, int initCY) { *(int*)__this = initCX; *(int*)((nint)__this + 4) = initCY; return __this; }
/// <summary>
/// Right (offset 8) minus left (offset 0); for example, left 10 and right 110 give 100. The result
/// is negative when right is less than left.
/// </summary>
internal static unsafe int RectWidth(CRect* __this) { return *(int*)((nint)__this + 8) - *(int*)__this; }
/// <summary>
/// Bottom (offset 12) minus top (offset 4), with the same sign rule as RectWidth.
/// </summary>
internal static unsafe int RectHeight(CRect* __this) { return *(int*)((nint)__this + 12) - *(int*)((nint)__this + 4); }
internal static unsafe void FreeMemory(void* p) { delete(p); }
// Runtime type information method
internal static unsafe CRuntimeClass* AboutDlgGetRuntimeClass() { return DialogGetThisClass(); }
#endregion
#region 7display/CCtrlPanel2
internal static unsafe void CtrlPanel2DoDataExchange(CCtrlPanel2* __this, CDataExchange* pDX) {  }
#endregion
#region 7display/dev_mgr/CDevInfo
/// <summary>
/// Assigns the seven strings to consecutive string members 4 bytes apart: 1652 + 6 × 4 = 1676 for
/// w6.
/// </summary>
internal static unsafe void DevInfoSetStrings(CDevInfo* __this, char* w0, char* w1, char* w2, char* w3, char* w4, char* w5, char* w6) { StringAssign((ATL.CStringT*)((nint)__this + 1652), w0); StringAssign((ATL.CStringT*)((nint)__this + 1656), w1); StringAssign((ATL.CStringT*)((nint)__this + 1660), w2); StringAssign((ATL.CStringT*)((nint)__this + 1664), w3); StringAssign((ATL.CStringT*)((nint)__this + 1668), w4); StringAssign((ATL.CStringT*)((nint)__this + 1672), w5); StringAssign((ATL.CStringT*)((nint)__this + 1676), w6); }
/// <summary>
/// Returns -1 when there is no session handle at 1584, or when StringIsEmpty reports the string at 1640 as
/// empty.
/// </summary>
internal static unsafe int DevInfoSendIOCtrl(CDevInfo* __this, int nIOType, byte* pIOCtrlData, uint nDataSize) { return *(int*)((nint)__this + 1584) != 0 && !StringIsEmpty((ATL.CSimpleStringT*)((nint)__this + 1640)) ? apiSendIOCtrl(*(int*)((nint)__this + 1584), nIOType, pIOCtrlData, nDataSize) : unchecked((int)0xFFFFFFFF); }
/// <summary>
/// Stores the 64-bit time value as is; GetTime reads it back unchanged.
/// </summary>
internal static unsafe ATL.CTime* InitTime(ATL.CTime* __this, long time) { *(long*)__this = time; return __this; }
#endregion
#region 7display/dev_mgr/CDevManageWifi
/// <summary>
/// 0x8007000E is E_OUTOFMEMORY and maps to a memory exception. Both MFC throw helpers throw, so the
/// OLE exception is reached only for other codes.
/// </summary>
internal static void ThrowHResultException(int hr) { if (hr == unchecked((int)0x8007000E)) { AfxThrowMemoryException(); } AfxThrowOleException(hr); }
// Runtime type information method
internal static unsafe CRuntimeClass* DevManageGetRuntimeClass() { return DialogGetThisClass(); }
#endregion
#region 7display/dev_mgr/CDevManageWifi
/// <summary>
/// Binds a single control, ID 32104, to the member at offset 124.
/// </summary>
internal static unsafe void DevManageWifiDoDataExchange(CDevManageWifi* __this, CDataExchange* pDX) { DDX_Control(pDX, 32104, (CWnd*)((nint)__this + 124)); }
internal static unsafe AFX_MSGMAP* DevManageWifiGetMessageMap(CDevManageWifi* __this) { return DevManageWifiGetThisMessageMap(); }
// Message handlers
internal static unsafe void DevManageWifiOnOK(CDevManageWifi* __this) { DialogOnOK((CDialog*)__this); }
#endregion
#region 7display/dev_mgr/CDevManage
/// <summary>
/// Message 323 (CB_ADDSTRING) goes to the handle at offset 32. The return value is the new item's
/// index, or a negative error code when the add fails.
/// </summary>
internal static unsafe int ComboBoxAddString(CComboBox* __this, char* lpszString) { return SendMessageW(*(int*)((nint)__this + 32), 323u, 0u, lpszString); }
/// <summary>
/// Forwards to WndMessageBox and returns the ID of the button that was pressed.
/// </summary>
internal static unsafe int ShowMessageBox(CWnd* __this, char* lpszText, char* lpszCaption, uint nType) { return WndMessageBox(__this, lpszText, lpszCaption, nType); }
// Runtime type information method
internal static unsafe CRuntimeClass* DevManageWifiGetRuntimeClass() { return DialogGetThisClass(); }
#endregion
#region 7display/dev_mgr/CDevModifyPasswd
internal static unsafe void DevModifyPasswdDoDataExchange(CDevModifyPasswd* __this, CDataExchange* pDX) {  }
internal static unsafe AFX_MSGMAP* DevModifyPasswdGetMessageMap(CDevModifyPasswd* __this) { return DevModifyPasswdGetThisMessageMap(); }
/// <summary>
/// Base OnInitDialog runs first, so the controls are attached before DevModifyPasswdInitControls
/// runs. Returns 1 to let Windows set focus.
/// </summary>
internal static unsafe int DevModifyPasswdOnInitDialog(CDevModifyPasswd* __this) { DialogOnInitDialog((CDialog*)__this); DevModifyPasswdInitControls(__this); return 1; }
// Message handlers
internal static unsafe void DevModifyPasswdOnOK(CDevModifyPasswd* __this) { DialogOnOK((CDialog*)__this); }
/// <summary>
/// True when the two strings differ, using the comparison in StringCompare.
/// </summary>
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool StringsDiffer(ATL.CStringT* str1, ATL.CStringT* str2) { return StringCompare(str1, StringGetString((ATL.CSimpleStringT*)str2)) != 0; }
#endregion
#region 7display/dev_mgr/CDlgDevInfo
// Runtime type information method
internal static unsafe CRuntimeClass* DlgDevInfoGetRuntimeClass() { return DialogGetThisClass(); }
#endregion
#region 7display/dev_mgr/CDlgDevInfo
/// <summary>
/// DDX_Text exchanges the text of control 215 with the string at offset 208. DDV_MaxChars must come
/// right after it, because it checks the control DDX_Text just prepared. On save it rejects text
/// longer than 20 characters; on load it limits the edit control to 20.
/// </summary>
internal static unsafe void DlgDevInfoDoDataExchange(CDlgDevInfo* __this, CDataExchange* pDX) { DDX_Control(pDX, 239, (CWnd*)((nint)__this + 116)); CDlgDevInfo* text = (CDlgDevInfo*)((nint)__this + 208); DDX_Text(pDX, 215, (ATL.CStringT*)text); DDV_MaxChars(pDX, (ATL.CStringT*)text, 20); }
internal static unsafe AFX_MSGMAP* DlgDevInfoGetMessageMap(CDlgDevInfo* __this) { return DlgDevInfoGetThisMessageMap(); }
// Message handlers
internal static unsafe void DlgDevInfoOnOK(CDlgDevInfo* __this) { DialogOnOK((CDialog*)__this); }
#endregion
#region 7display/dev_mgr/CListCtrl
/// <summary>
/// Message 4150 (LVM_SETEXTENDEDLISTVIEWSTYLE) with a wParam mask of 0 replaces all extended style
/// bits with dwNewStyle. The previous style is returned.
/// </summary>
internal static unsafe uint ListCtrlSetExtendedStyle(CListCtrl* __this, uint dwNewStyle) { return (uint)SendMessageW(*(int*)((nint)__this + 32), 4150u, 0u, (int)dwNewStyle); }
#endregion
#region 7display/dev_mgr/CDlgDevSchRec
// Runtime type information method
internal static unsafe CRuntimeClass* DlgDevSchRecGetRuntimeClass() { return DialogGetThisClass(); }
#endregion
#region 7display/dev_mgr/CDlgDevSchRec
internal static unsafe void DlgDevSchRecDoDataExchange(CDlgDevSchRec* __this, CDataExchange* pDX) {  }
internal static unsafe AFX_MSGMAP* DlgDevSchRecGetMessageMap(CDlgDevSchRec* __this) { return DlgDevSchRecGetThisMessageMap(); }
// Message handlers
internal static unsafe void DlgDevSchRecOnOK(CDlgDevSchRec* __this) { DialogOnOK((CDialog*)__this); }
/// <summary>
/// Ignores nFlags and point and gives the current message default processing.
/// </summary>
internal static unsafe void WndDefaultMouseHandler(CWnd* __this, uint nFlags, CPoint point) { WndDefault(__this); }
#endregion
#region 7display/dev_mgr/CRect
/// <summary>
/// Writes left, top, right and bottom at offsets 0, 4, 8 and 12, the layout RectWidth and
/// RectHeight read.
/// </summary>
internal static unsafe CRect* SetRect(CRect* __this, int l, int t, int r, int b) { *(int*)__this = l; *(int*)((nint)__this + 4) = t; *(int*)((nint)__this + 8) = r; *(int*)((nint)__this + 12) = b; return __this; }
// Runtime type information method
internal static unsafe CRuntimeClass* DlgEmailSettingGetRuntimeClass() { return DialogGetThisClass(); }
#endregion
#region 7display/dev_mgr/CDlgEmailSetting
internal static unsafe void DlgEmailSettingDoDataExchange(CDlgEmailSetting* __this, CDataExchange* pDX) {  }
internal static unsafe AFX_MSGMAP* DlgEmailSettingGetMessageMap(CDlgEmailSetting* __this) { return DlgEmailSettingGetThisMessageMap(); }
// Message handlers
internal static unsafe void DlgEmailSettingOnOK(CDlgEmailSetting* __this) { DialogOnOK((CDialog*)__this); }
#endregion
#region SysSettings
/// <summary>
/// Returns bit 2 of the int at offset 36 as 0 or 1. For example, a value of 6 (binary 110) gives 1,
/// and a value of 3 gives 0.
/// </summary>
internal static unsafe int SysSettingsGetUsbFlash(CSysSettings* __this) { return *(int*)((nint)__this + 36) >>> 2 & 1; }
#endregion
#region Flash
internal static unsafe void DlgFlashDoDataExchange(CDlgFlash* __this, CDataExchange* pDX) {  }
internal static unsafe AFX_MSGMAP* DlgFlashGetMessageMap(CDlgFlash* __this) { return DlgFlashGetThisMessageMap(); }
// Message handlers
internal static unsafe void DlgFlashOnTimer(CDlgFlash* __this, uint nIDEvent) { if (nIDEvent == 100u) { *(int*)((nint)__this + 124) += -1; if (*(int*)((nint)__this + 124) == 0) { PostMessageW(*(int*)((nint)__this + 32), 16u, 0u, 0); } } WndDefault((CWnd*)__this); }
/// <summary>
/// The timer handler above acts only on timer ID 100. Each tick lowers the count at 124 by one, and
/// the tick that makes it zero posts 16 (WM_CLOSE) to the dialog's own handle. Every timer message
/// still gets default processing.
/// </summary>
internal static unsafe void DlgFlashOnDestroy(CDlgFlash* __this) { WndOnDestroy((CWnd*)__this); }
/// <summary>
/// Same Enter and Esc filtering as the CtrlPanel1 handler: key-down messages for 13 or 27 return 1
/// and never reach the base handler.
/// </summary>
internal static unsafe int DlgFlashPreTranslateMessage(CDlgFlash* __this, tagMSG* pMsg) { if (*(int*)((nint)pMsg + 4) == 256 && (*(int*)((nint)pMsg + 8) == 27 || *(int*)((nint)pMsg + 8) == 13)) { return 1; } return DialogPreTranslateMessage((CDialog*)__this, pMsg); }
#endregion
#region Flash
// Runtime type information method
internal static unsafe CRuntimeClass* DlgFlashGetRuntimeClass() { return DialogGetThisClass(); }
#endregion
#region Lan
/// <summary>
/// Binds control 32123 to the member at offset 116.
/// </summary>
internal static unsafe void DlgLanSearchDoDataExchange(CDlgLanSearch* __this, CDataExchange* pDX) { DDX_Control(pDX, 32123, (CWnd*)((nint)__this + 116)); }
internal static unsafe AFX_MSGMAP* DlgLanSearchGetMessageMap(CDlgLanSearch* __this) { return DlgLanSearchGetThisMessageMap(); }
#endregion
#region Lan
// Runtime type information method
internal static unsafe CRuntimeClass* DlgLanSearchGetRuntimeClass() { return DialogGetThisClass(); }
#endregion
#region ListEvent
/// <summary>
/// Binds eight controls to members 84 bytes apart, from 116 up to 704 (200 - 116 = 84).
/// </summary>
internal static unsafe void DlgListEventDoDataExchange(CDlgListEvent* __this, CDataExchange* pDX) { DDX_Control(pDX, 32126, (CWnd*)((nint)__this + 116)); DDX_Control(pDX, 1102, (CWnd*)((nint)__this + 200)); DDX_Control(pDX, 1103, (CWnd*)((nint)__this + 284)); DDX_Control(pDX, 1104, (CWnd*)((nint)__this + 368)); DDX_Control(pDX, 1105, (CWnd*)((nint)__this + 452)); DDX_Control(pDX, 1143, (CWnd*)((nint)__this + 536)); DDX_Control(pDX, 1144, (CWnd*)((nint)__this + 620)); DDX_Control(pDX, 1145, (CWnd*)((nint)__this + 704)); }
internal static unsafe AFX_MSGMAP* DlgListEventGetMessageMap(CDlgListEvent* __this) { return DlgListEventGetThisMessageMap(); }
// Message handlers
internal static unsafe void DlgListEventOnButton(CDlgListEvent* __this) { DlgListEventSearch(__this); }
/// <summary>
/// Only writes 0 to the result; the notification is otherwise ignored.
/// </summary>
internal static unsafe void DlgListEventOnNotify(CDlgListEvent* __this, tagNMHDR* pNMHDR, int* pResult) { *pResult = 0; }
/// <summary>
/// Returns the 64-bit value that InitTime stored.
/// </summary>
internal static unsafe long GetTime(ATL.CTime* __this) { return *(long*)__this; }
/// <summary>
/// Valid indexes run from 0 to count - 1, with the count read from offset 8. The element address is
/// base (offset 4) + index × 4; for example, index 2 on base 0x1000 gives 0x1008. Any other index
/// throws through AfxThrowInvalidArgException, so the null return is not reached.
/// </summary>
internal static unsafe void** PtrArrayElementAt(CPtrArray* __this, int nIndex) { if (nIndex >= 0 && nIndex < *(int*)((nint)__this + 8)) { return (void**)(nint)(nIndex * 4 + *(int*)((nint)__this + 4)); } AfxThrowInvalidArgException(); return null; }
#endregion
#region PTZ
// Runtime type information method
internal static unsafe CRuntimeClass* DlgPTZGetRuntimeClass() { return DialogGetThisClass(); }
#endregion
#region PTZ
internal static unsafe void DlgPTZDoDataExchange(CDlgPTZ* __this, CDataExchange* pDX) {  }
internal static unsafe AFX_MSGMAP* DlgPTZGetMessageMap(CDlgPTZ* __this) { return DlgPTZGetThisMessageMap(); }
// Message handlers
internal static unsafe void DlgPTZOnDestroy(CDlgPTZ* __this) { KillTimer(*(int*)((nint)__this + 32), (uint)(*(int*)((nint)__this + 116))); WndOnDestroy((CWnd*)__this); }
/// <summary>
/// Same Enter and Esc filtering as CtrlPanel1PreTranslateMessage.
/// </summary>
internal static unsafe int DlgPTZPreTranslateMessage(CDlgPTZ* __this, tagMSG* pMsg) { if (*(int*)((nint)pMsg + 4) == 256 && (*(int*)((nint)pMsg + 8) == 27 || *(int*)((nint)pMsg + 8) == 13)) { return 1; } return DialogPreTranslateMessage((CDialog*)__this, pMsg); }
/// <summary>
/// Returns the default brush from WndOnCtlColor; no color is changed for any control.
/// </summary>
internal static unsafe HBRUSH__* DlgPTZOnCtlColor(CDlgPTZ* __this, CDC* pDC, CWnd* pWnd, uint nCtlColor) { return WndOnCtlColor((CWnd*)__this, pDC, pWnd, nCtlColor); }
/// <summary>
/// Clears the int at offset 152 before default processing, so the flag is 0 by the time the base
/// handling runs.
/// </summary>
internal static unsafe void DlgPTZOnLButtonUp(CDlgPTZ* __this, uint nFlags, CPoint point) { *(int*)((nint)__this + 152) = 0; WndDefault((CWnd*)__this); }
#endregion
#region RemoteInfo
// Runtime type information method
internal static unsafe CRuntimeClass* DlgRemoteInfoGetRuntimeClass() { return DialogGetThisClass(); }
#endregion
#region RemoteInfo
/// <summary>
/// Binds control 239 to the member at offset 116.
/// </summary>
internal static unsafe void DlgRemoteInfoDoDataExchange(CDlgRemoteInfo* __this, CDataExchange* pDX) { DDX_Control(pDX, 239, (CWnd*)((nint)__this + 116)); }
// Message handlers
internal static unsafe void DlgRemoteInfoOnOK(CDlgRemoteInfo* __this) { DialogOnOK((CDialog*)__this); }
#endregion
#region RemoteSettings
// Runtime type information method
internal static unsafe CRuntimeClass* DlgRemoteSettingsGetRuntimeClass() { return DialogGetThisClass(); }
#endregion
#region RemoteSettings
/// <summary>
/// Binds five controls to members 84 bytes apart, from 116 up to 452.
/// </summary>
internal static unsafe void DlgRemoteSettingsDoDataExchange(CDlgRemoteSettings* __this, CDataExchange* pDX) { DDX_Control(pDX, 32122, (CWnd*)((nint)__this + 116)); DDX_Control(pDX, 32106, (CWnd*)((nint)__this + 200)); DDX_Control(pDX, 32108, (CWnd*)((nint)__this + 284)); DDX_Control(pDX, 32110, (CWnd*)((nint)__this + 368)); DDX_Control(pDX, 32112, (CWnd*)((nint)__this + 452)); }
internal static unsafe AFX_MSGMAP* DlgRemoteSettingsGetMessageMap(CDlgRemoteSettings* __this) { return DlgRemoteSettingsGetThisMessageMap(); }
#endregion
#region SysLogin
// Runtime type information method
internal static unsafe CRuntimeClass* DlgSysLoginGetRuntimeClass() { return DialogGetThisClass(); }
#endregion
#region SysLogin
/// <summary>
/// Binds control 2 to the member at 124 and control 196 to the member at 208.
/// </summary>
internal static unsafe void DlgSysLoginDoDataExchange(CDlgSysLogin* __this, CDataExchange* pDX) { DDX_Control(pDX, 2, (CWnd*)((nint)__this + 124)); DDX_Control(pDX, 196, (CWnd*)((nint)__this + 208)); }
/// <summary>
/// The PreTranslateMessage that follows differs from the other dialogs here. Enter (13) runs
/// DlgSysLoginDoLogin and is then swallowed, while Esc (27) is only swallowed.
/// </summary>
internal static unsafe AFX_MSGMAP* DlgSysLoginGetMessageMap(CDlgSysLogin* __this) { return DlgSysLoginGetThisMessageMap(); }
// Message handlers
internal static unsafe int DlgSysLoginPreTranslateMessage(CDlgSysLogin* __this, tagMSG* pMsg) { if (*(int*)((nint)pMsg + 4) == 256) { switch (*(int*)((nint)pMsg + 8)) { default: return DialogPreTranslateMessage((CDialog*)__this, pMsg); case 13: DlgSysLoginDoLogin(__this); return 1; case 27: return 1; } } return DialogPreTranslateMessage((CDialog*)__this, pMsg); }
#endregion
#region SysLoginPW
// Runtime type information method
internal static unsafe CRuntimeClass* DlgSysLoginPWGetRuntimeClass() { return DialogGetThisClass(); }
#endregion
#region SysLoginPW
internal static unsafe void DlgSysLoginPWDoDataExchange(CDlgSysLoginPW* __this, CDataExchange* pDX) {  }
#endregion
#region SysSettings
// Runtime type information method
internal static unsafe CRuntimeClass* DlgSysSettingsGetRuntimeClass() { return DialogGetThisClass(); }
#endregion
#region SysSettings
/// <summary>
/// The eight members still sit 84 bytes apart from 116 to 704, but IDs 1137 and 1138 fill 368 and
/// 452, while 1110, 1113 and 1180 fill 536, 620 and 704.
/// </summary>
internal static unsafe void DlgSysSettingsDoDataExchange(CDlgSysSettings* __this, CDataExchange* pDX) { DDX_Control(pDX, 1136, (CWnd*)((nint)__this + 116)); DDX_Control(pDX, 1121, (CWnd*)((nint)__this + 200)); DDX_Control(pDX, 1122, (CWnd*)((nint)__this + 284)); DDX_Control(pDX, 1110, (CWnd*)((nint)__this + 536)); DDX_Control(pDX, 1113, (CWnd*)((nint)__this + 620)); DDX_Control(pDX, 1180, (CWnd*)((nint)__this + 704)); DDX_Control(pDX, 1137, (CWnd*)((nint)__this + 368)); DDX_Control(pDX, 1138, (CWnd*)((nint)__this + 452)); }
internal static unsafe AFX_MSGMAP* DlgSysSettingsGetMessageMap(CDlgSysSettings* __this) { return DlgSysSettingsGetThisMessageMap(); }
// Message handlers
internal static unsafe void DlgSysSettingsOnOK(CDlgSysSettings* __this) { DialogOnOK((CDialog*)__this); }
#endregion
#region NiceSliderCtrl
/// <summary>
/// Calls DestroySliderCtrl on this control, treated as its slider base.
/// </summary>
internal static unsafe void NiceSliderCtrlCallBase(CNiceSliderCtrl* __this) { DestroySliderCtrl((CSliderCtrl*)__this); }
#endregion
#region VideoPlay
// Runtime type information method
internal static unsafe CRuntimeClass* DlgVideoPlayGetRuntimeClass() { return DialogGetThisClass(); }
#endregion
#region VideoPlay
internal static unsafe void DlgVideoPlayDoDataExchange(CDlgVideoPlay* __this, CDataExchange* pDX) {  }
internal static unsafe AFX_MSGMAP* DlgVideoPlayGetMessageMap(CDlgVideoPlay* __this) { return DlgVideoPlayGetThisMessageMap(); }
// Message handlers
internal static unsafe void DlgVideoPlayOnEvent(CDlgVideoPlay* __this) { DlgVideoPlayRelease(__this); WndDefault((CWnd*)__this); }
internal static unsafe void DlgVideoPlayOnNotify(CDlgVideoPlay* __this, tagNMHDR* pNMHDR, int* pResult) {  }
#endregion
}
