 
/*
 * Stores material definitions in a dictionary keyed by each definition's InternalName, so adding a
 * second definition with the same InternalName replaces the first. ParseXML builds definitions
 * from the Style children of a node and passes each through Add. Find and FindByDisplayName scan
 * the stored values one by one, and enumeration yields the values.
 */
using System;
using System.Collections;
using System.Xml;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Materials.Utility;

namespace Autodesk.Catalyst.Components.Materials.Objects
{
    public class MaterialDefinitions:  System.Collections.Generic.IEnumerable<MaterialDefinition>
    {
        /// <exclude/>
        private System.Collections.Generic.Dictionary<string,MaterialDefinition> mDictionaryMaterials;
        /// <exclude/>
        private string msInternalname = string.Empty;
        /// <exclude/>
        private StyleLocation meStyle = StyleLocation.kGlobalStyle;

        /// <exclude/>
        public MaterialDefinitions(string internalName, StyleLocation style)
        {
            this.msInternalname = internalName;
            this.meStyle = style;
            this.mDictionaryMaterials = new System.Collections.Generic.Dictionary<string, MaterialDefinition>();
        }

        /// <exclude/>
        internal void Add(MaterialDefinition mtl)
        {
            // An empty InternalName is rejected because it would become the dictionary key; a
            // non-empty duplicate silently overwrites the stored entry.
            if (mtl.InternalName.Length < 1)
            {
                throw new System.Exception("MaterialDefinition's InternalName mustn't empty.");
            }
            else
                mDictionaryMaterials[mtl.InternalName] = mtl;
        }
        /// <summary>
        /// Removes by the argument's InternalName, so a different instance stored under that name
        /// is removed too; an absent name leaves the collection unchanged.
        /// </summary>
        internal void Remove(MaterialDefinition mtl)
        {
            if (mtl.InternalName.Length < 1)
            {
                throw new System.Exception("MaterialDefinition's InternalName mustn't empty.");
            }
            else
                this.mDictionaryMaterials.Remove(mtl.InternalName);
        }

        /// <exclude/>
        public MaterialDefinition Find(string strInternalName)
        {
            if (strInternalName.Length < 1)
            {
                return null;
            }            

            // Compares each value's InternalName instead of using the key lookup, and returns the
            // first match in dictionary enumeration order, or null.
            System.Collections.Generic.Dictionary<string, MaterialDefinition>.Enumerator itor = mDictionaryMaterials.GetEnumerator();
            while (itor.MoveNext())
            {
                MaterialDefinition itorMat = (MaterialDefinition)itor.Current.Value;
                if (itorMat.InternalName == strInternalName)
                {
                    return itorMat;
                }
            }
            return null;
        }

        /// <exclude/>
        public MaterialDefinition FindByDisplayName(string displayName)
        {
            if (displayName.Length < 1)
            {
                return null;
            }

            // Display names are not keys and may repeat, so which of several equal names is
            // returned depends on dictionary enumeration order.
            System.Collections.Generic.Dictionary<string, MaterialDefinition>.Enumerator itor = mDictionaryMaterials.GetEnumerator();
            while (itor.MoveNext())
            {
                MaterialDefinition itorMat = (MaterialDefinition)itor.Current.Value;
                if (itorMat.DisplayName == displayName)
                {
                    return itorMat;
                }
            }
            return null;
        }

        /// <exclude/>
        internal bool ParseXML(XmlNode xmlnode, bool bLocal)
        {
            // Only direct children named Style are read. Each one gets the all-user folder path as
            // FullPath before it parses itself, and Add lets a later Style with the same
            // InternalName replace an earlier one. Returns true in every case.
            for (XmlNode child = xmlnode.FirstChild; null != child; child = child.NextSibling)
            {
                if ("Style" == child.Name)
                {
                    MaterialDefinition pMat = new MaterialDefinition();
                    pMat.FullPath = MaterialUtility.GetAllUserFloderPath();
                    pMat.ParseXML(child, bLocal);
                    this.Add(pMat);
                }
            }
            return true;
        }

        public IEnumerator<MaterialDefinition> GetEnumerator()
        {
            // Changing the collection through Add or Remove during enumeration makes the
            // dictionary enumerator throw InvalidOperationException.
            return mDictionaryMaterials.Values.GetEnumerator();
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return (IEnumerator)mDictionaryMaterials.Values.GetEnumerator();
        }
    }
}
