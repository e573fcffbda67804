using System;
using System.CodeDom;
using System.Collections.Generic;
using Cube.Recorder;
using Xunit;

public class CubeRecorderTests
{
    // Support types the generated test code calls; compiled together with it.
    const string Support = @"namespace Tests { using System;
public class TestFixtureAttribute : Attribute {} public class TestAttribute : Attribute {}
public class Button { public void Click(int n) { AppDomain.CurrentDomain.SetData(""clicked"", n); } }
public class Proxy { public Button Ok { get { return new Button(); } } }
public static class ProxyMonitor { public static T StartTest<T>(System.Reflection.MethodBase m) where T : new() { return new T(); }
 public static void ProcessException(Exception e) { throw e; } public static void TestCompleted() { AppDomain.CurrentDomain.SetData(""done"", true); } } }";

    static CodingUtilites NewRecorder(List<string> notes)
    {
        return new CodingUtilites("RecordedTest", "Tests", "Run", "Proxy", Language.CSharp, BracingStyle.C,
            "System; System.Reflection", "v4.0", "TestFixture", "Test", "proxy", notes.Add);
    }

    static void AssertInOrder(string text, params string[] parts)
    {
        int at = 0;
        foreach (string p in parts)
        {
            at = text.IndexOf(p, at, StringComparison.Ordinal);
            Assert.True(at >= 0, "missing or out of order: " + p + "\n" + text);
        }
    }

    [Fact]
    public void AddAPICodeGoesIntoTheTryBlockOfTheGeneratedTest()
    {
        var cu = NewRecorder(new List<string>());
        var args = new CodeGenerationArgs();
        args.VariableDeclarations.Add(CodingUtilites.CreateApiVariableInitialization<IDisposable>(args.Imports));
        args.Expressions.Add(new CodeExpressionStatement(CodingUtilites.FactoryMethodInvoke(typeof(IDisposable), typeof(IDisposable).GetMethod("Dispose"))));
        args.Imports.Add(new CodeNamespaceImport("System.Reflection"));

        Assert.Contains("disposable.Dispose();", cu.AddAPICode(args));
        cu.AddAPICode(args);
        string code = cu.GetCode();

        AssertInOrder(code, "using System;", "using System.Reflection;", "[TestFixture()]", "public class RecordedTest", "[Test()]",
            "Proxy proxy = ProxyMonitor.StartTest<Proxy>(MethodBase.GetCurrentMethod());", "try",
            "IDisposable disposable = TestServiceFactory.GetServiceProxy<IDisposable>(proxy.Proxy.AUTProcess.Id);",
            "disposable.Dispose();", "disposable.Dispose();", "catch (Exception ex)", "ProxyMonitor.ProcessException(ex);",
            "finally", "ProxyMonitor.TestCompleted();");
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(code, "IDisposable disposable ="));
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(code, "using System.Reflection;"));
    }

    [Fact]
    public void RecordingCallbacksAddCallsAndCollapseValueChanges()
    {
        var notes = new List<string>();
        var cu = NewRecorder(notes);
        CodingUtilites.OnInvoked("proxy.Ok", "Click", 1, "a");
        CodingUtilites.OnPureInvoke("proxy.Ok", "Click");
        CodingUtilites.OnValueChange("proxy.Text", "SetValue", "x");
        CodingUtilites.OnValueChange("proxy.Text", "SetValue", "xy");
        CodingUtilites.OnSelect("proxy.List.Item", "Select");
        CodingUtilites.OnExpand("proxy.Tree", "Expand");
        CodingUtilites.OnToggle("proxy.Box", "Toggle", DayOfWeek.Monday);
        string code = cu.GetCode();

        AssertInOrder(code, "proxy.Ok.Click(1, \"a\");", "proxy.Ok.Invoke();", "proxy.Text.SetValue(\"xy\");",
            "proxy.List.Item.Select();", "proxy.Tree.Expand();", "proxy.Box.Toggle(DayOfWeek.Monday);", "catch");
        Assert.DoesNotContain("SetValue(\"x\")", code);
        Assert.Equal(7, notes.Count);
        Assert.Equal("proxy.Text.SetValue(\"x\")", notes[2]);
    }

    [Fact]
    public void ARecordedCallWithANullArgumentPassesNull()
    {
        var cu = NewRecorder(new List<string>());
        CodingUtilites.OnInvoked("proxy.Text", "SetValue", "a", null);
        Assert.Contains("proxy.Text.SetValue(\"a\", null);", cu.GetCode());
    }

    [Fact]
    public void CodeGenerationArgsSurviveBase64RoundTrip()
    {
        var args = new CodeGenerationArgs();
        args.VariableDeclarations.Add(new CodeVariableDeclarationStatement(typeof(int), "count", new CodePrimitiveExpression(3)));
        args.Expressions.Add(new CodeExpressionStatement(CodingUtilites.CreateMethodInvokeExpression("Console", "WriteLine", new CodingUtilites.ParamRef("count"))));
        args.Imports.Add(new CodeNamespaceImport("System.IO"));
        args.VariableDeclarations.Add(CodingUtilites.CreateApiVariableInitialization<IDisposable>(args.Imports));

        string text = CodingUtilites.SerializeCodeGenerator(args);
        CodeGenerationArgs back = CodingUtilites.DeserializeCodeGenerator(text);

        Assert.Equal(NewRecorder(new List<string>()).AddAPICode(args), NewRecorder(new List<string>()).AddAPICode(back));
        Assert.Equal("System.IO", back.Imports[0].Namespace);

        // a stream holding anything but code generation data is refused, not built
        var other = new System.IO.MemoryStream();
        new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(other, new Version(1, 2));
        Assert.Throws<System.Runtime.Serialization.SerializationException>(() => CodingUtilites.DeserializeCodeGenerator(Convert.ToBase64String(other.ToArray())));
    }

    [Fact]
    public void RecordedTestCompilesAndRuns()
    {
        var cu = NewRecorder(new List<string>());
        CodingUtilites.OnInvoked("proxy.Ok", "Click", 7);
        cu.CreateEntryPointMembers();
        string code = cu.GetCode() + Support;

        var results = CodeCompiler.Compile(Language.CSharp, "v4.0", code, "System.dll");
        Assert.False(results.Errors.HasErrors);
        results.CompiledAssembly.GetType("Tests.RecordedTest").GetMethod("Main").Invoke(null, null);
        Assert.Equal(7, AppDomain.CurrentDomain.GetData("clicked"));

        AppDomain.CurrentDomain.SetData("done", null);
        Assert.Empty(new CodeRunner().Run(Language.CSharp, "v4.0", code, new List<string> { "System.dll" }, "Tests.RecordedTest", "Main"));
        Assert.Equal(true, AppDomain.CurrentDomain.GetData("done"));
    }

    [Fact]
    public void CompileBuildsClassCodeWithoutAnEntryPoint()
    {
        var results = CodeCompiler.Compile(Language.CSharp, "v4.0", "public class A { public static int Two() { return 2; } }", "System.dll");
        Assert.False(results.Errors.HasErrors);
        Assert.Equal(2, results.CompiledAssembly.GetType("A").GetMethod("Two").Invoke(null, null));
    }

    [Fact]
    public void CodeRunnerReportsCompileErrorsAndMissingEntries()
    {
        string[] errors = new CodeRunner().Run(Language.CSharp, "v4.0", "class A { void M() { int x = } }", new List<string>(), "A", "M");
        Assert.StartsWith("Line 1 : Column", Assert.Single(errors));
        Assert.Contains("ERRROR:  CS1525", errors[0]);

        errors = new CodeRunner().Run(Language.CSharp, "v4.0", "public class A { }", new List<string>(), "A", "M");
        Assert.StartsWith("NullReferenceException: ", Assert.Single(errors));
    }
}
