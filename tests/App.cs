using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Input for the program: lines, and actions that run when the program asks for its next line.</summary>
sealed class Script : TextReader {
    readonly Queue<object> items;
    internal Script(object[] items) { this.items = new Queue<object>(items); }
    public override string ReadLine() {
        while (items.Count > 0) { object item = items.Dequeue(); if (item is Action action) { action(); } else { return (string)item; } }
        return null;
    }
}

/// <summary>Runs the program from its start with a script and gives what it printed.</summary>
static class App {
    internal static StringWriter Out;
    internal static string Run(params object[] script) {
        Out = new StringWriter();
        Module1.queue.Clear();
        Module1.modalWindows.Clear();
        Module1.Input = new Script(script);
        Module1.Output = Out;
        try { Module1.Main(); }
        finally { foreach (var w in Module1.windows.Values.Where(w => w.Parent == 0).ToList()) { Module1.DestroyWindow(w.Handle); } Module1.timers.Clear(); }
        return Out.ToString();
    }
    /// <summary>The newest window of that kind (and text).</summary>
    internal static int Window(string kind, string text = null) { return Module1.windows.Values.Where(w => w.Kind == kind && (text == null || w.Text == text)).Max(w => w.Handle); }
    internal static unsafe int Object(int hwnd) { return Module1.windows[hwnd].Object; }
    internal static int Count(string output, string pattern) { return Regex.Matches(output, pattern, RegexOptions.Multiline).Count; }
    internal static string Since(string output, string marker) { return output.Substring(output.LastIndexOf(marker, StringComparison.Ordinal)); }
}
