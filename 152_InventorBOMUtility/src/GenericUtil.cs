/*
 * Builds lowercase string keys for BOM components: the owning document's full file name, followed
 * for virtual components by their property-set id. The ComponentDefinition overload compares the
 * definition's type number with a constant to decide whether to append that id. Both definition
 * overloads release the document COM reference they obtained.
 */
using System;
using System.Runtime.InteropServices;

using Inventor;

namespace InventorBOMUtility
{
    class GenericUtil
    {
        private const int VirtualComponentDefinitionType = 100675072;

        /// <summary>
        /// Example: document "C:\Parts\Asm.iam" and property-set id "{ABC}" give
        /// "c:\parts\asm.iam{abc}". A null definition gives "".
        /// </summary>
        public static string GetBOMComponentKey(Inventor.VirtualComponentDefinition virtualCompDef)
        {
            string BOMComponentKey = string.Empty;
            if (virtualCompDef != null)
            {
                // `as` yields null when Document is not an ApprenticeServerDocument, so the key is
                // then the property-set id alone.
                Inventor.ApprenticeServerDocument doc = virtualCompDef.Document as Inventor.ApprenticeServerDocument;
                BOMComponentKey = GetBOMComponentKey(doc);
                string PropertySetsId = virtualCompDef._PropertySetsId;
                BOMComponentKey += PropertySetsId;

                if (doc != null)
                {
                    Marshal.ReleaseComObject(doc);
                    doc = null;
                }
            }
            return BOMComponentKey.ToLower();
        }

        public static string GetBOMComponentKey(Inventor.ComponentDefinition compDef)
        {
            string BOMComponentKey = string.Empty;
            if (compDef != null)
            {
                Inventor.ApprenticeServerDocument doc = compDef.Document as Inventor.ApprenticeServerDocument;
                BOMComponentKey = GetBOMComponentKey(doc);

                // Only definitions whose Type equals the constant are cast and get the
                // property-set id appended; all others keep the file-name key.
                if (VirtualComponentDefinitionType == (int)compDef.Type)
                {
                    Inventor.VirtualComponentDefinition virtualCompDef = compDef as Inventor.VirtualComponentDefinition;
                    string PropertySetsId = virtualCompDef._PropertySetsId;
                    BOMComponentKey += PropertySetsId;
                }

                if (doc != null)
                {
                    Marshal.ReleaseComObject(doc);
                    doc = null;
                }
            }
            return BOMComponentKey.ToLower();
        }

        public static string GetBOMComponentKey(Inventor.ApprenticeServerDocument doc)
        {
            if (doc != null)
                return doc.FullFileName.ToLower();
            else
                return string.Empty;
        }
    }
}
