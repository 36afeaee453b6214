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
        if (freeBlocks.TryGetValue(size, out var stack) && stack.Count > 0) { block = stack.Pop(); for (uint i = 0; i < size; i += 4) { *(int*)(block + (nint)i) = 0; } }
        else { if (arenaNext + size + 8 > arenaEnd) { throw new OutOfMemoryException("arena full"); } *(uint*)arenaNext = size; block = arenaNext + 8; arenaNext += (nint)size + 8; }
        return (void*)block;
    }
}
internal static unsafe void delete(void* p) {
    if (p == null) { return; }
    lock (typeof(Module1)) { uint size = *(uint*)((nint)p - 8); if (!freeBlocks.TryGetValue(size, out var stack)) { freeBlocks[size] = stack = new System.Collections.Generic.Stack<nint>(); } stack.Push((nint)p); }
}
internal static unsafe void bhc(void* p) { delete(p); }
internal static unsafe void ___CxxCallUnwindDelDtor(delegate*<void*, void> pDtor, void* pThis) { pDtor(pThis); }
#endregion
#region Crt/Exit lists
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
internal static unsafe void _exit_callback() { while (iy != null && _decode_pointer(iz) > _decode_pointer(iy)) { void** end = (void**)_decode_pointer(iz) - 1; iz = _encode_pointer(end); ((delegate*<void>)_decode_pointer(*end))(); } }
internal static void _cexit() { Console.Out.Flush(); Console.Error.Flush(); }
internal static uint __native_dllmain_reason = uint.MaxValue, __native_vcclrit_reason = uint.MaxValue;
internal static __enative_startup_state __native_startup_state;
internal static bool ik, io, it, hw;
internal static int ib, hq, ip;
internal static c.Progress.State hu, hz, ie, ii;
internal static uint ix, __exit_list_size_app_domain;
internal static unsafe void* iy, iz, __onexitbegin_app_domain, __onexitend_app_domain;
internal static int ja, jb;
#endregion
#region Crt/Module load
/// <summary>Module initializer of a mixed-mode assembly: runs the load stages once.</summary>
static unsafe Module1() { c.LanguageSupport languageSupport; ConstructLanguageSupport(&languageSupport); try { Initialize(&languageSupport); } finally { DestroyLanguageSupport(&languageSupport); } }
internal static bool bdt() { return true; }
internal static bool bdu() { return true; }
internal static void bdw() { if (NeedsNativeInitialization()) { __native_startup_state = __enative_startup_state.__initializing; } }
/// <summary>The load stages in order; each sets the text reported if it fails, then its state.</summary>
internal static unsafe void bek(c.LanguageSupport* methodContext) {
    SetHandleTarget((h*)methodContext, "The C++ module failed to load during vtable initialization.\n");
    ie = c.Progress.State.Started; ie = c.Progress.State.Completed;
    hw = AppDomain.CurrentDomain.IsDefaultAppDomain();
    if (hw) { InitializeDefaultAppDomain(methodContext); }
    SetHandleTarget((h*)methodContext, "The C++ module failed to load during native initialization.\n");
    hz = c.Progress.State.Started;
    if (!io) {
        // The initializers register their destructors, so the app-domain exit list comes first.
        _initatexit_app_domain();
        cjd(); can(); cap(); cjb();
        io = true; it = true; __native_startup_state = __enative_startup_state.__initialized;
    }
    hz = c.Progress.State.Completed;
    SetHandleTarget((h*)methodContext, "The C++ module failed to load during process initialization.\n");
    ii = c.Progress.State.Started; _initatexit_m(); ik = true; ii = c.Progress.State.Completed;
    SetHandleTarget((h*)methodContext, "The C++ module failed to load during appdomain initialization.\n");
    hu = c.Progress.State.Started; ib = 1; hu = c.Progress.State.Completed;
    RegisterDomainUnload(methodContext);
}
internal static unsafe void ben() { NativeExitCallback(null); }
internal static void bez(object lockObject) { ja = (int)GCHandle.ToIntPtr(GCHandle.Alloc(lockObject)); }
internal static object bfa() { return ja == 0 ? null : GCHandle.FromIntPtr(new IntPtr(ja)).Target; }
internal static void bfb() { if (ja != 0) { GCHandle.FromIntPtr(new IntPtr(ja)).Free(); ja = 0; } }
internal static void cpz(string message, Exception innerException) { throw new ModuleLoadException(message, innerException); }
internal static void cqb(Exception originalException, Exception cleanupException) { throw new ModuleLoadException("The C++ module failed to load and cleanup also failed.\n", new AggregateException(originalException, cleanupException)); }
internal static void cqc(EventHandler handler) { AppDomain.CurrentDomain.DomainUnload += handler; AppDomain.CurrentDomain.ProcessExit += handler; }
#endregion
}
/// <summary>The exception a module that fails to load throws.</summary>
internal class ModuleLoadException : Exception { internal ModuleLoadException(string message, Exception innerException) : base(message, innerException) { } }
