using System.Drawing;
using System.Globalization;
using System.Threading;
using PriveRo.Syvotro.Common.XmlBasedParser;
using Xunit;

public class XmlBasedDocumentTests
{
    [Fact]
    public void DocumentQueriesTypesAndStylesItsObjects()
    {
        XmlBasedDocument doc = new XmlBasedDocument();
        XmlBasedObject road = XmlBasedObject.GetObject("30,60 31,61", ObjectType.PolyLine, 2);
        road.SemanticCollection.Add(new SemanticEntry("name", "A1", typeof(object)));
        doc.Collection.Add(XmlBasedObject.GetObject("1,1", ObjectType.Point, 1));
        doc.Collection.Add(road);

        Assert.Equal(ObjectType.PolyLine, doc.GetMapType(2));
        Assert.Equal(ObjectType.Unknown, doc.GetMapType(7));
        Assert.Equal(1, doc.CountObjects(ObjectType.Point));
        Assert.Equal(1, doc.CountObjects(2));

        doc.DefineSemanticTypes("name", typeof(string));
        SemanticEntryCollection names = doc.GetEntriesByName("name");
        Assert.Single(names);
        Assert.Equal(typeof(string), names[0].EntryType);

        XmlBaseObjectStyle style = new XmlBaseObjectStyle(5, 2, ObjectStyleType.Dash, 255, Color.Red, Color.Blue);
        doc.SetStyles(style);
        Assert.Same(style, doc.Collection[0].Style);
        doc.SetDefaultStyles();
        Assert.Equal(3, doc.Collection[1].Style.Size);
    }

    [Fact]
    public void CoordinatesParseWithPeriodWhateverTheThreadCulture()
    {
        CultureInfo old = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
        try
        {
            XmlBasedCoordinateCollection coors = XmlBasedCoordinate.GetCoordinatesCollection(" 30.5,60.1 31,61,5 ");
            Assert.Equal(2, coors.Count);
            Assert.Equal(30.5, coors[0].X);
            Assert.Equal(60.1, coors[0].Y);
            Assert.Equal(0, coors[0].Z);
            Assert.Equal(5, coors[1].Z);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = old;
        }
    }

    [Fact]
    public void HexColourReadsSixDigitsOnly()
    {
        Color c = XmlBaseObjectStyle.HexStringRGBToColor("#FF8000");
        Assert.Equal(Color.FromArgb(255, 255, 128, 0).ToArgb(), c.ToArgb());
        Assert.Equal(Color.Empty, XmlBaseObjectStyle.HexStringRGBToColor("#FFF"));
    }
}
