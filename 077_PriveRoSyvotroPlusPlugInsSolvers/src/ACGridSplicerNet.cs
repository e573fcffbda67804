/*
 * Describes the grids to splice and wraps a native grid splicer that is reached through raw
 * pointers. ACGridInfo holds each grid's id, cell size, native coordinate and projection system
 * pointers, and extent, while SplicerSettings carries the options for the result layer.
 * ACGridSplicerNet keeps the native splicer, a grid list and a transformation list as unmanaged
 * pointers, and its getters read progress, cell size and the result from the splicer. Clear
 * deletes the splicer and nulls the field, after which the getters that check for null return 0,
 * while TerminateCalculation and GetResult hand the pointer straight to the native side.
 */
using System;
using System.Collections.Generic;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Common.Diagnostics.Logging;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.Syvotro.Common.Configuration;
using PriveRo.Syvotro.Common.Localization;

using NativeGridSplicerWrapper;


namespace PriveRo.SyvotroPlus.PlugIns.Solvers.ACGridSplicerNet
{
  public class ACGridInfo
  {
    public int gridID;
    public string gridName;
    public double cellSize;
    public IntPtr geoCoorSysPtr;
    public IntPtr prjCoorSysPtr;
    public bool needToReproject;
    public Box3DNet layerExtent;
    //calculated cell size for layersToSplice extent
    public double cellX;
    public double cellY;


    public ACGridInfo(int gID, string gName)
    {
      this.gridID = gID;
      this.gridName = gName;
      // A value of -1 marks cellSize, cellX and cellY as not yet computed, and needToReproject
      // starts as true until a caller decides otherwise.
      this.cellSize = -1;
      this.geoCoorSysPtr = IntPtr.Zero;
      this.prjCoorSysPtr = IntPtr.Zero;
      this.needToReproject = true;
      this.layerExtent = new Box3DNet();
      this.cellX = -1;
      this.cellY = -1;
    }

    /// <summary>
    /// IntPtr fields are copied by value, so the clone points at the same native coordinate and
    /// projection systems as the original, and releasing them through either object affects both.
    /// </summary>
    public ACGridInfo GetClone()
    {
      ACGridInfo gridInfoClone = null;

      gridInfoClone = new ACGridInfo(this.gridID, this.gridName);
      gridInfoClone.cellSize = this.cellSize;
      gridInfoClone.geoCoorSysPtr = this.geoCoorSysPtr;
      gridInfoClone.prjCoorSysPtr = this.prjCoorSysPtr;
      gridInfoClone.needToReproject = this.needToReproject;
      gridInfoClone.layerExtent = this.layerExtent;
      gridInfoClone.cellX = this.cellX;
      gridInfoClone.cellY = this.cellY;

      return gridInfoClone;
    }
  }
  
  public class ACGridExtent
  {
    public double left;
    public double right;
    public double bottom;
    public double top;
    public int height;
    public int width;

    /// <summary>
    /// Only the four bounds are set here, so height and width stay 0 until a caller assigns them.
    /// </summary>
    public ACGridExtent(double l, double r, double b, double t)
    {
      this.left = l;
      this.right = r;
      this.bottom = b;
      this.top = t;
    }

  }

  public class SplicerSettings
  {
    public int overlapMode;
     
    public double cellSize;
    public bool compress;

    public IntPtr resLayerCoorSys;
    public IntPtr resLayerProjSys;
  }
  
  public class InconsistentLayerTypesException : BaseException
  {
    public InconsistentLayerTypesException(ErrorLevel errorLevel) : base(errorLevel) {}
  }
  public class CalculationCanceledException : BaseException
  {
    public CalculationCanceledException(ErrorLevel errorLevel) : base(errorLevel) { }
  }

  public partial class ACGridSplicerNet
  {
    const int MaxNodesCount = 1345294336; //maximum number of elements (nodes) in the grid

    unsafe ACGridSplicer* splicer;


    unsafe void* gridList;


    bool m_terminate;
    bool m_buildOK;

    unsafe void* transformationList;


    

    public delegate void CalculationErrorEventHandler();
    public event CalculationErrorEventHandler CalculationErrorEvent;

    /// <summary>
    /// Widens boundingExtent in place to also cover currentExtent. For example, a bound of
    /// (0,10,0,5) merged with (-2,8,1,7) becomes (-2,10,0,7). If either argument is null, the
    /// extent is left unchanged.
    /// </summary>
    private static void GetBoundingExtent(ACGridExtent boundingExtent, ACGridExtent currentExtent)
    {
      if (boundingExtent == null || currentExtent == null)
      {
      }
      else
      {
        boundingExtent.left = Math.Min(boundingExtent.left, currentExtent.left);
        boundingExtent.right = Math.Max(boundingExtent.right, currentExtent.right);
        boundingExtent.bottom = Math.Min(boundingExtent.bottom, currentExtent.bottom);
        boundingExtent.top = Math.Max(boundingExtent.top, currentExtent.top);
      }
    }


    // Event raiser
    protected void raise_CalculationErrorEvent()
    {
      if (CalculationErrorEvent != null)
      {
        CalculationErrorEvent();
      }
    }

    /// <summary>
    /// Frees every native geodetic system in the first list and every projected system in the
    /// second, but the lists keep their entries afterward.
    /// </summary>
    unsafe private static void ReleaseCoorSysAndPrjSysLists(List<IntPtr> coorSysList, List<IntPtr> projSysList)
    {
      for (int i = 0; i < coorSysList.Count; i++)
      {
        IntPtr coorSysPtr = coorSysList[i];
        NativeWrapper.GridSplicerWrapper.releaseGeoCoorSys((GeoCoorSys*)coorSysPtr.ToPointer());
      }

      for (int i = 0; i < projSysList.Count; i++)
      {
        IntPtr prjSysPtr = projSysList[i];
        NativeWrapper.GridSplicerWrapper.releasePrjCoorSys((PrjCoorSys*)prjSysPtr.ToPointer());
      }
    }


    unsafe public double GetProgress()
    {
      double f;

      if (this.splicer != null)
      {
        f = NativeWrapper.GridSplicerWrapper.getProgress(this.splicer);
      }
      else
        f = 0;

      return f;
    }

    unsafe public bool TerminateCalculation()
    {
      // The managed flag is set before the native call, so code that reads m_terminate sees the
      // request even while the native splicer is still stopping.
      this.m_terminate = true;
      bool terminateResult = NativeWrapper.GridSplicerWrapper.terminateCalculation(this.splicer);

      return terminateResult;
    }

    unsafe public IntPtr GetResult()
    {
      // Wraps the native result pointer without copying, so the native splicer still owns the grid
      // behind it.
      IntPtr tResGrid = new System.IntPtr(NativeWrapper.GridSplicerWrapper.getResult(this.splicer));
      return tResGrid;
    }

    unsafe public void Clear()
    {
      // After the delete, the field is set to null so that GetProgress, GetCellSize and
      // GetMinCellSize return 0 instead of calling into a deleted object.
      ACGridSplicer* localSplicer = this.splicer;
      if (localSplicer != null)
        NativeWrapper.GridSplicerWrapper.EchDelete(localSplicer);
      this.splicer = null;
    }

    unsafe public void CleanUpResources()
    {
      // Deletes the object behind each element of the native transformation list by dereferencing
      // the element slot at index i.
      for (int i = 0; i < (int)NativeWrapper.GridSplicerWrapper.size(this.transformationList); i++)
      {
        NativeWrapper.GridSplicerWrapper.delete(*NativeWrapper.GridSplicerWrapper.at(this.transformationList, (uint)i));
      }
    }

    unsafe public float GetCellSize()
    {
      float minCellSize;
      if (this.splicer == null)
        minCellSize = 0;
      else
        minCellSize = NativeWrapper.GridSplicerWrapper.getCellSize(this.splicer);

      return minCellSize;
    }

    unsafe public float GetMinCellSize()
    {
      float minCellSize;
      if (this.splicer == null)
        minCellSize = 0;
      else
        minCellSize = NativeWrapper.GridSplicerWrapper.getMinCellSize(this.splicer);

      return minCellSize;
    }

    public int GetTransformType()
    {
      // This value is constant, so every caller gets 1.
      int projnType = 1;

      return projnType;
    }

    /// <summary>
    /// Returns 0 as soon as the list holds both kinds, meaning one grid for which checkGeoCoorSys
    /// returns -1 and one for which it does not. It returns 1 when every grid returns -1, and 2
    /// otherwise, including for an empty list.
    /// </summary>
    unsafe public int AllowProjections(List<IntPtr> gridCoorSysyList)
    {
      bool geo1 = false;
      bool geo2 = false;

      for (int i = 0; i < gridCoorSysyList.Count; i++)
      {
        IntPtr geoCoorSysPtr = gridCoorSysyList[i];
        if (NativeWrapper.GridSplicerWrapper.checkGeoCoorSys((GeoCoorSys*)geoCoorSysPtr.ToPointer()) == -1)
          geo1 = true;
        else
          geo2 = true;

        if (geo1 && geo2)
          return 0;
      }

      // all grids has LocalCoordinateSystem
      if (geo1)
        return 1;

      // all grids has Geodetic coordinate system
      return 2;
    }

    unsafe public int ProjectionCompability(IntPtr gridGeoCoorSys, IntPtr gridPrjCoorSys, IntPtr coordSystem, IntPtr projnSystem)
    {
      int compability;
      int compnessResult = NativeWrapper.GridSplicerWrapper.prjsCompability((PrjCoorSys*)gridPrjCoorSys.ToPointer(),
                                                        (GeoCoorSys*)gridGeoCoorSys.ToPointer(),
                                                        (GeoCoorSys*)coordSystem.ToPointer(),
                                                        (PrjCoorSys*)projnSystem.ToPointer());
      // The lowest bit of the native result is tested first. When it is set, the result is 1.
      if (1 == (compnessResult & 1)) compability = 1;
      else if (0 == compnessResult) compability = 2;
      else compability =  -1;

      return compability;
    }

    unsafe public bool CompareGridsProjection(IntPtr geoCoorSysPtr1, IntPtr prjCoorSysPtr1, IntPtr geoCoorSysPtr2, System.IntPtr prjCoorSysPtr2)
    {
      // Because && short-circuits, the projected systems are compared only when the geodetic
      // systems are already equal.
      bool comparsionResult = NativeWrapper.GridSplicerWrapper.prjAndCoordSysEq((GeoCoorSys*)geoCoorSysPtr1.ToPointer(), (GeoCoorSys*)geoCoorSysPtr2.ToPointer()) &&
                                     NativeWrapper.GridSplicerWrapper.prjSysEq((PrjCoorSys*)prjCoorSysPtr1.ToPointer(), (PrjCoorSys*)prjCoorSysPtr2.ToPointer());
      return comparsionResult;

    }


  }//end class



}//end namespace
