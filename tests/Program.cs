// The test runner: every public [Test] method of every SharpUnit TestCase in the QuasaRel
// assembly and in this one runs on a new instance between SetUp and TearDown; a thrown
// exception is a failure. Tests listed in known-failing.txt count as skipped while they
// fail, and fail the run once they pass.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SharpUnit;

public static class Program
{
    public static int Main(string[] args)
    {
        Dictionary<string, string> known = new Dictionary<string, string>();
        string listPath = Path.Combine(AppContext.BaseDirectory, "known-failing.txt");
        // Each line holds a test's full name, then an optional reason after the first space or
        // tab. Blank lines and lines starting with # are skipped, and a missing file means no test
        // is known.
        foreach (string line in File.Exists(listPath) ? File.ReadAllLines(listPath) : new string[0])
        {
            string entry = line.Trim();
            if (entry.Length == 0 || entry.StartsWith("#")) continue;
            int space = entry.IndexOfAny(new[] { ' ', '\t' });
            // A later line for the same name replaces the earlier one.
            known[space < 0 ? entry : entry.Substring(0, space)] = space < 0 ? "" : entry.Substring(space).Trim();
        }

        // The game's prefs and caches go to a folder of this run's own, not the player's.
        string folder = Directory.CreateTempSubdirectory("QuasaRelTests").FullName;
        // Set before any game code runs, so every path built from it lands in this folder.
        System.Environment.SetEnvironmentVariable("TMPDIR", folder);
        // The blank prefabs, as the start registers them.
        Prefabs.Register();
        string filter = args.Length > 0 ? args[0] : null;
        int passed = 0, failed = 0, skipped = 0;
        Assembly[] assemblies = { typeof(QuasaRelCard).Assembly, typeof(Program).Assembly };
        // Ordered by full name, so every run lists tests in the same order.
        foreach (Type type in assemblies.SelectMany(a => a.GetTypes())
                     .Where(t => typeof(TestCase).IsAssignableFrom(t) && !t.IsAbstract && t != typeof(TestCase))
                     .OrderBy(t => t.FullName))
        {
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance)
                         .Where(m => m.GetCustomAttribute<TestAttribute>() != null && m.GetParameters().Length == 0))
            {
                string name = type.FullName + "." + method.Name;
                // The first argument is matched as a substring of the full name. With none, every
                // test runs.
                if (filter != null && !name.Contains(filter)) continue;
                string error = Run(type, method);
                string reason;
                bool isKnown = known.TryGetValue(name, out reason);
                if (error == null && !isKnown) passed++;
                else if (error == null) { failed++; Console.WriteLine("FAIL " + name + ": passes, take it off known-failing.txt"); }
                else if (isKnown) { skipped++; Console.WriteLine("SKIP " + name + ": " + reason); }
                else { failed++; Console.WriteLine("FAIL " + name + ": " + error); }
            }
        }
        Console.WriteLine(passed + " passed, " + failed + " failed, " + skipped + " skipped");
        Directory.Delete(folder, true);
        return failed > 0 ? 1 : 0;
    }

    static string Run(Type type, MethodInfo method)
    {
        TestCase test;
        // A constructor that throws is a failure, and neither SetUp nor TearDown runs.
        try { test = (TestCase)Activator.CreateInstance(type); }
        catch (Exception e) { return Describe(e); }
        string error = null;
        try
        {
            test.SetUp();
            method.Invoke(test, null);
        }
        catch (Exception e) { error = Describe(e); }
        // TearDown runs even after SetUp or the test threw. Its own error is reported only when
        // none came before.
        try { test.TearDown(); }
        catch (Exception e) { error = error ?? Describe(e); }
        return error;
    }

    static string Describe(Exception e)
    {
        while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
        // The first stack line outside SharpUnit points at the test's own code, or is empty if
        // there is none.
        string frame = (e.StackTrace ?? "").Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0 && !l.Contains("SharpUnit.")) ?? "";
        return e.GetType().Name + ": " + e.Message + " " + frame;
    }
}
