/*
 * Pairs a scan span with its region; RasterImage reassigns Neighborhood when regions merge while
 * linking rows.
 */
namespace Autodesk.Catalyst.Components.Display.Imaging
{
    internal class ScanSpanNeighborhood
    {
        public ScanSpan ScanSpan;
        public Neighborhood Neighborhood;
        

        public ScanSpanNeighborhood(ScanSpan scanSpan, Neighborhood neighborhood)
        {
            ScanSpan = scanSpan;
            Neighborhood = neighborhood;
        }
    }
}
