/*
 * Sorts MarkerInspectionRecords in ascending order by the MarkerIdentifier of the MarkerTableEntry
 * stored in each record's Tag.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Storage.Base;

namespace Autodesk.Catalyst.Components.Storage.Binary
{
    class StorageInspectionComparer : IComparer<MarkerInspectionRecord>
    {
        int IComparer<MarkerInspectionRecord>.Compare(MarkerInspectionRecord x, MarkerInspectionRecord y)
        {
            // A null record, or a Tag that is not a MarkerTableEntry, is treated as equal to any
            // other record instead of throwing.
            if (x == null)
            {
                return 0;
            }

            if (y == null)
            {
                return 0;
            }

            MarkerTableEntry xTag = x.Tag as MarkerTableEntry;
            MarkerTableEntry yTag = y.Tag as MarkerTableEntry;

            if (xTag == null)
            {
                return 0;
            }

            if (yTag == null)
            {
                return 0;
            }

            if (xTag.MarkerIdentifier < yTag.MarkerIdentifier)
            {
                return -1;
            }
            else if (xTag.MarkerIdentifier > yTag.MarkerIdentifier)
            {
                return 1;
            }

            return 0;
        }
    }
}
