using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Services;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.PlugIn;
using Autodesk.Catalyst.Freeway.UI.ApplicationCommands;
using Xunit;
using ModellerApplication = Autodesk.Catalyst.Freeway.Components.Application.Objects.Application;

// The modeller's start stops at its time-out date (100), so the tests begin behind it: the modeller's
// application with this part's plug-in, which registers the commands; each runs by name.
public class ApplicationCommandsTests
{
    static ModellerApplication Start()
    {
        var app = new ModellerApplication();
        GC.SuppressFinalize(app);
        app.Initialize();
        IPlugIn plugIn = new ApplicationCommandsPlugIn();
        app.PlugIns.Add(plugIn);
        plugIn.OnActivate(app);
        plugIn.OnCreateCommands();
        return app;
    }

    [Fact]
    public void FileNew_RunByName_ClosesTheDrawingDatabaseAndAddsADocumentOfTheDefaultType()
    {
        var app = Start();
        app.RegisteredTypeFactories.Add(FreewayDocumentFactory.Instance);
        app.ServiceManager.RegisterService(new DocumentService(new RegisteredTypeManager(app.RegisteredTypeFactories).Query(Globals.RegisteredTypes.FreewayDocument)));
        int before = app.Documents.Count;
        // the command first closes the drawing database of the current document (025's native stand-in: none is open)
        app.CommandManager.Commands["FreewayFileNewCommand"].Execute();
        Assert.Equal(before + 1, app.Documents.Count);
        Assert.IsType<FreewayDocument>(app.Documents[before]);
    }

    [Fact]
    public void DocumentCommands_RunByName_SwitchActiveDocumentAndSetUnits()
    {
        var app = Start();
        var first = new FreewayDocument { DocDisplayName = "Part1" };
        var second = new FreewayDocument { DocDisplayName = "Part2" };
        first.RootComponent = new FreewayComponent(first);
        second.Storage.Filename = "/tmp/Part2.dwg";
        app.Documents.Add(first);
        app.Documents.Add(second);
        app.ActiveDocument = first;

        // units: the document takes the units handed to the command
        var units = new Units(first) { LengthDisplayUnit = LengthUnit.Inch };
        app.CommandManager.Commands["SetDocumentUnitsCommand"].Execute(units);
        Assert.Equal(LengthUnit.Inch, first.Units.LengthDisplayUnit);

        // active document: the application menu's document entry names the file to switch to
        var item = new ApplicationMenuDocuemntItem("doc") { FullName = "/tmp/Part2.dwg" };
        app.CommandManager.Commands["SetActiveDocumentCommand"].Execute(item);
        Assert.Same(second, app.ActiveDocument);
    }

    class FilterMode : Autodesk.Catalyst.Components.Framework.Selections.FilterSelectionMode
    {
        public Type Admits;
        public override bool IsAllowed(object pathEntry) { return Admits.IsInstanceOfType(pathEntry); }
        public override List<Type> GetSupportedTypes(Autodesk.Catalyst.Components.Framework.Selections.SelectionFilter filter) { return new List<Type> { Admits }; }
    }

    [Fact]
    public void SelectionFilterProxies_FollowTheSelectionMode()
    {
        var app = Start();
        var command = (CommandEmptyForSelectionFilter)app.CommandManager.Commands["SelectionFilterEmptyCommand"];
        var bodyFilter = command.AddSelectionFilterProxy("Body", new List<Type> { typeof(FreewayBody) });

        // the framework's selection-mode event: the body filter's check box follows what the mode admits
        app.EventManager.SelectionEvents.PushSelectionMode(new FilterMode { Admits = typeof(FreewayBody) });
        Assert.True(bodyFilter.Checked);
        app.EventManager.SelectionEvents.PushSelectionMode(new FilterMode { Admits = typeof(FreewayFace) });
        Assert.False(bodyFilter.Checked);
    }
}
