using System.Drawing;
using System.Linq;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Menus;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Controls;
using Xunit;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

// The document selector (made by the status bar, 057) lists the open documents as thumbnails at the
// bottom of the active window; clicking one makes its document the active one. The 2-D sheets are off
// (their strip's thumbnails are drawn by the host's renderer).
public class DocSelectorTests
{
    [Fact]
    public void DocSelector_ListsOpenDocuments_ClickActivatesOne()
    {
        FreewaySheet2D.Disabled = true;
        var app = new Application();
        var window = new ModelWindow();
        window.Resize(new Size(800, 600));
        FreewayDocument part = Open(app, "Bracket", window);
        FreewayDocument second = Open(app, "Housing", new ModelWindow());
        app.ActiveDocument = part;

        var selector = new DocSelector(app);
        selector.Show();

        Assert.Equal(2, selector.Items.Count);
        var items = Enumerable.Range(0, 2).Select(i => (DocSelectorItem)selector.Items.GetItem(i)).ToArray();
        Assert.Equal(new Document[] { part, second }, items.Select(i => i.Document));
        // thumbnails 100x112, 4 apart, centred 10 pixels above the window's bottom edge
        Assert.Equal(new Rectangle(298, 478, 100, 112), items[0].Bounds);
        Assert.Equal(new Rectangle(402, 478, 100, 112), items[1].Bounds);
        Assert.Contains(selector, window.HeadsUpDisplays);
        Assert.True(items.All(i => window.HeadsUpDisplays.Contains(i.ItemHUD)));

        var hit = (GraphicalMenuIdItem)items[1].ItemHUD.GetHitItem(new Point(50, 50));
        hit.OnClick(new PathedObject(hit));
        Assert.Same(second, app.ActiveDocument);

        // a closed document leaves the list
        part.Close();
        Assert.Equal(1, selector.Items.Count);
        Assert.Same(second, ((DocSelectorItem)selector.Items.GetItem(0)).Document);
    }

    static FreewayDocument Open(Application app, string name, ModelWindow window)
    {
        var doc = new FreewayDocument { DisplayName = name, DefaultWindow = window };
        window.ModelDocument = doc;
        app.Documents.Add(doc);
        return doc;
    }
}
