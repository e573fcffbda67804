using System;
using System.Runtime.InteropServices;

using static PriveRo.Syvotro.Core.SdeBridge.SystemNet;

namespace PriveRo.Syvotro.Core.SdeBridge
{
  // Класс, описывающий объект в каталоге карты слоя  
  public class MapDirectoryInfo
  {
    // Конструктор по умолчанию
    public MapDirectoryInfo ()
    {
      // ID -1 and NullObject mark an entry not yet bound to an object in the native engine.
      ID = -1;
      Type = ObjectsNetEnum.NullObject;
      ObjectsCount = 0;
      VerticesCount = 0;
      DeletedObjectsCount = 0;

      Caption = null;
      FieldsDesc = IntPtr.Zero;
      FieldsDescNodes = IntPtr.Zero;
      FieldsDescArcs = IntPtr.Zero;
      FieldsDescPolygons = IntPtr.Zero;

      Extent = null;

      Unit = null;
      AttributeMin = 0;
      AttributeMax = 0;
      InitMinMaxAttributes = false;
      AttributeMinA = 0;
      AttributeMaxA = 0;
      InitMinMaxAttributesA = false;

      CellSizeX = 0;
      CellSizeY = 0;
      CellSizeZ = 0;
      InitCellSize = false;

      TileSizeX = 0;
      TileSizeY = 0;
      TileSizeZ = 0;
      InitTileSize = false;

      Height = 0;
      Width = 0;
      Depth = 0;
      InitSize = false;

      BytePerAttribute = 0;
      NoValue = IntPtr.Zero;
      JaggesCount = 0;
    }

    /// <summary>
    /// Marshalled as a one-byte bool for native callers.
    /// </summary>
    [return: MarshalAs (UnmanagedType.U1)]
    public unsafe bool GetNoValue (ref float noValue)
    {
      // The no-data bytes are read as a float only when a pointer is set and each attribute is
      // exactly four bytes; other widths return false and leave noValue unchanged.
      if (NoValue != IntPtr.Zero && BytePerAttribute == sizeof (float))
      {
        // Reads through the raw pointer, so NoValue must point to at least four readable bytes for
        // as long as this call runs.
        noValue = *(float*) ((System.IntPtr) NoValue).ToPointer ();

        return true;
      }
      else
        return false;
    }

    // Освободить ресурсы
    public void ReleaseMapDirectoryResources ()
    {
      // Only stops finalization; the native pointers held here are not freed by this method.
      GC.SuppressFinalize (this);
    }

    // Дескриптор объекта в индексированном объекте
    public int ID;

    // Тип объекта
    public ObjectsNetEnum Type;

    // Количество объектов
    public ulong ObjectsCount;

    // Количество вершин
    public ulong VerticesCount;

    // Количество удаленных объектов
    public ulong DeletedObjectsCount;

    // Название объекта-каталога
    public String Caption;

    // Карта полей объекта (узлы, рёбра, полигоны)
    public IntPtr FieldsDesc;
    public IntPtr FieldsDescNodes;
    public IntPtr FieldsDescArcs;
    public IntPtr FieldsDescPolygons;
    
    // Экстент объекта
    public Box3DNet Extent;

    // Единицы измерения атрибутивных полей
    public UnitAttributeNet Unit;

    // Минимальное и максимальное значения атрибутивного поля
    public Double AttributeMin;
    public Double AttributeMax;
    /// <summary>
    /// The Init flags tell whether the paired values were filled; a zero value with the flag false
    /// means unknown, not zero.
    /// </summary>
    public Boolean InitMinMaxAttributes;

    // Минимальное и максимальное значения атрибутивного файла
    public Double AttributeMinA;
    public Double AttributeMaxA;
    public Boolean InitMinMaxAttributesA;

    // Размер ячейки
    public Double CellSizeX;
    public Double CellSizeY;
    public Double CellSizeZ;
    public Boolean InitCellSize;

    // Размер тайла
    public Double TileSizeX;
    public Double TileSizeY;
    public Double TileSizeZ;
    public Boolean InitTileSize;

    // Информация о размере бинарных данных карты
    public int Height;
    public int Width;
    public int Depth;
    public Boolean InitSize;
    /// <summary>
    /// Size in bytes of one cell value; GetNoValue depends on it being 4 for float maps.
    /// </summary>
    public int BytePerAttribute;
    public IntPtr NoValue;
    public int JaggesCount;
  }
}
