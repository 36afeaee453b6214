/*
 * Tests for the behaviour of Module1's helpers. Each test sets up raw memory through Module1.@new
 * at fixed offsets, calls one routine, and checks its result or its error path. The routines
 * covered are exit-time cleanup, the lock reference count, fitting a video tile, device info
 * strings and sends, DLL handle lookup, and the bounds-checked and error-mapping helpers.
 * Module1.Output is replaced with a StringWriter wherever a routine writes text, so that text can
 * be read back.
 */
using System;
using System.IO;
using _P2PCamLiveForPC;
using Xunit;

/// <summary>The rules, branches and error paths the jobs rest on.</summary>
public unsafe class RuleTests {
    /// <summary>
    /// Registered as an exit callback, so cleanup has a failure to report; its "cleanup" message is
    /// checked at the end of the test.
    /// </summary>
    static void Thrower() { throw new InvalidOperationException("cleanup"); }

    [Fact]
    public void CleanupFailureKeepsTheOriginalExceptionBesideItsOwn() {
        Module1.AddLockReference();
        Module1._atexit_m(&Thrower);
        var original = new Exception("load");
        var context = (CrtImplementationDetails.LanguageSupport*)Module1.@new(4);
        Module1.ConstructLanguageSupport(context);
        // Cleanup runs the registered callbacks; the test expects Thrower's failure to be wrapped
        // with the original, not to replace it.
        var e = Assert.Throws<ModuleLoadException>(() => Module1.Cleanup(context, original));
        Module1.DestroyLanguageSupport(context);
        // Destroying the context is expected to reset its first int to zero.
        Assert.Equal(0, *(int*)context);
        // The original exception comes first in the aggregate and the callback failure second.
        var both = Assert.IsType<AggregateException>(e.InnerException);
        Assert.Same(original, both.InnerExceptions[0]);
        Assert.Equal("cleanup", both.InnerExceptions[1].Message);
    }

    [Fact]
    public void LockReferencesCountUpAndDown() {
        Module1.AddLockReference();
        // The count is read after one add rather than assumed, since other tests in this class
        // also add references.
        int count = Module1.LockReferenceCount;
        Module1.AddLockReference();
        Assert.Equal(count + 1, Module1.LockReferenceCount);
        Module1.ReleaseLockReference();
        Assert.Equal(count, Module1.LockReferenceCount);
        // EnterLock and ExitLock must both return true; && would skip ExitLock if EnterLock
        // failed.
        Assert.True(Module1.EnterLock() && Module1.ExitLock());
    }

    [Fact]
    public void VideoTileKeepsFourToThreeAndClampsTheMargin() {
        App.Run();
        var tile = (CVideoWnd*)*(int*)((nint)Module1.g_P2PCamLiveForPCView + 96 + 64);
        // First case: a 240 high rect gives a 320 wide tile, and 42+320+42 = 404, so the tile is
        // centred. Second case: the 244 width leaves 240 inside a margin of 2 at each side, giving
        // a height of 180 and 60 above and below.
        foreach (var (size, expected) in new[] { ((404, 240), "42,0,362,240"), ((244, 300), "2,60,242,240"), ((320, 300), "2,31,318,269") }) {
            CRect rect;
            Module1.SetRect(&rect, 0, 0, size.Item1, size.Item2);
            Module1.VideoWndFitRect(tile, &rect);
            int* r = (int*)&rect;
            Assert.Equal(expected, $"{r[0]},{r[1]},{r[2]},{r[3]}");
            // The GDI object the tile indexes records the input rect and the fitted rect, joined
            // by " ^ ".
            Assert.Equal($"0,0,{size.Item1},{size.Item2} ^ {expected}", Module1.Rects(Module1.gdiObjects[*(int*)((nint)tile + 148)].Rects));
        }
    }

    [Fact]
    public void DevInfoKeepsSevenStringsAndSendsOnlyWithSessionAndUid() {
        var info = (CDevInfo*)Module1.@new(1680);
        string[] words = { "a", "b", "c", "d", "e", "f", "g" };
        fixed (char* w0 = words[0], w1 = words[1], w2 = words[2], w3 = words[3], w4 = words[4], w5 = words[5], w6 = words[6]) { Module1.DevInfoSetStrings(info, w0, w1, w2, w3, w4, w5, w6); }
        for (int i = 0; i < 7; i++) { Assert.Equal(words[i], Module1.GetString((void*)((nint)info + 1652 + 4 * i))); }
        var output = new StringWriter();
        Module1.Output = output;
        byte* data = stackalloc byte[4];
        // A send fails with -1 until both the session and the UID are set; only the third call
        // returns 0 and writes a line.
        Assert.Equal(-1, Module1.DevInfoSendIOCtrl(info, 3, data, 4));
        *(int*)((nint)info + 1584) = 5;
        Assert.Equal(-1, Module1.DevInfoSendIOCtrl(info, 3, data, 4));
        Module1.SetString((void*)((nint)info + 1640), "UID-1");
        Assert.Equal(0, Module1.DevInfoSendIOCtrl(info, 3, data, 4));
        Assert.Equal("sdk session 5 io control 3 (4 bytes)", output.ToString().Trim());
    }

    [Fact]
    public void DllWrapperFindsLoadsCachesAndRetriesAfterFailure() {
        string path = Path.Combine(Path.GetTempPath(), "p2pcam-wrapper-test.dll");
        File.WriteAllText(path, "");
        File.Delete(path + ".none");
        Module1.Output = new StringWriter();
        void* loader = Module1.@new(16), finder = Module1.@new(16), missing = Module1.@new(16);
        Module1.SetString((byte*)loader + 12, path);
        Module1.SetString((byte*)finder + 12, Path.GetFileName(path));
        Module1.SetString((byte*)missing + 12, path + ".none");
        HINSTANCE__* loaded = Module1.DllIsolationWrapperBaseGetModuleHandle((CDllIsolationWrapperBase*)loader);
        // Loading by full path sets the byte at offset 8; a second call then returns the same
        // handle.
        Assert.True(loaded != null && *((sbyte*)loader + 8) == 1);
        Assert.True(Module1.DllIsolationWrapperBaseGetModuleHandle((CDllIsolationWrapperBase*)loader) == loaded);
        // A wrapper given only the file name finds the module that is already loaded, and it
        // leaves that byte at 0.
        Assert.True(Module1.DllIsolationWrapperBaseGetModuleHandle((CDllIsolationWrapperBase*)finder) == loaded && *((sbyte*)finder + 8) == 0);
        // A failed lookup leaves the stored handle at zero, so once the file exists the next call
        // tries again and succeeds.
        Assert.True(Module1.DllIsolationWrapperBaseGetModuleHandle((CDllIsolationWrapperBase*)missing) == null && *((int*)missing + 1) == 0);
        File.WriteAllText(path + ".none", "");
        Assert.True(Module1.DllIsolationWrapperBaseGetModuleHandle((CDllIsolationWrapperBase*)missing) != null);
    }

    [Fact]
    public void HelpersCheckBoundsAndMapErrors() {
        int* array = (int*)Module1.@new(20);
        array[1] = (int)Module1.@new(16); array[2] = 4;
        // Element 3 lies 3 × 4 = 12 bytes past the data pointer in array[1], within the count of 4
        // in array[2].
        Assert.True(Module1.PtrArrayElementAt((CPtrArray*)array, 3) == (void**)(array[1] + 12));
        Assert.Throws<ArgumentException>(() => { Module1.PtrArrayElementAt((CPtrArray*)Module1.g_arrGr, 0); });
        Assert.Throws<ArgumentException>(() => { Module1.SizingControlBarArrayElementAt(Module1.g_arrSizingBars, -1); });
        __POSITION* position = null;
        Assert.Throws<ArgumentException>(() => { __POSITION* p = null; Module1.PtrListGetNext(null, &p); });
        Assert.Throws<OutOfMemoryException>(() => Module1.ThrowHResultException(unchecked((int)0x8007000E)));
        Assert.Equal(unchecked((int)0x80004005), Assert.Throws<System.Runtime.InteropServices.COMException>(() => Module1.ThrowHResultException(unchecked((int)0x80004005))).ErrorCode);
        var one = (ATL.CStringT*)Module1.@new(4); var other = (ATL.CStringT*)Module1.@new(4);
        Module1.SetString(one, "pass"); Module1.SetString(other, "pass");
        // Strings are compared by content: two separate allocations both holding "pass" do not
        // differ.
        Assert.False(Module1.StringsDiffer(one, other));
        Module1.SetString(other, "word");
        Assert.True(Module1.StringsDiffer(one, other));
        Assert.True(position == null);
    }
}
