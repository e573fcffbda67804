using System;
using Autodesk.Windows;
using Autodesk.Windows.ToolBars;
using JalbeMex.InvAIRLookResources;
using Xunit;

// The quick access toolbar's persistence source keeps each ribbon's items and separators apart.
public class QatPersistenceTests
{
    [Fact]
    public void ItemsAndSeparators_AreKeptPerRibbon()
    {
        QatPersistentObjectSource source = new QatPersistentObjectSource();
        RibbonButton part = new RibbonButton { Id = "PartCmd" };
        RibbonSeparator separator = new RibbonSeparator();
        source.Add("Part", part);
        source.Add("Part", separator);

        Assert.Equal(new RibbonItem[] { part }, source.GetItems("Part"));
        Assert.Equal(new RibbonItem[] { separator }, source.GetSeparators("Part"));
        Assert.Empty(source.GetItems("Assembly"));

        // a separator held for any ribbon is named by the fixed cookie, whatever ribbon is current
        source.CurrentRibbon = "Assembly";
        Assert.Equal("RibbonSeparator", source.GetCookieForObject(separator));
        Assert.Null(source.GetCookieForObject(new RibbonSeparator()));

        RibbonButton replacement = new RibbonButton { Id = "NewPartCmd" };
        source.Replace("Part", part, replacement);
        Assert.Equal(new RibbonItem[] { replacement }, source.GetItems("Part"));
        Assert.Throws<InvalidOperationException>(() => source.Replace("Part", part, replacement));
    }

    [Fact]
    public void Separators_AreCollectedFromTheToolbarOnlyForFlaggedRibbons()
    {
        QatPersistentObjectSource source = new QatPersistentObjectSource();
        QuickAccessToolBarSource qat = new QuickAccessToolBarSource();
        RibbonSeparator separator = new RibbonSeparator();
        qat.Items.Add(separator);

        source.AddSeparators(qat, "Part");
        Assert.Empty(source.GetSeparators("Part"));

        source.CheckForSeparators("Part");
        source.AddSeparators(qat, "Part");
        source.AddSeparators(qat, "Part");
        Assert.Equal(new RibbonItem[] { separator }, source.GetSeparators("Part"));

        source.RemoveCheckForSeparators("Part");
        Assert.False(source.MustCheckForSeparators("Part"));
        Assert.Empty(source.GetSeparators("Part"));
        Assert.Throws<ArgumentNullException>(() => source.Add("", new RibbonButton()));
    }
}
