using System;
using System.Linq;
using JalbeMex.InvAIRLookContent;
using JalbeMex.InvAIRLookResources;
using JalbeMex.InvAIRLookResources.Doc;
using Xunit;

// The document tabs keep the list of open windows that the application menu shows. The list is
// internal, and the window manager that holds it also joins the document items' previews, whose
// class does not load under Mono, so the test drives the list itself by reflection.
public class DocWindowsTests
{
    static DocTabItemData Window(string name, int windowIndex, long handle)
    {
        // mask 1 | 8 | 64: name, full path and window index
        return new DocTabItemData { mask = 73, FileName = name, FullPath = "/work/" + name + ".ipt", WindowIndex = windowIndex, Tag = new IntPtr(handle) };
    }

    [Fact]
    public void OpenWindows_FollowTheTabs()
    {
        object tabs = Activator.CreateInstance(typeof(DocTabItemData).Assembly.GetType("JalbeMex.InvAIRLookContent.Doc.DocWindows", true), true);
        Func<string, object[], object> call = (name, args) => tabs.GetType().GetMethod(name).Invoke(tabs, args);

        call("AddDoc", new object[] { Window("Part1", 0, 11) });
        call("AddDoc", new object[] { Window("Part1", 2, 12) });
        call("AddDoc", new object[] { Window("Part2", 0, 13) });
        call("ActivateDoc", new object[] { new IntPtr(12) });
        call("RemoveDoc", new object[] { new IntPtr(13) });

        IInvOpenWindowsSupplier supplier = (IInvOpenWindowsSupplier)tabs;
        MDIWindowInfo[] open = supplier.GetOpenWindows(JalbeMex.InvAIRLookContent.Doc.WindowStateFilter.OpenAndHidden).ToArray();
        Assert.Equal(new[] { "Part1", "Part1:2" }, open.Select(w => w.DisplayName));
        Assert.Equal(new[] { false, true }, open.Select(w => w.IsActive));
        Assert.Equal(new IntPtr(12), open[1].Id);
        Assert.Single(supplier.GetOpenWindows(1));
        Assert.False((bool)call("RemoveDoc", new object[] { new IntPtr(99) }));
    }

    [Fact]
    public void ClosingAnEarlierWindow_KeepsTheActiveOne()
    {
        object tabs = Activator.CreateInstance(typeof(DocTabItemData).Assembly.GetType("JalbeMex.InvAIRLookContent.Doc.DocWindows", true), true);
        Func<string, object[], object> call = (name, args) => tabs.GetType().GetMethod(name).Invoke(tabs, args);

        call("AddDoc", new object[] { Window("Part1", 0, 11) });
        call("AddDoc", new object[] { Window("Part2", 0, 12) });
        call("ActivateDoc", new object[] { new IntPtr(12) });
        call("RemoveDoc", new object[] { new IntPtr(11) });

        MDIWindowInfo[] open = ((IInvOpenWindowsSupplier)tabs).GetOpenWindows(0).ToArray();
        Assert.Equal(new[] { true }, open.Select(w => w.IsActive));
    }
}
