namespace Autodesk.AutoCAD.Customization {
using System;
using System.Xml.Serialization;

  /// <summary>
  /// Items of the header's common configuration: the partial customization files.
  /// </summary>
  [XmlType]
  internal class CommonItems : CustomizationElement {

    PartialCuiFileCollection m_partialCuiFiles;

    public CommonItems ( CommonConfiguration par ) : base ( par ) {
      m_partialCuiFiles = new PartialCuiFileCollection (this);
    }

    public PartialCuiFileCollection PartialCuiFiles {
      get { return m_partialCuiFiles; }
    }

    internal override void PostProcess ( ElementBase par ) {
      base.PostProcess ( (CommonConfiguration)par );
      PartialCuiFiles.PostProcessCollection (this);
    }
  }

  /// <summary>
  /// The workspaces of the header.
  /// </summary>
  internal class WorkspaceCollection : CustomizationCollection {
    internal WorkspaceCollection ( HeaderSection owner ) : base ( owner ) {}
  }

  public class Workspace : CustomizationElement {
    internal Workspace ( ElementBase parent ) : base ( parent ) {}
  }

  /// <summary>
  /// Files the header refers to; the header holds it only when one is set.
  /// </summary>
  internal class FileReferences {}
}
