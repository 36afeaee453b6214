// C runtime and C++/CLI module pieces (stand-in): operator new/delete in a 32-bit arena, exit lists, module load stages.
using System;
using System.Runtime.InteropServices;

internal partial class Module1 {
#region Crt/Memory
[DllImport("libc", SetLastError = true)] private static extern nint mmap(nint addr, nuint length, int prot, int flags, int fd, nint offset);
private const uint ArenaSize = 256u << 20;
private static nint arenaNext, arenaEnd;
private static System.Collections.Generic.Dictionary<uint, System.Collections.Generic.Stack<nint>> freeBlocks;
/// <summary>
/// Operator new: zeroed memory from one arena mapped below 2 GiB, so its addresses fit the 32-bit
/// casts of the program. Each block keeps its size in the 8 bytes before it; delete gives it back.
/// </summary>
internal static unsafe void* @new(uint size) {
    lock (typeof(Module1)) {
        if (arenaEnd == 0) {
            freeBlocks = new System.Collections.Generic.Dictionary<uint, System.Collections.Generic.Stack<nint>>();
            nint p = mmap(0x10000000, ArenaSize, 3, 0x22, -1, 0);
            if (p == -1 || (long)p + ArenaSize > int.MaxValue) { throw new OutOfMemoryException("no memory below 2 GiB (mmap gave 0x" + ((long)p).ToString("x") + ")"); }
            arenaNext = p; arenaEnd = p + (nint)ArenaSize;
        }
        size = (size + 7u) & ~7u;
        nint block;
        // Unlike the C++ library's operator new, which does not clear memory and reports failure
        // with std::bad_alloc, this stub clears a reused block here and throws
        // OutOfMemoryException when the arena is full.
        if (freeBlocks.TryGetValue(size, out var stack) && stack.Count > 0) { block = stack.Pop(); for (uint i = 0; i < size; i += 4) { *(int*)(block + (nint)i) = 0; } }
        else { if (arenaNext + size + 8 > arenaEnd) { throw new OutOfMemoryException("arena full"); } *(uint*)arenaNext = size; block = arenaNext + 8; arenaNext += (nint)size + 8; }
        return (void*)block;
    }
}
internal static unsafe void delete(void* p) {
    if (p == null) { return; }
    // delete in this stub never returns memory to the system: the block is pushed on the free
    // stack for its rounded size, and only a later new of exactly that size reuses it.
    lock (typeof(Module1)) { uint size = *(uint*)((nint)p - 8); if (!freeBlocks.TryGetValue(size, out var stack)) { freeBlocks[size] = stack = new System.Collections.Generic.Stack<nint>(); } stack.Push((nint)p); }
}
internal static unsafe void ScalarDelete(void* p) { delete(p); }
internal static unsafe void ___CxxCallUnwindDelDtor(delegate*<void*, void> pDtor, void* pThis) { pDtor(pThis); }
#endregion
#region Crt/Exit lists
/// <summary>
/// A fixed cookie in this stub; the C runtime's _encode_pointer uses a value chosen per process.
/// </summary>
private static readonly nint pointerCookie = 0x2B992DDF;
internal static unsafe void* _encode_pointer(void* p) { return (void*)((nint)p ^ pointerCookie); }
internal static unsafe void* _decode_pointer(void* p) { return (void*)((nint)p ^ pointerCookie); }
/// <summary>
/// Appends to the app-domain exit list; -1 when it is full. Slots are handled as void** because
/// Mono cannot compile a local or field of pointer-to-function-pointer type.
/// </summary>
internal static unsafe int _atexit_m(delegate*<void> func) {
    void** begin = (void**)_decode_pointer(__onexitbegin_app_domain), end = (void**)_decode_pointer(__onexitend_app_domain);
    if (end - begin >= __exit_list_size_app_domain) { return -1; }
    *end = _encode_pointer(func);
    __onexitend_app_domain = _encode_pointer(end + 1);
    return 0;
}
/// <summary>Runs an exit list newest first; each entry is taken off before it runs.</summary>
internal static unsafe void _app_exit_callback() { while (__onexitbegin_app_domain != null && _decode_pointer(__onexitend_app_domain) > _decode_pointer(__onexitbegin_app_domain)) { void** end = (void**)_decode_pointer(__onexitend_app_domain) - 1; __onexitend_app_domain = _encode_pointer(end); ((delegate*<void>)_decode_pointer(*end))(); } }
internal static unsafe void _exit_callback() { while (__onexitbegin_m != null && _decode_pointer(__onexitend_m) > _decode_pointer(__onexitbegin_m)) { void** end = (void**)_decode_pointer(__onexitend_m) - 1; __onexitend_m = _encode_pointer(end); ((delegate*<void>)_decode_pointer(*end))(); } }
/// <summary>
/// The C runtime's _cexit runs the atexit lists before flushing; this one only flushes the two
/// console streams.
/// </summary>
internal static void _cexit() { Console.Out.Flush(); Console.Error.Flush(); }
internal static uint __native_dllmain_reason = uint.MaxValue, __native_vcclrit_reason = uint.MaxValue;
internal static __enative_startup_state __native_startup_state;
internal static bool PerProcessInitialized, NativeInitialized, NativeInitializedByConstructor, IsDefaultDomain;
internal static int DomainInitialized, DomainUnloading, ModuleReferenceCount;
internal static CrtImplementationDetails.Progress.State PerAppDomainState, NativeState, VtablesState, PerProcessState;
internal static uint __exit_list_size, __exit_list_size_app_domain;
internal static unsafe void* __onexitbegin_m, __onexitend_m, __onexitbegin_app_domain, __onexitend_app_domain;
internal static int LockHandle, LockReferenceCount;
#endregion
#region Crt/Module load
/// <summary>Module initializer of a mixed-mode assembly: runs the load stages once.</summary>
static unsafe Module1() { CrtImplementationDetails.LanguageSupport languageSupport; ConstructLanguageSupport(&languageSupport); try { Initialize(&languageSupport); } finally { DestroyLanguageSupport(&languageSupport); } }
internal static bool HasPerProcessData() { return true; }
internal static bool HasNativeCode() { return true; }
internal static void InitializeDefaultDomain() { if (NeedsNativeInitialization()) { __native_startup_state = __enative_startup_state.__initializing; } }
/// <summary>The load stages in order; each sets the text reported if it fails, then its state.</summary>
internal static unsafe void RunLoadStages(CrtImplementationDetails.LanguageSupport* methodContext) {
    SetHandleTarget((gcroot*)methodContext, "The C++ module failed to load during vtable initialization.\n");
    VtablesState = CrtImplementationDetails.Progress.State.Started; VtablesState = CrtImplementationDetails.Progress.State.Completed;
    IsDefaultDomain = AppDomain.CurrentDomain.IsDefaultAppDomain();
    if (IsDefaultDomain) { InitializeDefaultAppDomain(methodContext); }
    SetHandleTarget((gcroot*)methodContext, "The C++ module failed to load during native initialization.\n");
    NativeState = CrtImplementationDetails.Progress.State.Started;
    if (!NativeInitialized) {
        // The initializers register their destructors, so the app-domain exit list comes first.
        _initatexit_app_domain();
        InitShellType(); InitSizingBars(); InitArrGr(); InitArrGs();
        NativeInitialized = true; NativeInitializedByConstructor = true; __native_startup_state = __enative_startup_state.__initialized;
    }
    NativeState = CrtImplementationDetails.Progress.State.Completed;
    SetHandleTarget((gcroot*)methodContext, "The C++ module failed to load during process initialization.\n");
    PerProcessState = CrtImplementationDetails.Progress.State.Started; _initatexit_m(); PerProcessInitialized = true; PerProcessState = CrtImplementationDetails.Progress.State.Completed;
    SetHandleTarget((gcroot*)methodContext, "The C++ module failed to load during appdomain initialization.\n");
    PerAppDomainState = CrtImplementationDetails.Progress.State.Started; DomainInitialized = 1; PerAppDomainState = CrtImplementationDetails.Progress.State.Completed;
    RegisterDomainUnload(methodContext);
}
internal static unsafe void UninitializeDefaultDomain() { NativeExitCallback(null); }
internal static void SetLockObject(object lockObject) { LockHandle = (int)GCHandle.ToIntPtr(GCHandle.Alloc(lockObject)); }
internal static object GetLockObject() { return LockHandle == 0 ? null : GCHandle.FromIntPtr(new IntPtr(LockHandle)).Target; }
internal static void FreeLockObject() { if (LockHandle != 0) { GCHandle.FromIntPtr(new IntPtr(LockHandle)).Free(); LockHandle = 0; } }
internal static void ThrowModuleLoadException(string message, Exception innerException) { throw new ModuleLoadException(message, innerException); }
internal static void ThrowNestedModuleLoadException(Exception originalException, Exception cleanupException) { throw new ModuleLoadException("The C++ module failed to load and cleanup also failed.\n", new AggregateException(originalException, cleanupException)); }
internal static void AddUnloadHandler(EventHandler handler) { AppDomain.CurrentDomain.DomainUnload += handler; AppDomain.CurrentDomain.ProcessExit += handler; }
#endregion
}
/// <summary>The exception a module that fails to load throws.</summary>
internal class ModuleLoadException : Exception { internal ModuleLoadException(string message, Exception innerException) : base(message, innerException) { } }
