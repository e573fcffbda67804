/*
 * Holds the X, Y and Z cell sizes of a jagge map as public doubles. The shorter constructors set
 * every axis they are not given to 0.0.
 */
using System;

namespace PriveRo.Syvotro.Core.SdeBridge
{
  // Размер ячейки в карте-жагге
  public class JaggeCellSize
  {
    // Конструктор
    public JaggeCellSize (double x, double y, double z)
    {
      CellSizeX = x;
      CellSizeY = y;
      CellSizeZ = z;
    }

    // Конструктор
    public JaggeCellSize (double x, double y)
    {
      CellSizeX = x;
      CellSizeY = y;
      // For example, new JaggeCellSize(2.0, 3.0) gives X 2.0, Y 3.0 and Z 0.0.
      CellSizeZ = 0.0;
    }

    // Конструктор
    public JaggeCellSize (double x)
    {
      CellSizeX = x;
      CellSizeY = 0.0;
      CellSizeZ = 0.0;
    }

    // Конструктор по умолчанию
    public JaggeCellSize ()
    {
      CellSizeX = 0.0;
      CellSizeY = 0.0;
      CellSizeZ = 0.0;
    }

    // Освободить ресурсы
    public void ReleaseJaggeCellSizeResources ()
    {
      // This only tells the runtime not to run a finalizer for this object, and the class holds
      // nothing but three doubles.
      GC.SuppressFinalize (this);
    }

    public double CellSizeX;
    public double CellSizeY;
    public double CellSizeZ;
  }
}
