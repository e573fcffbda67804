/*
 * Writes a debug dump of a document's material state through the inherited FIDebugMsgger output
 * helpers. DumpDoc runs the sections in a fixed order: the component hierarchy, occurrence paths,
 * bodies, the material handle table, protein materials, and finally the asset instances behind
 * every material it has gathered. The private helpers each print one kind of object. Every section
 * brackets its output in IncIndent/DecIndent pairs, so the indent level returns to where it
 * started.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;

using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.ProteinMaterialUtility;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIDwg
{
class FIDumpMaterialInfo : FIDebugMsgger
{
  public FIDumpMaterialInfo()
  {
  }

  public static void DumpDoc(FreewayDocument doc)
  {

    FIDebugMsgger.Init();

    OutputProp("DisplayName", doc.DisplayName, OutputPropPosition.eSingleLine);

    OutputSeparation("Dumping component hierarchy");
    IncIndent();
    // Recursion starts from the component instance of the 3D sheet's model, cast to the Freeway
    // type the helper expects.
    DumpHierarchy((FreewayComponentInstance)doc.Sheet3D.Model.ComponentInstance);
    DecIndent();

    OutputSeparation("Dumping component occurrence paths");
    IncIndent();
    PathedObjectSet pathes = doc.GetOccurrencePaths();
    int i = pathes.Count;
    OutputProp("Count", i.ToString(), OutputPropPosition.eLast);
    foreach (PathedObject p in pathes)
    {
      FIDebugMsgger.BeginOutputEntries();

      // Each path is written as one entry group: its document handle in hexadecimal (for example
      // 255 becomes "FF"), followed by the ID of each object along the path.
      var addr = doc.GetHandle((FreewayOccurrencePath) p);
      OutputEntry(addr.ToString("X").ToString());
      foreach (object o in p)
      {
        OutputEntry(GetObjId(o));
      }
      FIDebugMsgger.EndOutputEntries();
      
    }
    DecIndent();
    OutputSeparation("Dumping material on bodies");
    var bodies = new List<FreewayBody>();
    doc.RootComponent.GetAllBodies(true, ref bodies);
    IncIndent();
    i = bodies.Count;
    OutputProp("Count", i.ToString(), OutputPropPosition.eSingleLine);
    foreach(FreewayBody b in bodies)
      DumpBody(b);
    DecIndent();

    OutputSeparation("Dumping material handles");
    IncIndent();
    i = doc.ProteinMaterialHandles.Count;
    OutputProp("Count", i.ToString(), OutputPropPosition.eSingleLine);

    FIDebugMsgger.BeginOutputEntries();
    foreach (var ent in doc.ProteinMaterialHandles)
    {
      var addr = ent.Value;
      OutputPair(ent.Key, addr.ToString("X").ToString());
    }
    FIDebugMsgger.EndOutputEntries();

    DecIndent();

    OutputSeparation("Dumping protein materials of the doc");
    IncIndent();
    i = 0;
    // Materials are counted by enumerating the collection once and then printed by enumerating it
    // again.
    foreach(var m in doc.ProteinMaterials)
    {
      ++i;
    }
    OutputProp("Count", i.ToString(), OutputPropPosition.eSingleLine);
    foreach (var m in doc.ProteinMaterials)
    {
      OutputProp("ObjID", GetObjId(m));
    }
    DecIndent();

    // Builds a set that merges the document's materials with every ProteinMaterial key in the
    // inherited sObjId map, so materials known only there are dumped too. The Contains checks keep
    // each material only once.
    Set<ProteinMaterial> all_mtl_set = new Set<ProteinMaterial>();
    foreach (var m in doc.ProteinMaterials)
    {
      if (!all_mtl_set.Contains(m))
        all_mtl_set.Add(m);
    }
    foreach(var ent in sObjId)
    {
      var p = ent.Key as ProteinMaterial;
      if (p != null && !all_mtl_set.Contains(p))
        all_mtl_set.Add(p);
    }

    OutputSeparation("Dumping all material objects");
    IncIndent();
    i = all_mtl_set.Count;
    OutputProp("Count", i.ToString(), OutputPropPosition.eSingleLine);
    foreach(var m in all_mtl_set)
      DumpProteinMaterial(m);
    DecIndent();

    OutputSeparation("Dumping all AssetInstance objects");

    Set<IntPtr> assetInstances = new Set<IntPtr>();

    foreach (var m in all_mtl_set)
    {
      IntPtr assetInstacneIP = m.AssetInstance;

      IntPtr assetInstacneIP2 = assetInstacneIP;
      // A material with a zero AssetInstance falls back to a library lookup by LibraryName and
      // AssetDefinitionName. Pointers are deduplicated, so an asset shared by several materials is
      // dumped once; a zero result from the lookup is still added.
      if (assetInstacneIP == IntPtr.Zero)
        assetInstacneIP2 = MaterialLibraryUtil.GetAssetInstanceIntPtr(m.LibraryName, m.AssetDefinitionName);

      if (!assetInstances.Contains(assetInstacneIP2))
        assetInstances.Add(assetInstacneIP2);
    }
    
    foreach (var assetInstacneIP in assetInstances)
    {
      var ai = assetInstacneIP;
      OutputProp("AssetInstanceUIName", MaterialLibraryUtil.GetAssetInstanceName(assetInstacneIP), OutputPropPosition.eFirst);

      OutputProp("AssetInstance", ai.ToString(), OutputPropPosition.eLast);

      IncIndent();
      // The detailed dump is given the current indent level so its output nests under the name and
      // pointer lines.
      MaterialLibraryUtil.DumpAssetInstance(ai, GetIndentLevel());
      DecIndent();
    }

    
  }

  /// <summary>
  /// Writes the material's ID (GetObjId is called even when the material is null), its asset
  /// definition name only when it is not null, and then the resolution at the caller's chosen
  /// position.
  /// </summary>
  static void OutputProteinProps(ProteinMaterial m, ProteinMaterialResolution r, OutputPropPosition pos)
  {
    OutputProp("ProteinMaterial", GetObjId(m));
    if (m != null)
    {
      OutputProp("AssertDefinitionName", m.AssetDefinitionName);
    }

    OutputProp("ProteinMaterialResolution", ((ProteinMaterialResolution)r).ToString(), pos);
  }

  /// <summary>
  /// Recursively prints an instance, its child component and that component's bodies, then the
  /// referenced instances. Because of the two IncIndent calls, each level of recursion is indented
  /// twice more than its parent; both are undone before returning.
  /// </summary>
  static void DumpHierarchy(FreewayComponentInstance ci)
  {
    OutputProp(ci.FreewayDisplayName, GetObjId(ci), OutputPropPosition.eFirst);

    OutputProteinProps(ci.ProteinMaterial, ci.ProteinMaterialResolution, OutputPropPosition.eLast);

    IncIndent();
    var comp = (FreewayComponent)ci.Child;
    OutputProp(GetObjId(comp), comp.FreewayDisplayName, FIDebugMsgger.OutputPropPosition.eFirst);

    // If body entries follow, the component's properties end in the middle of the group; otherwise
    // the resolution line closes it.
    FIDebugMsgger.OutputPropPosition pos = (comp.Bodies.Count > 0) ? OutputPropPosition.eMiddle : OutputPropPosition.eLast;

    OutputProteinProps(comp.ProteinMaterial, comp.ProteinMaterialResolution, pos);

    if(comp.Bodies.Count > 0)
    {
      FIDebugMsgger.BeginOutputEntries();
      foreach (Body b in comp.Bodies)
      {
        OutputEntry(GetObjId(b));
      }
      FIDebugMsgger.EndOutputEntries();
    }

    IncIndent();
    foreach (var sci in comp.ReferencedComponentInstances)
    {
      DumpHierarchy((FreewayComponentInstance) sci);
    }
    DecIndent();

    DecIndent();
  }
  static void DumpProteinMaterial(ProteinMaterial m)
  {
    OutputProp("ObjID", GetObjId(m), OutputPropPosition.eFirst);
    OutputProp("LibraryName", m.LibraryName);
    OutputProp("AssetDefinitionName", m.AssetDefinitionName);

    // Prints the raw pointer, including zero, without the library fallback used later in DumpDoc.
    var ai = m.AssetInstance;
    OutputProp("AssetInstance", ai.ToString(), OutputPropPosition.eLast);
  }

  /// <summary>
  /// Marked unsafe because faces are resolved to native FACE pointers. Only faces whose Mesh
  /// material is set are listed, and their resolution is printed as the zero enum value.
  /// </summary>
  unsafe static void DumpBody(FreewayBody b)
  {
    OutputProp("ObjID", GetObjId(b), OutputPropPosition.eFirst);
    var sh = ((FreewayProviderInformationForBody)b.ProviderInformation).SolidHandle;
    OutputProp("hSolid", sh.ToString("X"));
    var count = b.Faces.Count;
    OutputProp("Face count", count.ToString());
    OutputProteinProps(b.ProteinMaterial, b.ProteinMaterialResolution, OutputPropPosition.eLast);

    IncIndent();
    foreach (var f in b.Faces)
    {
      if( ((Mesh)f).ProteinMaterial != null)
      {
        OutputProp("Face ObjID", GetObjId(f), OutputPropPosition.eFirst);
        var freewayFace = (FreewayProviderInformationForFace)f.ProviderInformation;
        OutputProp("Tag ID", freewayFace.mFaceID.ToString());
        // The face's tag ID is mapped to a native FACE pointer, which is then wrapped in an IntPtr
        // and printed in decimal, unlike hSolid, which is printed in hexadecimal.
        var asmFacePtr = FITagUtil.FIGetFaceFromTag(freewayFace.mFaceID);
        FACE* asmFace = (FACE*)asmFacePtr;
        IntPtr asmFaceIntPtr = new IntPtr(asmFace);
        OutputProp("ASM FACE", asmFaceIntPtr.ToString());
        OutputProteinProps(((Mesh)f).ProteinMaterial, (ProteinMaterialResolution)0, OutputPropPosition.eLast);
      }
    }
    DecIndent();
  }
}
}
