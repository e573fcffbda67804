using System;
using System.Collections;

using static PriveRo.Syvotro.Core.SdeBridge.SystemNet;

namespace PriveRo.Syvotro.Core.SdeBridge
{
  // Класс, описывающий объект - слой     
  public class LayerInfo
  {
    // Конструктор по умолчанию
    public LayerInfo ()
    {
      // ID -1, ST_Unknown and SDNull mark a layer not yet bound to the native engine.
      ID = -1;
      APIType = SpatialAPIType.ST_Unknown;
      Type = SpatialDataEnum.SDNull;

      History = null;
      Description = null;

      FileName = null;
      FileSize = 0;
      ObjectsCount = 0;
      VerticesCount = 0;
      DeletedObjectsCount = 0;

      Extent = null;
      AttributeMin = 0;
      AttributeMax = 0;
      InitMinMaxAttributes = false;

      AttributeMinA = 0;
      AttributeMaxA = 0;
      InitMinMaxAttributesA = false;

      StyleList = IntPtr.Zero;

      CoorSys = null;
      Projection = null;

      DBIndices = IntPtr.Zero;
      // The theme count is read through this pointer, so it must stay zero until a valid
      // ThematicMapping structure exists.
      ThematicMappingAPI = IntPtr.Zero; ;
      StatisticsAPI = IntPtr.Zero;
      FencesSetAPI = IntPtr.Zero;

      FunctionalityFlag = 0;

      ExistLayer = false;
      IsCosmetic = false;
      IsChanged = false;
      IsEditing = false;
      IsMultiGrid = false;
      IsRemote = false;
      IsCompressed = false;

      MapsCount = 0;
      // Null until maps are loaded; callers should not assume MapsCount matches the list while it
      // is null.
      MapDirectoryInfoList = null;
    }

    // Получить количество алгоритмических тем
    public unsafe int GetThemesCount ()
    {
      // With no thematic mapping structure the layer reports zero themes instead of calling into
      // native code.
      if (ThematicMappingAPI != IntPtr.Zero)
        return Module1.lsv ((PriveRo.Syvotro.Core.SpatialAPI.ThematicMapping*) ((System.IntPtr) ThematicMappingAPI).ToPointer ());
      return 0;
    }

    // Освободить ресурсы
    public void ReleaseLayerResources ()
    {
      // Only stops finalization; StyleList, DBIndices and the API pointers are not released here.
      GC.SuppressFinalize (this);
    }

    // Дескриптор слоя с индексированным объектом
    public int ID;

    // Тип API
    public SpatialAPIType APIType;

    // Тип объекта
    public SpatialDataEnum Type;

    // История обработки слоя
    public String History;

    // Общее описание слоя
    public String Description;

    // Полное имя файла слоя
    public String FileName;

    // Размер файла слоя 
    public UInt64 FileSize;

    // Количество объектов
    public UInt64 ObjectsCount;

    // Количество вершин
    public UInt64 VerticesCount;

    // Количество удаленных объектов
    public UInt64 DeletedObjectsCount;

    // Экстент слоя в 3-х размерном пространстве   
    public Box3DNet Extent;

    // Минимальное и максимальное значения атрибутивных полей для полигонального векторного слоя
    public Double AttributeMin;
    public Double AttributeMax;
    public Boolean InitMinMaxAttributes;

    // Минимальное и максимальное значения атрибутивного файла полигонального векторного слоя
    public Double AttributeMinA;
    public Double AttributeMaxA;
    public Boolean InitMinMaxAttributesA;

    // Стиль слоя
    public IntPtr StyleList;

    // Система координат
    public CoorSys CoorSys;

    // Проекция слоя
    public Projection Projection;

    // Индексы полей базы данных
    public IntPtr DBIndices;

    // Указатель на внутренние структуры алгоритмических тем
    public IntPtr ThematicMappingAPI;

    // Указатель на внутренние структуры статистического вычислителя
    public IntPtr StatisticsAPI;

    // Указатель на горизонты в 3D моделях
    public IntPtr FencesSetAPI;

    // Функциональные возможности слоя
    public UInt32 FunctionalityFlag;

    // Существование базового слоя
    public Boolean ExistLayer;

    // Существование пирамиды
    public Boolean ExistPyramide;

    // Слой является косметическим
    public Boolean IsCosmetic;

    // Признак загрузки и инициализации объектов слоя при его практическом использовании.
    public Boolean IsChanged;

    // Является редактируемым
    public Boolean IsEditing;

    // Является карта многомерной
    public Boolean IsMultiGrid;

    // Карта скомпонована
    public Boolean IsRemote;

    // Карта сжата
    public Boolean IsCompressed;

    // Количество карт
    public int MapsCount;

    // Массив объектов, указывающих на карты в слое 
    public ArrayList MapDirectoryInfoList;
  }
}
