using System;
using Connectivity.Proxies.Document;
using Connectivity.Services.Document;
using Connectivity.Request.Document;
using Connectivity.Request.Document.Currency;
using Connectivity.Explorer.Document;
using Connectivity.Explorer.Document.Objects;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ResourceUtil = Connectivity.Explorer.ExtensionHandlerAutocad.Utilities;
using Connectivity.Common;
using ACA = Autodesk.AutoCAD.Interop;
using Connectivity.Client.Interfaces;
using System.IO;

namespace Connectivity.Explorer.ExtensionHandlerAutocad
{
  /// <summary>
  /// AutoCAD Rename extension handler for IxPDM.
  /// </summary>
  public class RenameExtensionHandler : IRenameExtensionHandler
  {
    AutocadRenameCache m_renameCache;

    /// <summary>
    /// Constructor.
    /// </summary>
    public RenameExtensionHandler()
    {
    }

    /// <summary>
    /// Nodes are compared by reference, so child must be the same node instance held in parent's
    /// dependency list.
    /// </summary>
    bool IsManualAttachment(PluginOperationNode parent, PluginOperationNode child)
    {
        foreach (PluginVersionDependency depend in parent.ChildDependencies)
        {
            // A file the user attached by hand keeps its reference unchanged.
            if ((depend.OperationNode == child) && depend.ManualAdd)
                return true;
        }
        return false;
    }

    /// <summary>
    /// We want the file rename/part number change operations to be done right away 
    /// in the AutoCAD Rename Extension Handler rather than waiting until the end of the whole
    /// rename/part number change IXP process. By doing that we can ensure all our xref's are 
    /// point to the same new filename or the same number instead of ending up with, for example,
    /// oldParent.dwg pointing to a.new.dwg, and a new.dwg pointing to a.new.dwg from the old xref 
    /// inside itself that will be updated later when it is processed in the extension handler.
    /// Also if we have multiple parents with the same child we want to make sure that all of the 
    /// parents get updated with the new renamed child.  Therefore, we compile the cache of rename
    /// operations in this method before doing the rename/part number change operations in our DoRename() 
    /// method.
    /// </summary>
    /// <param name="childFile"></param>
    /// <param name="newName"></param>
    /// <param name="updatePartNumber"></param>
    /// <param name="opNodes"></param>
    public void AcquireRename(Connectivity.Services.Document.File childFile, string newName, bool updatePartNumber, 
        List<PluginOperationNode> opNodes)
    {
      // The cache may already exist because GetDependents creates it when it registers config
      // files.
      if (m_renameCache == null)
      {
          m_renameCache = new AutocadRenameCache();
      }

        PluginOperationNode opChild = null;
        foreach (PluginOperationNode node in opNodes)
        {
          // Make sure that we do not add the same parent twice.
          // We will then check if the parent is the one specified
          // as the file we are renaming, and if it is set the name to 
          // be renamed for that parent node.
          if (!node.Processed &&
              node.FileVersion.File.Id == childFile.Id)
          {
            node.NewFileName = newName;
              opChild = node;
            break;
          }
        }

    // Precondition: opNodes must hold an unprocessed node for childFile. Otherwise opChild stays
    // null and this line throws.
    FileInfo fileInfoChild = new FileInfo(opChild.LocalPath);
    string childFileNameNew = fileInfoChild.DirectoryName + Path.DirectorySeparatorChar + newName;
    bool bDone = false;
    foreach (PluginOperationNode op in opNodes)
    {
        // Only the first shared-directory list registered for a path is kept.
        m_renameCache.AddSharedFiles(op);
      // Paths are compared without regard to case, so the child's own node is never registered as
      // a parent of itself.
      if (op.LocalPath.ToLower() != opChild.LocalPath.ToLower())
      {
        if (op.IsAutoPublishingDocumentation())
        {
          // As done in EDT client, do not change .dsd xrefs.
          continue;
        }

        // We check if this op is a manual attachment, which means that the user explicitly
        // added this file. We should not attempt to fix references from manually attached files.
        if (IsManualAttachment(op, opChild))
            continue;

        // The copy of the child happens while its parents are processed in PerformRename, so no
        // separate AddRename is needed when at least one parent is recorded.
        m_renameCache.AddReferenceReplace(opChild.LocalPath, childFileNameNew, op.LocalPath);
        bDone = true;
      }
    }
    // Special handling for Scenario where user chooses to rename a file 
    // that does not have any parents and the user choose not rename the files references
        if (!bDone)
      {
          m_renameCache.AddRename(opChild.LocalPath, childFileNameNew);
      }

      // Each config file of a renamed ACE project is treated as a parent of the project. It also
      // gets a new name with the project's old root replaced by the new one. For example, for Foo
      // renamed to Bar, Foo.x1 becomes Bar.x1.
      if (FixReferenceUtils.IsAceProjectFile(opChild.FileVersion.Name))
      {
        foreach (PluginVersionDependency vn in opChild.ChildDependencies)
        {
          if (FixReferenceUtils.IsAceConfigFile(vn.OperationNode.FileVersion.Name))
          {
            m_renameCache.AddReferenceReplace(opChild.LocalPath, childFileNameNew, vn.OperationNode.LocalPath);
            string configFileOldName = Path.GetFileNameWithoutExtension(opChild.FileVersion.Name);
            string configFileNewName = Path.GetFileNameWithoutExtension(childFileNameNew);
            vn.OperationNode.NewFileName = FileSystemRequest.ReplaceString(vn.OperationNode.FileVersion.Name,
                configFileOldName, configFileNewName);
          }
        }
      }
    }

    /// <summary>
    /// Performs the rename operation.
    /// </summary>
    /// <param name="progressNotifier"></param>
    /// <param name="renameResults"></param>
    /// <param name="mapProjectNodeUsed"></param>
    /// <returns></returns>
    public bool DoRename(IProgressNotifier progressNotifier, 
                         out List<RenameResult> renameResults,
                         out Dictionary<string, string> mapProjectNodeUsed)
    {
      // Always returned empty by this handler.
      mapProjectNodeUsed = new Dictionary<string,string>();

      // Nothing was acquired, so no results are produced and the method reports not canceled.
      if (m_renameCache == null)
      {
        renameResults = null;
        return false;
      }

      bool bCanceled = m_renameCache.PerformRename(progressNotifier, out renameResults);
      // Clearing the cache makes the next AcquireRename start a new batch. Without it, the next
      // call would repeat this batch's operations.
      m_renameCache = null;

      return bCanceled;
    }

    public bool PostProcess(IProgressNotifier progressNotifier, out List<RenameResult> renameResults)
    {
        renameResults = new List<RenameResult>();
        return false;
    }

    /// <summary>
    /// Gets the physical top-level child dependents (e.g. xrefs and images) of the specified FileVersion.
    /// Does not include 2nd-level dependents.
    /// </summary>
    /// <param name="fileVersion"></param>
    /// <param name="includeDwf"></param>
    /// <returns></returns>
    public List<PluginOperationNode> GetDependents(FileVersion fileVersion, bool includeDwf, 
                                                    ref GetFileVersionDependentsHelper fvdh)
    {
        List<PluginOperationNode> files;
        List<PluginOperationNode> parents;

        // Get the first level dependents.
        // Note: passing in null for the optional FilterParent delegate. 
        List<PluginOperationNode> dependents = RenameExtHandler.GetDependentOperationNodes(fileVersion, includeDwf, 
                                                                            (GetFileVersionDependentsHelper.FilterParentDelegate )null,
                                                                            ref fvdh, out files, out parents);  

      if (FixReferenceUtils.IsAceProjectFile(fileVersion.Name))
      {
        // When renaming .sld folder (AceCDProject file), we will need to rename associated .sld<number>
        // config files (AceCDConfig files) of that project. The association comes from the project file
        // containing information for the corresponding config files.  We need to include these .sld<number>
        // files to this dependents list manually. 

        PluginOperationNode parentNode = parents[0];
        // Every dependent that is neither a drawing nor an ACE project is taken to be a config
        // file of the project. It is registered in the cache and uses compound-document copy
        // naming.
        foreach (PluginOperationNode node in files)
        { 
            // See if node is a matching <file>.sld<number> file.
            if (!FixReferenceUtils.IsDwgFile(node.FileVersion.Name) &&
                !FixReferenceUtils.IsAceProjectFile(node.FileVersion.Name))
            {
                dependents.Add(node);
                if (m_renameCache == null)
                {
                    m_renameCache = new AutocadRenameCache();
                }
                m_renameCache.AddConfigFiles(node);
                node.CopyNameType = PluginOperationNode.GenCopyFileName.CompoundDoc;
            }
        }
      }
      else
      {
        // Any dependent other than the file itself that is not a DWG, DGN, ACE project or
        // project-class file blocks the rename with an exception.
        for (int i = 0; i < dependents.Count; ++i)
        {
          PluginOperationNode node = dependents[i];
          if ( (node.FileVersion.File.MasterId != fileVersion.File.MasterId) &&
               (!FixReferenceUtils.IsDwgFile(node.FileVersion.Name)) && 
               (!FixReferenceUtils.IsDgnFile(node.FileVersion.Name)) && 
                                !FixReferenceUtils.IsAceProjectFile(node.FileVersion.Name) &&
               (node.FileVersion.FileClass != Connectivity.Proxies.Document.DocumentServiceProxy.FileClassification.Project) )
          {
            string s = string.Format(ResourceUtil.GetString("renameFileParentRestriction"), 
                                        node.FileVersion.Name);
            throw new Exception(s);
          }
        }
      }
        fvdh.GetVirtualPaths(dependents);
        SetDefaultOpTypes(dependents);

        return dependents;
    }

    /// <summary>
    /// Get additional dependent files associated with the given file using different conditions
    /// </summary>
    /// <param name="parentOpNode"></param>
    /// <returns></returns>
    public List<PluginOperationNode> GetAdditionalDependents(PluginOperationNode parentOpNode)
    {
        List<PluginOperationNode> dependents = new List<PluginOperationNode>();

        return dependents;
    }

    /// <summary>
    /// Called after we receive response from the request thread indicating a success.
    /// </summary>
    /// <param name="renameResults"></param>
    public void OnRenameSucceeded(ref List<RenameResult> renameResults)
    {
    }

    /// <summary>
    /// Returns whether the reference from the parent to the child can be fixed.
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="child"></param>
    /// <returns></returns>
    public bool IsFixableDependent(PluginOperationNode parent, PluginOperationNode child)
    {
        return FixReferenceUtils.IsFixableDependent(parent.FileVersion.Name, child.FileVersion.Name);
    }

    /// <summary>
    /// Returns the reason why the file cannot be renamed, or null if it can be renamed.
    /// </summary>
    public string GetRenameFileRestriction(string fullFileName)
    {
        string restrictionReason = null;

        // Project files skip the drawing check below. A null result means the file can be renamed.
        if (FixReferenceUtils.IsAceProjectFile(fullFileName))
        {
            return restrictionReason;
        }

        // Config files are always refused on their own, since they are renamed together with their
        // project.
        if (FixReferenceUtils.IsAceConfigFile(fullFileName))
        {
            return Utilities.ResourceUtil.Format("renameFileIsAcadEConfig", Path.GetFileName(fullFileName));
        }

        DwgDatabase dwgDb = null;
        int status;
        try
        {
            dwgDb = new DwgDatabase(fullFileName, FileShare.ReadWrite, out status);
        }
        catch (Exception e)
        {
            // Any failure to open the drawing is reported as the restriction reason.
            return e.Message;
        }

        // Drawing is password protected
        if (status == 1203)
        {
            return ResourceUtil.GetString("renameFileIsProtectedByPassword");
        }

        bool bIsSupportedFileVersion = dwgDb.IsSupportedFileVersion();
        if (!bIsSupportedFileVersion)
        {
            dwgDb.Close();
            return ResourceUtil.GetString("renameACADOldVersion");
        }

        // Close database we opened
        dwgDb.Close();

        return restrictionReason;
    }

    /// <summary>
    /// Gets whether this is a file type which should have an IsRenameable haystack
    /// check done prior to renaming.
    /// </summary>
    /// <param name="fileVersion"></param>
    /// <returns></returns>
    public bool IsPrecheckRequired(FileVersion fileVersion)
    {
      if (FixReferenceUtils.IsDwgFile(fileVersion.Name) ||
          FixReferenceUtils.IsAceConfigFile(fileVersion.Name))
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Return true if Part Number is a supported Extended Property for the extensions handler
    /// </summary>
    /// <returns></returns>
    public bool SupportsPartNumber(string fileName)
    {
        return false;
    }

    /// <summary>
    /// Delegate to get if a file is a project file.
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public bool IsProjectFile(string fileName)
    {
        return false;
    }

    void SetDefaultOpTypes(List<PluginOperationNode> dependents)
    {
        // Precondition: dependents is non-empty and index 0 is the file being renamed.
        PluginOperationNode rootNode = dependents[0];
        rootNode.OperationType = PluginOperationNode.FileOperationType.RenameFile;

        FileVersion assocDwf = RequestWrapper.GetAssociatedDWFFileVersionRequestWrapper(rootNode.FileVersion);
        bool isAceFile = FixReferenceUtils.IsAceProjectFile(rootNode.FileVersion.Name);

        for (int i = 1; i < dependents.Count; ++i)
        {
            PluginOperationNode node = dependents[i];
            // Nodes already marked for rename keep that operation.
            if (node.OperationType == PluginOperationNode.FileOperationType.RenameFile)
            {
                continue;
            }

            // As a part of renaming, we require all sld files to exist in the same location. Hence, mark them for
            // update properly.
            if (isAceFile && FixReferenceUtils.IsAceConfigFile(node.FileVersion.Name))
            {
                node.OperationType = PluginOperationNode.FileOperationType.RenameFile;
            }
            else if (assocDwf != null && assocDwf.MasterId == node.FileVersion.MasterId)
            {
                // This is the .dwf file. Let the regular checkout handle this, as that does the translation
                // necessary.
                node.OperationType = PluginOperationNode.FileOperationType.RenameFile;
            }
            else
            {
                // Everything else only needs a writable copy so that its references can be
                // rewritten.
                node.OperationType = PluginOperationNode.FileOperationType.WritableCopy;
            }
        }
    }
  }

  /// <summary>
  /// Holds the result of a file rename in the rename result log.
  /// Also holds the state for that file's rename.
  /// </summary>
  class AutocadRenameFileResult : RenameResult
  {
    public AutocadRenameFileResult(string oldName, string newName, bool success)
    : base (oldName, newName, success)
    {
    }

    public override string Message
    {
      get
      {
        if (Success)
        {
          return string.Format(ResourceUtil.GetString("renameRenamed"),
                      StripOffPath(OldFileName), StripOffPath(NewFileName)) + "\r\n";
        }
        else
        {
          return string.Format(ResourceUtil.GetString("renameRenameError"), 
                      StripOffPath(OldFileName), StripOffPath(NewFileName)) + "\r\n";
        }
      }
    }
  }

  /// <summary>
  /// Reports the result of rewriting references inside a parent file; it has no new name.
  /// </summary>
  class AutocadRepairFileResult : RenameResult
  {
    string m_errorDetails;

    public AutocadRepairFileResult(string fileName, bool success)
      : base(fileName, string.Empty, success)
    {
      m_errorDetails = null;
    }

    public AutocadRepairFileResult(string fileName, bool success, string details)
      : base(fileName, string.Empty, success)
    {
      m_errorDetails = details;
    }

    public override string Message
    {
      get
      {
        if (Success)
        {
          return string.Format(ResourceUtil.GetString("renameRepaired"),
                                StripOffPath(OldFileName)) + "\r\n";
          }
        else
        {
          string returnString = string.Format(ResourceUtil.GetString("acadRepairError"),
                                StripOffPath(OldFileName));
          if (m_errorDetails != null)
          {
            returnString += " : " + m_errorDetails + "\r\n";
          }
          return returnString;
        }
      }
    }
  }

  /// <summary>
  /// Carries no file names; a null message falls back to the generic unknown-error text.
  /// </summary>
  class AutocadRenameErrorResult : RenameResult
  {
    string m_message;

    public AutocadRenameErrorResult()
      : base(null, null, false)
    {
      m_message = null;
    }

    public AutocadRenameErrorResult(string message)
      : base(null, null, false)
    {
      m_message = message;
    }

    public override string Message
    {
      get
      {
        if (m_message == null)
        {
          return ResourceUtil.GetString("renameUnknownError");
        }
        else
        {
          return m_message;
        }
      }
    }
  }

  /// <summary>
  /// This class collects all the necessary information for renaming
  /// directly registered Autocad Design Drawing Files (*.dwg) and
  /// Autocad Design Generic Files DGN *.dgn), in addition to other 
  /// referenced design files within a tree and their references.
  /// </summary>
  public class AutocadRenameCache
  {
      Dictionary<string, string> m_renameOps;
      Dictionary<string, List<ReferenceReplace>> m_parentXrefReplace;
      Dictionary<string, List<string>> m_renameSharedDirs = new Dictionary<string, List<string>>();
      List<string> m_children = new List<string>();
      List<string> m_configFiles = new List<string>();

      public AutocadRenameCache()
    {
        m_renameOps = new Dictionary<string, string>();
        m_parentXrefReplace = new Dictionary<string, List<ReferenceReplace>>();
    }

      /// <summary>
      /// The first registration for a path wins; later calls for the same path are ignored.
      /// </summary>
      public void AddSharedFiles(PluginOperationNode opNode)
      {
          if (!(m_renameSharedDirs.ContainsKey(opNode.LocalPath)))
          {
              m_renameSharedDirs[opNode.LocalPath] = opNode.SharedDirs;
          }
      }

      public void AddConfigFiles(PluginOperationNode evp)
      {
          // Config files are tracked by file name, not full path, so two files with the same name
          // are kept only once.
          if (m_configFiles.IndexOf(evp.FileVersion.Name) == -1)
          {
              m_configFiles.Add(evp.FileVersion.Name);
          }
      }

      public bool IsConfigFile(PluginOperationNode evp)
      {
          if (m_configFiles.IndexOf(evp.FileVersion.Name) == -1)
          {
              return false;
          }
          return true;
      }

    /// <summary>
    /// Duplicate old paths are ignored, and the first new name is kept.
    /// </summary>
    public void AddRename(string fileOld, string fileNew)
    {
        if (!m_renameOps.ContainsKey(fileOld))
        {
            m_renameOps.Add(fileOld, fileNew);
        }
    }

    /// <summary>
    /// Duplicate child entries for the same parent are all kept and are all processed.
    /// </summary>
    public void AddReferenceReplace(string childOld, string childNew, string parent)
    {
        List<ReferenceReplace> references;

        if (m_parentXrefReplace.ContainsKey(parent))
        {
            references = m_parentXrefReplace[parent];
            references.Add(new ReferenceReplace(childOld, childNew));
        }
        else
        {
            List<ReferenceReplace> newReferencesList = new List<ReferenceReplace>();
            newReferencesList.Add(new ReferenceReplace(childOld, childNew));
            m_parentXrefReplace.Add(parent, newReferencesList);
        }
    }

    /// <summary>
    /// Returns a dependency graph of the files to be processed.
    /// </summary>
    /// <returns></returns>
    private List<string> GetProcessingOrder()
    {
        // Only parents (keys of m_parentXrefReplace) become vertices. A referenced child counts
        // only if it is also a parent, so leaf children add no edges. An empty cache gives an
        // empty order.
        Dictionary<int, string> stringTable = new Dictionary<int, string>();
        Dictionary<string, int> stringMap = new Dictionary<string, int>();

        int size = 0;
        foreach (KeyValuePair<string, List<ReferenceReplace>> entry in m_parentXrefReplace)
        {
            string entryKey = entry.Key;
            stringMap.Add(entryKey, size);
            stringTable.Add(size, entryKey);
            ++size;
        }

        // Construct an adjacency matrix of each file -> xref dependencies
        bool[,] vertexMatrix = new bool[size, size];
        foreach (KeyValuePair<string, List<ReferenceReplace>> entry in m_parentXrefReplace)
        {
            string parentKey = entry.Key;
            int parentRow = stringMap[parentKey];
            List<ReferenceReplace> refs = entry.Value;

            foreach (ReferenceReplace r in refs)
            {
                string rOld = r.OldPath;
                if (stringMap.ContainsKey(rOld))
                {
                    int childCol = stringMap[rOld];
                    vertexMatrix[parentRow, childCol] = true;
                }
            }
        }

        // Transitively close the adjacency matrix.  We use the iterative WarshallFloyd
        // algorithm for this; but it can easily be done with matrix multiplication.
        for (int i = 0; i < size; ++i)
        {
            for (int j = 0; j < size; ++j)
            {
                if (vertexMatrix[i, j])
                {
                    for (int k = 0; k < size; ++k)
                    {
                        if (vertexMatrix[j, k])
                        {
                            vertexMatrix[i, k] = true;
                        }
                    }
                }
            }
        }

        // Topologically sort the graph
        bool[] visited = new bool[size];
        List<string> result = new List<string>();

        for (int i = 0; i < size; ++i)
        {
            if (!visited[i])
            {
                // Find a node with no out edges
                int j = 0;
                for (j = 0; j < size; ++j)
                {
                    if (vertexMatrix[i, j])
                    {
                        break;
                    }
                }

                // Add the node to the list, and 
                // remove all in edges
                if (j == size)
                {
                    // Children come out before their parents. For example, if A references B, B
                    // references C, and C is not a parent, the keys are A and B with the edge
                    // A->B, so the order is B then A.
                    string key = stringTable[i];
                    result.Add(key);
                    for (int j2 = 0; j2 < size; ++j2)
                    {
                        vertexMatrix[j2, i] = false;
                    }
                    visited[i] = true;
                    // Setting i to -1 makes the loop's ++i restart the scan at 0, because clearing
                    // this column may have freed parents that were skipped earlier.
                    i = -1;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Performs the rename operation.
    /// Uses ACE library.
    /// </summary>
    /// <param name="progressNotifier"></param>
    /// <param name="renameResults"></param>
    /// <returns></returns>
    public bool PerformRename(IProgressNotifier progressNotifier, out List<RenameResult> renameResults)
    {

        bool bCanceled = false;
        renameResults = new List<RenameResult>();
        int total = m_renameOps.Count;
        DwgDatabase dwgDb = null;

        if (m_parentXrefReplace.Count > 0)
        {
        try
        {
            IDictionaryEnumerator enumerator = m_parentXrefReplace.GetEnumerator();

            // Progress units add up as one per plain rename, one per parent and one per reference.
            // For example, 1 plain rename plus 2 parents holding 3 references gives 1 + 2 + 3 = 6.
            total += m_parentXrefReplace.Count;
            foreach (KeyValuePair<string, List<ReferenceReplace>> entry in m_parentXrefReplace)
            {
                List<ReferenceReplace> refs = entry.Value;
                total += refs.Count;
            }
            progressNotifier.NumFiles = total;

            enumerator.Reset();

            List<string> fileList = GetProcessingOrder();
            foreach (string xref in fileList)
            {
                List<ReferenceReplace> refs = m_parentXrefReplace[xref];

                bool IseArgsProject = FixReferenceUtils.IsAceProjectFile(xref);
                bool IsDwg = FixReferenceUtils.IsDwgFile(xref);
                bool IsDgn = FixReferenceUtils.IsDgnFile(xref);

                progressNotifier.Status = RequestWrapper.FormatUserReadablePath(
                                        string.Format(ResourceUtil.GetString("renameProcessingFile"), Path.GetFileName(xref)),
                                        Path.DirectorySeparatorChar);

                AceCopyDesign.AceCDProject acecdProject = new AceCopyDesign.AceCDProject();
                List<AceCopyDesign.AceOperationNode> affectedOperationNodes = new List<AceCopyDesign.AceOperationNode>();
                if (IseArgsProject)
                {
                    // Call ace library before processing child files
                    AceCopyDesign.AceOperationNode operationNode = new AceCopyDesign.AceOperationNode(
                                xref, Path.GetFileName(xref), Path.GetDirectoryName(xref),
                                AceCopyDesign.AceOperationNode.FileOperationType.Rename);

                    affectedOperationNodes.Add(operationNode);
                }
                else if (IsDwg || IsDgn)
                {
                    try
                    {
                        dwgDb = new DwgDatabase(xref);
                    }
                    catch (Exception)
                    {
                        renameResults.Add(new AutocadRepairFileResult(xref, false, ResourceUtil.GetString("renameCannotOpenFile")));
                        // Failures return false, the same value as an uncanceled success. Callers
                        // must read renameResults to detect them.
                        return false;
                    }

                    if (!dwgDb.IsSupportedFileVersion())
                    {
                        renameResults.Add(new AutocadRepairFileResult(xref, false, ResourceUtil.GetString("renameACADOldVersion")));
                        return false;
                    }
                }

                foreach (ReferenceReplace vp in refs)
                {
                    string oldChild = vp.OldPath.ToString();
                    string newChild = vp.NewPath.ToString();

                    progressNotifier.Status = RequestWrapper.FormatUserReadablePath(
                                                string.Format(ResourceUtil.GetString("renameRenamingFile"), Path.GetFileName(oldChild), Path.GetFileName(newChild)),
                                                Path.DirectorySeparatorChar);

                    RenameResult result = null;
                    // A child referenced by several parents is copied only once; later parents
                    // only repoint their reference to the copy made the first time.
                    if (m_children.Contains(oldChild) == false)
                    {
                        result = RenameFile(oldChild, newChild);
                        if (result != null)
                        {
                            renameResults.Add(result);
                        }

                        // A null result means the target already existed and nothing was copied,
                        // so it is not treated as a failure. On failure the method returns false
                        // (not canceled) without running the plain renames in m_renameOps.
                        if (result != null && !result.Success)
                        {
                            // Rename file failed
                            if (dwgDb != null)
                            {
                                dwgDb.Close();
                            }
                            return false;
                        }
                        m_children.Add(oldChild);
                    }

                    // When the renamed child is an ACE project, the parent here is one of its
                    // config files. That parent is itself copied to a name with the old project
                    // root swapped for the new one. For example, with root Foo renamed to Bar,
                    // Foo.x1 becomes Bar.x1.
                    if (FixReferenceUtils.IsAceProjectFile(oldChild))
                    {
                        // Need to rename xref.
                        string oldRoot = Path.GetFileNameWithoutExtension(oldChild);
                        string newRoot = Path.GetFileNameWithoutExtension(vp.NewPath.ToString());
                        string originalFileName = Path.GetFileName(xref);
                        string renamedFileName = FileSystemRequest.ReplaceString(originalFileName, oldRoot, newRoot);
                        string renamedFullPathFileName = xref.Replace(originalFileName, renamedFileName);
                        progressNotifier.Status = RequestWrapper.FormatUserReadablePath(
                                                    string.Format(ResourceUtil.GetString("renameRenamingFile"), Path.GetFileName(xref), Path.GetFileName(renamedFullPathFileName)),
                                                    Path.DirectorySeparatorChar);
                        result = RenameFile(xref, renamedFullPathFileName);
                        if (result != null)
                        {
                            renameResults.Add(result);
                        }
                    }
                    else
                    {
                        // Must update the xref path to point to the new location as well.  
                        string refDir = Path.GetDirectoryName(xref);
                        string relNew = Utilities.FindRelativePath(refDir, newChild);
                        string relOld = Utilities.FindRelativePath(refDir, oldChild);

                        if (IseArgsProject)
                        {
                            string oldFileNameWithoutExtension = Path.GetFileNameWithoutExtension(oldChild);
                            string newFileNameWithoutExtension = Path.GetFileNameWithoutExtension(newChild);
                            AceCopyDesign.AceOperationNode updateOperationNode = new AceCopyDesign.AceOperationNode(
                                        oldChild, Path.GetFileName(newChild), Path.GetDirectoryName(newChild),
                                        AceCopyDesign.AceOperationNode.FileOperationType.Rename);

                            affectedOperationNodes.Add(updateOperationNode);
                        }
                        else if (IsDwg || IsDgn)
                        {
                            // The reference path is re-read from the parent database, since the
                            // stored form can differ from the local path held in the cache.
                            oldChild = FixReferenceUtils.GetOldChildPathFromParent(dwgDb, string.Empty, oldChild);
                            dwgDb.NewRepairRelativePaths(xref, oldChild, newChild);
                        }
                    }
                    progressNotifier.IncrementProgress();

                }

                try
                {
                    if (IseArgsProject)
                    {
                        AceCopyDesign.AceOperationNode[] configurationOperationNodes = new AceCopyDesign.AceOperationNode[affectedOperationNodes.Count];
                        affectedOperationNodes.CopyTo(configurationOperationNodes);
                        // All UpdateReference nodes for this project are applied in one call after
                        // every reference has been visited.
                        AceCopyDesign.AceCDProject.Error aceErr = acecdProject.UpdateProject(xref, configurationOperationNodes);
                        if (aceErr != AceCopyDesign.AceCDProject.Error.eNone)
                        {
                            // Means failed
                            renameResults.Add(new AutocadRepairFileResult(xref, false, ResourceUtil.GetString("acadFileSaveError")));
                            // Leaves the loop over parents, so the remaining parents are not
                            // processed. The plain renames after the outer try still run.
                            break;
                        }
                    }
                    else if (IsDwg || IsDgn)
                    {
                        dwgDb.Save(false);
                        dwgDb.Close();
                    }

                    if (IseArgsProject || IsDwg || IsDgn)
                    {
                        renameResults.Add(new AutocadRepairFileResult(xref, true));
                    }
                }
                catch (Exception)
                {
                    renameResults.Add(new AutocadRepairFileResult(xref, false, ResourceUtil.GetString("acadFileSaveError")));
                }

                progressNotifier.IncrementProgress();
            }

        }
        catch (Exception er)
        {
            renameResults.Add(new AutocadRenameErrorResult(er.Message));
        }
        }
        else
        {
            progressNotifier.NumFiles = total;
        }

        if (m_renameOps.Count > 0)
        {
            foreach (KeyValuePair<string, string> entry in m_renameOps)
            {
                if (progressNotifier.CancellationPending)
                {
                    bCanceled = true;
                    break;
                }

                string fileOld = entry.Key;
                string fileNew = entry.Value;

                progressNotifier.Status = RequestWrapper.FormatUserReadablePath(
                                            string.Format(ResourceUtil.GetString("renameRenamingFile"), Path.GetFileName(fileOld), Path.GetFileName(fileNew)),
                                            Path.DirectorySeparatorChar);
                RenameResult result = RenameFile(fileOld, fileNew);
                if (result != null)
                {
                    renameResults.Add(result);
                }

                progressNotifier.IncrementProgress();

                if (result != null && !result.Success)
                {
                    // Rename file failed
                    bCanceled = false;
                    break;
                }
            }
        }

        return bCanceled;
    }

    /// <summary>
    /// Performs the actual copy, also copying the file within any shared directories
    /// registered for it.
    /// </summary>
    /// <param name="fileNameOld"></param>
    /// <param name="fileNameNew"></param>
    /// <returns></returns>
    private RenameResult RenameFile(string fileNameOld, string fileNameNew)
    {
        // Make sure the old file exists
        FileInfo fiOld = new FileInfo(fileNameOld);
        if (!fiOld.Exists)
        {
        
            string errorMsg = ResourceUtil.Format("renameFileNotExist", fileNameOld);
            return new AutocadRenameErrorResult(errorMsg);
        }

        FileInfo fiNew;
        try
        {
          fiNew = new FileInfo(fileNameNew);
        }
        catch (Exception e)
        {
          return new AutocadRenameErrorResult(e.Message);
        }

        // Copies rather than moves, so the old file stays on disk. If the new name already exists,
        // nothing is copied and null is returned; callers treat that as neither success nor
        // failure.
        if (!fiNew.Exists)
        {
            // Copy the file
            AutocadRenameFileResult renameResult = null;
            try
            {
            System.IO.File.Copy(fileNameOld, fileNameNew);

            // See if this file is part of a set of shared files.
            if (m_renameSharedDirs.ContainsKey(fileNameOld))
            {
                List<string> actualDirs = m_renameSharedDirs[fileNameOld];
                if (actualDirs != null)
                {
                    // The same-named file in each shared directory is copied to the new name as
                    // well. If one of these copies throws, the earlier copies remain and an error
                    // result is returned.
                    foreach (string dir in actualDirs)
                    {
                        string oldPath = dir + Path.DirectorySeparatorChar + Path.GetFileName(fileNameOld);
                        string newPath = dir + Path.DirectorySeparatorChar + Path.GetFileName(fileNameNew);
                        System.IO.File.Copy(oldPath, newPath);
                    }
                }
            }

            renameResult = new AutocadRenameFileResult(fileNameOld, fileNameNew, true);
            }
            catch (Exception e)
            {
            return new AutocadRenameErrorResult(e.Message);
            }
             
            return renameResult;
        }
        // else no rename, file already exists.
        return null;
    }
  }

  public class ReferenceReplace
  {
    string m_oldPath;
    string m_newPath;

    public ReferenceReplace(string oldPath, string newPath)
    {
      m_oldPath = oldPath;
      m_newPath = newPath;
    }

    public string OldPath
    {
      get
      {
        return m_oldPath;
      }
    }

    public string NewPath
    {
      get
      {
        return m_newPath;
      }
    }
  }
}
