using System;
using System.Collections.Generic;
using System.IO;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.SdeBridge;

using NativeGridSplicerWrapper;

namespace PriveRo.SyvotroPlus.PlugIns.Solvers.ACGridSplicerNet
{
  public partial class ACGridSplicerNet
  {
    unsafe public string GetTaskDescription()
    {
      if (this.splicer == null)
        return string.Empty;
      return new string(NativeWrapper.GridSplicerWrapper.getTaskDescription(this.splicer));
    }

    /// <summary>
    /// True when every file is a grid, the grids do not mix local and geodetic systems, and each
    /// can be brought into the result's system.
    /// </summary>
    unsafe public bool CheckMergeFiles(List<string> fileNames, SplicerSettings settings)
    {
      List<ACGridInfo> grids = ReadGridInfos(fileNames);
      try
      {
        if (AllowProjections(grids.ConvertAll(g => g.geoCoorSysPtr)) == 0)
          return false;
        foreach (ACGridInfo grid in grids)
        {
          if (ProjectionCompability(grid.geoCoorSysPtr, grid.prjCoorSysPtr, settings.resLayerCoorSys, settings.resLayerProjSys) == -1)
            return false;
        }
        return true;
      }
      finally
      {
        ReleaseGridInfos(grids);
      }
    }

    /// <summary>
    /// size receives the result grid's size (its nodes over the grids' common extent, at the
    /// settings' cell size or else the smallest cell size of the grids, 4 bytes each); true when
    /// the destination's drive has that much free. A grid of more than MaxNodesCount nodes is
    /// refused.
    /// </summary>
    unsafe public bool CheckFreeDiskSpace(List<string> fileNames, string destFileName, ref ulong size, SplicerSettings settings)
    {
      List<ACGridInfo> grids = ReadGridInfos(fileNames);
      ReleaseGridInfos(grids);
      ACGridExtent extent = null;
      double cellSize = settings.cellSize;
      foreach (ACGridInfo grid in grids)
      {
        ACGridExtent current = new ACGridExtent(grid.layerExtent.left, grid.layerExtent.right, grid.layerExtent.bottom, grid.layerExtent.top);
        if (extent == null)
          extent = current;
        GetBoundingExtent(extent, current);
        if (settings.cellSize <= 0 && (cellSize <= 0 || grid.cellSize < cellSize))
          cellSize = grid.cellSize;
      }
      if (extent == null || cellSize <= 0)
        return false;
      extent.width = (int)Math.Ceiling((extent.right - extent.left) / cellSize);
      extent.height = (int)Math.Ceiling((extent.top - extent.bottom) / cellSize);
      if ((long)extent.width * extent.height > MaxNodesCount)
        throw new ACLargeDataException();
      size = (ulong)extent.width * (ulong)extent.height * sizeof(float);
      DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(destFileName)));
      return (ulong)drive.AvailableFreeSpace >= size;
    }

    /// <summary>
    /// Splices the grids into one grid at destFileName with the settings' overlap mode, cell size
    /// and system; grids in another system than the result's are reprojected on the way. The
    /// splicing is the native splicer's; its progress and description are read from it.
    /// </summary>
    unsafe public bool MergeFiles(List<string> fileNames, string destFileName, SplicerSettings settings)
    {
      this.m_terminate = false;
      this.m_buildOK = false;
      List<ACGridInfo> grids = ReadGridInfos(fileNames);
      try
      {
        Clear();
        this.splicer = NativeWrapper.GridSplicerWrapper.newSplicer(settings.overlapMode, settings.cellSize, settings.compress,
                                                                  (GeoCoorSys*)settings.resLayerCoorSys.ToPointer(),
                                                                  (PrjCoorSys*)settings.resLayerProjSys.ToPointer());
        foreach (ACGridInfo grid in grids)
        {
          grid.needToReproject = !CompareGridsProjection(grid.geoCoorSysPtr, grid.prjCoorSysPtr, settings.resLayerCoorSys, settings.resLayerProjSys);
          fixed (char* name = grid.gridName)
          {
            NativeWrapper.GridSplicerWrapper.addGrid(this.splicer, name, grid.needToReproject);
          }
        }
        fixed (char* dest = destFileName)
        {
          this.m_buildOK = NativeWrapper.GridSplicerWrapper.splice(this.splicer, dest);
        }
      }
      finally
      {
        ReleaseGridInfos(grids);
      }
      if (this.m_terminate)
        throw new CalculationCanceledException(ErrorLevel.Warning);
      if (!this.m_buildOK)
        raise_CalculationErrorEvent();
      return this.m_buildOK;
    }

    /// <summary>
    /// The cell size, extent and systems of each grid file; a file that is not a grid makes the
    /// list inconsistent.
    /// </summary>
    unsafe private static List<ACGridInfo> ReadGridInfos(List<string> fileNames)
    {
      List<ACGridInfo> grids = new List<ACGridInfo>();
      for (int i = 0; i < fileNames.Count; i++)
      {
        if (!File.Exists(fileNames[i]))
          throw new ACFileNotFoundException(fileNames[i]);
        ACGridInfo grid = new ACGridInfo(i, fileNames[i]);
        double cellSize;
        double* extent = stackalloc double[4];
        GeoCoorSys* geo = null;
        PrjCoorSys* prj = null;
        bool isGrid;
        fixed (char* name = fileNames[i])
        {
          isGrid = NativeWrapper.GridSplicerWrapper.getGridInfo(name, &cellSize, extent, &geo, &prj);
        }
        grid.geoCoorSysPtr = new IntPtr(geo);
        grid.prjCoorSysPtr = new IntPtr(prj);
        grids.Add(grid);
        if (!isGrid)
        {
          ReleaseGridInfos(grids);
          throw new InconsistentLayerTypesException(ErrorLevel.Error);
        }
        grid.cellSize = cellSize;
        grid.layerExtent = new Box3DNet(extent[0], extent[2], extent[1], extent[3]);
      }
      return grids;
    }

    private static void ReleaseGridInfos(List<ACGridInfo> grids)
    {
      ReleaseCoorSysAndPrjSysLists(grids.FindAll(g => g.geoCoorSysPtr != IntPtr.Zero).ConvertAll(g => g.geoCoorSysPtr),
                                   grids.FindAll(g => g.prjCoorSysPtr != IntPtr.Zero).ConvertAll(g => g.prjCoorSysPtr));
      foreach (ACGridInfo grid in grids)
      {
        grid.geoCoorSysPtr = IntPtr.Zero;
        grid.prjCoorSysPtr = IntPtr.Zero;
      }
    }
  }
}
