using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Drawing;
using PriveRo.Syvotro.Core.Sde;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.SpatialAPI;
using static PriveRo.Syvotro.Core.SdeBridge.SystemNet;
using System.Runtime.Serialization;
using PriveRo.Syvotro.Common.XmlBasedParser;
using System.Xml.Linq;
using PriveRo.Syvotro.Common.Localization;
using static Module1;



namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// ThematicMapping
    /// </summary>
    [DataContract]
    public partial class ThematicMappingNet : IDisposable
    {
        #region Fields

        private bool disposed;

        /// <summary>
        /// Справочник Thematic Mapping
        /// </summary>
        unsafe private CppStd.ThemePointerVector* layerThemes;		// Layer's themes

        /// <summary>
        /// Список текущих тем
        /// </summary>
        [DataMember]
        private List<ThemeNet> currentThemes;

        /// <summary>
        /// Information about Map directories
        /// </summary>
        [DataMember]
        private List<MapDirectoryNet> mapDirectoriesInfo;

        /// <summary>
        /// Information about Zero indexed style
        /// </summary>
        [DataMember]
        private BaseStyleNet ZeroIndexedStyleNet;

        [DataMember]
        private string layerFilePath;

        /// <summary>
        /// Thematic Mapping API указатеть
        /// </summary>
        unsafe private SpatialAPI.ThematicMapping* thematicMappingAPI;

        /// <summary>
        /// zero indexed style
        /// </summary>	
        unsafe private GISCore.ACStyle* zeroIndexedStyle;


        /// <summary>
        /// Данные берутся из того слоя нуль индекса которого является
        /// данный слой
        /// </summary>
        [DataMember]
        private Int32 layerId;
        #endregion

        #region Methods

        #region Dispose

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs the managed cleanup only when called from Dispose(); the native theme array is
        /// exploded on both paths, so a finalizer path still frees it but never touches
        /// currentThemes.
        /// </summary>
        unsafe protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The disposed flag makes a second call a no-op, so the native theme array is exploded
            // at most once per object.
            if (!disposed)
            {
                if (disposing)
                {
                    // managed

                    // Temp variable
                    for (Int32 i = 0; i < currentThemes.Count; i++)
                    {
                        if (currentThemes[i] != null)
                        {
                            // UniversalQualitative themes are disposed whole; every other theme
                            // type only has its inflections and styles released here, so the two
                            // kinds own their native parts differently.
                            if (currentThemes[i].GetThemeType() == (Int32)ThemeTypesNet.UniversalQualitative)
                                ((UniversalQualitativeThemeNet)currentThemes[i])
                                    .Dispose();
                            else
                                currentThemes[i].ReleaseThemeInflectionsAndStyles();
                        }
                    }

                    // Clearing the list after release keeps later calls such as GetTheme or
                    // TranslateToNet from reaching themes whose native parts are already gone.
                    currentThemes.Clear();
                }

                // unmanaged
                cgarrayExplode(layerThemes);
            }

            // Set outside the guard, so the flag is also true after a call that found the object
            // already disposed.
            disposed = true;
        }

        /// <summary>
        /// Only suppresses finalization and frees nothing; the caller takes over the job of calling
        /// Dispose.
        /// </summary>
        public void ForceFinalize()
        {
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Public methods

        #region Get methods

        public string LayerFilePath
        {
            get { return layerFilePath; }
        }

        #endregion

        /// <summary>
        /// Конструктор.
        /// Задает layerId.
        /// </summary>
        unsafe public ThematicMappingNet(Int32 layerId)

        {
            thematicMappingAPI = null;
            mapDirectoriesInfo = null;
            zeroIndexedStyle = null;

            currentThemes = new List<ThemeNet>();
            layerFilePath = string.Empty;

            this.layerId = layerId;

            disposed = false;
        }

        /// <summary>
        /// Функцию следует вызывать после создания объекта класса.
        /// Задает текущую Map Directory, Zero indexed style -- это может быть null -- 
        /// , путь к файлу слоя 
        /// </summary>
        /// <param name="thematicMappingPtr"> указатель на текущую тематику</param>
        /// <param name="_mapDirectoriesInfo"> список map directories</param>
        /// <param name="stylePtr"> указатель на стиль нулевого индекса</param>
        /// <param name="_layerFilePath"> путь к файлу слоя</param>
        unsafe public void SetCurrentThematicMappingInfo(IntPtr thematicMappingPtr,
            List<MapDirectoryNet> _mapDirectoriesInfo, IntPtr stylePtr, string _layerFilePath)
        {
            // The pointer is stored as given and not checked; LoadLayerThemes needs it to be
            // valid, while UpdateThemes skips the call when it is null.
            thematicMappingAPI = (ThematicMapping*)thematicMappingPtr.ToPointer();
            mapDirectoriesInfo = _mapDirectoriesInfo;

            // A zero style pointer is allowed and kept as null, as the method summary says.
            if (stylePtr != IntPtr.Zero)
            {
                zeroIndexedStyle = (ACStyle*)stylePtr.ToPointer();
            }
            else
            {
                zeroIndexedStyle = null;
            }

            layerFilePath = _layerFilePath;
        }

        /// <summary>
        /// Функция загружает темы из карты с идентификатором layer в поле currentThemes
        /// </summary>
        unsafe public void LoadLayerThemes(IntPtr layerClone)
        {
            Int32 i;
            Theme* thematicMappingTheme = null;

            ThemeNet tempTheme = null;

            // Clearing first makes a reload replace the list instead of adding the same themes a
            // second time.
            currentThemes.Clear();

            /////// Получение тем ////////////////
            layerThemes = cgarrayCompact(thematicMappingAPI, true);
            Int32 layerThemesSize = (Int32)cgarraySize(layerThemes);
            thematicMappingTheme = null;
            tempTheme = null;

            for (i = 0; i < layerThemesSize; i++)
            {
                // Each array item holds a Theme pointer, so the item address is read as Theme**
                // and dereferenced at index 0.
                thematicMappingTheme = ((Theme**)cgarrayItem(layerThemes, (UInt64)i))[0];

                tempTheme = GetThemeNet(thematicMappingTheme, thematicMappingAPI, layerClone);
                // Themes that GetThemeNet cannot wrap come back as null and are left out, so
                // currentThemes can be shorter than layerThemesSize.
                if (null == tempTheme)
                    continue;

                // Добавляем в коллекцию
                currentThemes.Add(tempTheme);
            }
        }

        unsafe public void UpdateThemes()
        {
            if (null != thematicMappingAPI)
                ThematicMappingUpdateThemes(thematicMappingAPI);
        }

        /// <summary>
        /// Берет все Map Directories из текущего проекта и для каждой связанной с 
        /// текущим слоем тематики считает  результат докладывания данных по малому 
        /// куску на каждый MD из проекта. Далее формируется книга, каждая страница 
        /// которой содержит в себе все Map Directories с одинаковой колонкой. 
        /// Пользователю предлагается на выбор лист в этой книге, выбранный лист 
        /// считается справочником создаваемой тематики
        /// </summary>
        public List<MapDirectoryNet> GetMapDirectoriesForTM()
        {
            // for all map directories
            Int32 i;

            MapDirectoryNet mapDirectory = null;

            List<MapDirectoryNet> mapDirectories = null;

            mapDirectory = null;
            mapDirectories = new List<MapDirectoryNet>();
            // Throws if SetCurrentThematicMappingInfo has not set mapDirectoriesInfo, because the
            // constructor leaves it null.
            for (i = 0; i < mapDirectoriesInfo.Count; i++)
            {
                mapDirectory = mapDirectoriesInfo[i];

                // Only the data types listed here can carry a thematic style; every other map
                // directory is left out of the result. The list matches neither
                // CheckAppropriateMapDirs nor CheckMapDirectoryStyleCorrespondence.
                switch (mapDirectory.MapDirectoryType)
                {
                    case ObjectsNetEnum.PointVAttr:
                    case ObjectsNetEnum.PointVLAttr:
                    case ObjectsNetEnum.PointVALAttr:
                    case ObjectsNetEnum.PointZAttr:
                    case ObjectsNetEnum.Line:
                    case ObjectsNetEnum.PolyLineZ:
                    case ObjectsNetEnum.PolyLineZL:
                    case ObjectsNetEnum.PolyLineZA:
                    case ObjectsNetEnum.PolyLineZLA:
                    case ObjectsNetEnum.ObjectAttr:
                    case ObjectsNetEnum.Raster3DAttrFloat:
                    case ObjectsNetEnum.AttributeFloat:
                    case ObjectsNetEnum.Graph3D:
                    case ObjectsNetEnum.TIN:
                    case ObjectsNetEnum.Net3D:
                    case ObjectsNetEnum.SemanticByte:
                        mapDirectories.Add(mapDirectory);
                        break;

                    default:
                        {
                        }
                        break;
                } // switch

            } // for

            return mapDirectories;
        }

        /// <summary>
        /// Возвращает Map Directory по идентификатору
        /// Если таковой не существует -- возвращается null
        /// </summary>		
        public MapDirectoryNet GetMapDirectoriy(Int32 mapId)
        {

            MapDirectoryNet mapDirectory = null;

            mapDirectory = null;
            for (Int32 i = 0; i < mapDirectoriesInfo.Count; i++)
            {
                mapDirectory = mapDirectoriesInfo[i];

                // The first directory with a matching id is returned; later duplicates are never
                // reached.
                if (mapId == mapDirectory.MapDirectoryId)
                {
                    return mapDirectory;
                }

            } // for
            return null;
        }

        /// <summary>
        /// Возвращает список текущих тем
        /// </summary>
        public List<ThemeNet> GetLayerThemes()
        {
            // Returns the live list and not a copy, so changes made by the caller show up in this
            // object.
            return currentThemes as List<ThemeNet>;
        }

        /// <summary>
        /// Возвращает макс и мин значения Z Attr для 
        /// данного Map Directory
        /// </summary>
        public void GetLayerMinMax(Int32 mapDirId, ref Double minVal, ref Double maxVal)
        {
            MapDirectoryNet mapDirectory = null;

            mapDirectory = null;
            // minVal and maxVal keep their input values when no id matches. With duplicate ids the
            // last match wins, because the loop does not stop early.
            for (Int32 i = 0; i < mapDirectoriesInfo.Count; i++)
            {
                mapDirectory = mapDirectoriesInfo[i];
                if (mapDirectory.MapDirectoryId == mapDirId)
                {
                    minVal = mapDirectory.MinZAttr;
                    maxVal = mapDirectory.MaxZAttr;
                }
            }
        }

        /// <summary>
        /// Функция возвращает путь файла слоя
        /// </summary>
        /// <returns></returns>
        public string GetLayerFilePath()
        {
            return layerFilePath as string;
        }

        /// <summary>
        /// Достает из коллекции текущих тем тему по пути к файлу
        /// </summary>
        /// <returns></returns>
        public ThemeNet GetTheme(string themeURL)
        {
            for (int i = 0; i < currentThemes.Count; ++i)
            {
                // The comparison is culture-sensitive and case-sensitive, and it returns the first
                // theme whose URL is equal.
                if (String.Compare(currentThemes[i].ThemeFileUrl, themeURL) == 0)
                {
                    return currentThemes[i];
                }
            }

            return null;
        }

        #endregion

        #endregion


        /// <summary>
        /// Переводит все темы в управляемое пространство
        /// Предполагается использовать при сериализации
        /// </summary>
        public void TranslateToNet()
        {
            // currentThemes can be null after deserialization, because a DataContract serializer
            // does not run the constructor.
            if (null == currentThemes)
                return;
            for (int i = 0; i < currentThemes.Count; ++i)
            {
                if (null != currentThemes[i])
                    currentThemes[i].TranslateToNet();
            }
        }

        /// <summary>
        /// Переводит все темы в неуправляемое пространство
        /// Предполагается использовать при сериализации
        /// </summary>
        public void RestoreUnmanaged()
        {
            if (null == currentThemes)
                return;

            for (int i = 0; i < currentThemes.Count; ++i)
            {
                if (null != currentThemes[i])
                    currentThemes[i].RestoreUnmanaged();
            }
        }


        /// <summary>
        /// Создает новый символ и возвращает 
        /// указатель на него
        /// </summary>
        unsafe public static IntPtr CreateNextSymbolBNet()
        {
            // The native object is not owned by this class; the caller must keep the pointer and
            // free it.
            IntPtr symbolPtr = new IntPtr(createNextSymbolB());
            return symbolPtr;
        }

        /// <summary>
        /// Создает новое перо и возвращает 
        /// указатель на него
        /// </summary>
        unsafe public static IntPtr CreateNextACPenBNet()
        {
            IntPtr symbolPtr = new IntPtr(createNextACPenB());
            return symbolPtr;
        }

        /// <summary>
        /// Создает новую кисть и возвращает 
        /// указатель на нее
        /// </summary>
        unsafe public static IntPtr CreateNextACBrushNet()
        {
            IntPtr symbolPtr = new IntPtr(createNextACBrush());
            return symbolPtr;
        }

        /// <summary>
        /// Создает новый туннель и возвращает 
        /// указатель на него
        /// </summary>
        unsafe public static IntPtr CreateNextTunnelNet()
        {
            IntPtr symbolPtr = new IntPtr(createNextTunnel());
            return symbolPtr;
        }


        [return: MarshalAs(UnmanagedType.U1)]
        public static bool CheckAppropriateMapDirs(
            SystemNet.ObjectsNetEnum dataType,
            double minAttr,
            double maxAttr)
        {
            // Only Z-carrying point types and Graph3D qualify. minAttr and maxAttr are not used in
            // the check.
            bool isAppropriate = false;

            switch (dataType)
            {
                case ObjectsNetEnum.PointZ:
                case ObjectsNetEnum.PointZA:
                case ObjectsNetEnum.PointZL:
                case ObjectsNetEnum.PointZAttr:
                case ObjectsNetEnum.Graph3D:
                case ObjectsNetEnum.MultiPointZ:
                case ObjectsNetEnum.MultiPointZA:

                    isAppropriate = true;
                    break;

                default:
                    isAppropriate = false;
                    break;
            }

            return isAppropriate;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool CheckMapDirectoryStyleCorrespondence(
            int mapDirectoryType,
            int styleType)
        {
            int dataType = mapDirectoryType;
            int defaultStyleTypesNet = styleType;

            // Known data types accept only the listed style types. Any type not listed, including
            // ones that may not exist, falls to default and is reported as matching, so the method
            // answers true.
            switch (dataType)
            {
                case (int)ObjectsNetEnum.PointZA:
                case (int)ObjectsNetEnum.PointZL:
                case (int)ObjectsNetEnum.PointZAttr:
                case (int)ObjectsNetEnum.PointZ:
                    // Example: PointZ with a Line style returns false, and PointZ with a Point
                    // style returns true.
                    if (defaultStyleTypesNet == (int)DefaultStyleTypesNet.Point)
                        break;

                    return false;

                case (int)ObjectsNetEnum.Line:
                    if (defaultStyleTypesNet == (int)DefaultStyleTypesNet.Line)
                        break;

                    return false;

                case (int)ObjectsNetEnum.PolyLineZA:
                    if (defaultStyleTypesNet == (int)DefaultStyleTypesNet.Line)
                        break;

                    return false;

                case (int)ObjectsNetEnum.MultiPointZ:
                case (int)ObjectsNetEnum.MultiPointZA:

                    if (defaultStyleTypesNet == (int)DefaultStyleTypesNet.Point)
                        break;

                    return false;

                case (int)ObjectsNetEnum.Graph3D:
                    if (defaultStyleTypesNet == (int)DefaultStyleTypesNet.Polygon
                        || defaultStyleTypesNet == (int)DefaultStyleTypesNet.Tunnel)
                        break;

                    return false;

                // Неизвестных типов не существует
                default:
                    break;
            } // switch

            return true;
        }

        /// <summary>
        /// Chooses other arcs depiction method for graph theme.
        /// </summary>
        public enum OtherArcsDepictionMethodNet
        {
            Invisible = 1,
            Custom = 2,
            Native = 0,
        }

        /// <summary>
        /// The kind of default style a map directory takes: a symbol for points, a pen for lines,
        /// a brush for polygons and a profile for tunnels, as in BaseStyleNet.GetDefaultStyleNet.
        /// </summary>
        public enum DefaultStyleTypesNet
        {
            Point,
            Line,
            Polygon,
            Tunnel
        }
        
        #region Semantic values count
        #region Public part
        /// <summary>
        /// Values after PointGradient = 4 count up from it, so Composite3D is 5 and
        /// Graph3DGradientOLD is 6. AttributeFloat is set explicitly to 2. Putting an entry in the
        /// middle of the list moves every value after it, and those values are compared with
        /// GetThemeType().
        /// </summary>
        public enum ThemeTypesNet {
		    Undefined = 0,
		    Semantic = 3,
		    PointDiscrete = 1,
		    PointGradient = 4,
		    Composite3D,
		    Graph3DGradientOLD,
		    Graph3DQualitative,
		    AttributeMultiGrid,
		    Graph3DMultiOLD,
		    Graph3DQualitativeDL,
		    Graph3DQualitativeTF,
		    PointBase,
		    LineBase,
		    UniversalQualitative,
		    Graph3DMulti,
		    Graph3DGradient,
		    PerforationNet3D,
		    CutoffGrid,
		    TransparentGrid,
		    TransparentSemanticGrid,
            TransparentComposite3D,
            AnimationNet3D,
            PointLASClassification,
            TINGradient,
            TINDiscrete,
            ColorCycleGradientTheme,
            AttributeFloat = 2,
        };

        /// <summary>
        /// Maximum acceptable semantic values count.
        /// </summary>
        public const int SemanticValuesLimitation = 50;
        #endregion
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool QuerySemanticValuesLimitationEventHandler(string message, string caption);
        private QuerySemanticValuesLimitationEventHandler querySemanticValuesLimitationEventHandler;
        public event QuerySemanticValuesLimitationEventHandler QuerySemanticValuesLimitationEvent {
            add {
                querySemanticValuesLimitationEventHandler = (QuerySemanticValuesLimitationEventHandler)Delegate.Combine(querySemanticValuesLimitationEventHandler, value);
            }
            remove {
                querySemanticValuesLimitationEventHandler = (QuerySemanticValuesLimitationEventHandler)Delegate.Remove(querySemanticValuesLimitationEventHandler, value);
            }
        }
        /// <summary>
        /// Returns false when no one is subscribed. With several subscribers only the result of the
        /// last one is returned.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected bool raise_QuerySemanticValuesLimitationEvent(string i1, string i2) {
            if ((this.querySemanticValuesLimitationEventHandler != null)) {
                return this.querySemanticValuesLimitationEventHandler(i1, i2);
            }else return false;
        }
        #endregion
        
    } // class ThematicMappingNet

    public class CoordSysWithPath
    {
        /// <summary>
        /// Идентификатор системы координат
        /// </summary>
        public Int32 id;
      /// <summary>
	  /// Имя системы координат
	  /// </summary>
	  public string Name;
	  /// <summary>
	  /// Относительный путь к файлу системы координат
	  /// </summary>
	  public string Path;

    } // class CoordSysWithPath

    public class CoordSysInfo
    {
        /// <summary>
        /// Имя системы координат
        /// </summary>
        public string Name;
        /// <summary>
        /// Относительный путь к файлу системы координат
        /// </summary>
        public string Path;
        /// <summary>
        /// Имя референтной системы
        /// </summary>
        public String DatumName;
        /// <summary>
        /// Описание земного эллипсоида референтной системы
        /// </summary>
        public String SpheroidName;
        /// <summary>
        /// Долгота нулевого меридиана
        /// </summary>
        public String PrimeMeridian;
        /// <summary>
        /// Угловая единица измерения
        /// </summary>
        public String UnitAngle;

    } // class CoordSysInfo

    public class PrjInfo
    {	
	    /// <summary>
	    /// Имя проекции
	    /// </summary>
	    public string Name;
	    /// <summary>
	    /// Относительный путь к файлу проекции
	    /// </summary>
	    public string Path;
	    /// <summary>
	    /// Индекс геодезической системы координат
	    /// </summary>
	    public UInt16 geoCoorSysIndex;
	    /// <summary>
	    /// Тип проекции
	    /// </summary>
	    public string prjType;
	    /// <summary>
	    /// Количество описанных параметров
	    /// </summary>
	    public Int32 ParamCount;
	    /// <summary>
	    /// Краткие описания параметров
	    /// </summary>
	    public string parameter1;
	    public string parameter2;
	    public string parameter3;
	    public string parameter4;
	    public string parameter5;
	    public string parameter6;
	    public string parameter7;
	    public string parameter8;
	    /// <summary>
	    /// Линейная единица измерения
	    /// </summary>
	    public string Unit;

    } // class PrjInfo

    public class PrimeMeridian
    {
        /// <summary>
        /// Имя долготы нулевого меридиана
        /// </summary>
        public String Name;
        /// <summary>
        /// Значение долготы нулевого меридиана
        /// </summary>
        public Double Value;

        public override string ToString()
        {
            return this.Name;
        }
    } // class PrimeMeridian

    public class UnitAngle
	  {
        /// <summary>
        /// Имя угловой единицы измерения
        /// </summary>
        public String Name;
        /// <summary>
        /// Значение угловой единицы измерения
        /// </summary>
        public Double Value;

        public override string ToString()
        {
            return this.Name;
        }
	  }

    public class Spheroid
    {
        /// <summary>
        /// Имя земного эллипсоида
        /// </summary>
        public String Name;
        public int ID;
        /// <summary>
        /// Параметр земного эллипсоида
        /// </summary>
        public Double EquatorialRadius;
        /// <summary>
        /// Параметр земного эллипсоида
        /// </summary>
        public Double ReverseFlattening;

        public override string ToString()
        {
            return this.Name;
        }
    } // class Spheroid

    public class Datum
    {
        /// <summary>
        /// Имя референтной системы
        /// </summary>
        public String Name;
        public int ID;
        /// <summary>
        /// Индекс земного эллипсоида
        /// </summary>
        public Int32 Spheroid;
        /// <summary>
        /// Линейное смещение по осям X, Y, Z
        /// </summary>
        public Double shiftX;
        public Double shiftY;
        public Double shiftZ;
        /// <summary>
        /// Угловое смещение по осям X, Y, Z
        /// </summary>
        public Double rotateX;
        public Double rotateY;
        public Double rotateZ;
        /// <summary>
        /// Коэффициент масштабирования 
        /// </summary>
        public Double scaleAdjustment;
        public double shiftSimpleX;
        public double shiftSimpleY;
        public double shiftSimpleZ;

        public override string ToString()
        {
            return this.Name;
        }
    } // class Datum

    [Serializable]
    [DataContract]
    public class CoorSys
    {
        /// <summary>
        ///  Имя системы координат
        /// </summary>
        [DataMember]
        public String Name;
        /// <summary>
        /// Тз установившиеся в России?
        /// </summary>
        [DataMember]
        public Int32 Type;
        [DataMember]
        public Int32 SpheroidType;
        [DataMember]
        public Int32 DatumId;
        [DataMember]
        public String DatumName;
        [DataMember]
        public String SpheroidName;
        [DataMember]
        public Double EquatorialRadius;
        [DataMember]
        public Double ReverseFlattening;
        [DataMember]
        public String PrimeMeridianName;
        [DataMember]
        public Double PrimeMeridian;
        [DataMember]
        public String UnitAngleName;
        [DataMember]
        public Double UnitAngle;
        /// <summary>
        /// Код, использовавшийся в SyvoTro (DrariNex)
        /// </summary>
        [DataMember]
        public Int32 SyvotroCode;

        [DataMember]
        public Double shiftX;
        [DataMember]
        public Double shiftY;
        [DataMember]
        public Double shiftZ;
        [DataMember]
        public Double rotateX;
        [DataMember]
        public Double rotateY;
        [DataMember]
        public Double rotateZ;
        [DataMember]
        public Double scaleAdjustment;
        [DataMember]
        public Double shiftSimpleX;
        [DataMember]
        public Double shiftSimpleY;
        [DataMember]
        public Double shiftSimpleZ;

    } // class CoorSys

    [Serializable]
    [DataContract]
    public class PrjParameter
       {
        [DataMember]
        public String Name;
        [DataMember]
        public Double Value;
       }

    [Serializable]
    [DataContract]
    public class Projection
    {
        [DataMember]
        public String Name;
        [DataMember]
        public String TypeName;
        [DataMember]
        public int Type;
        [DataMember]
        public String UnitName;
        [DataMember]
        public Double Unit;
        /// <summary>
        /// Код, использовавшийся в SyvoTro (DrariNex)
        /// </summary>
        [DataMember]
        public Int32 SyvotroCode;

        [DataMember]
        public List<PrjParameter> Parameters;
        [DataMember]
        public Int32 GeoCoorSysIndex;
    }


    public class ProjectionType
    {
        public String Name;
        public ArrayList Parameters;

        public override string ToString()
        {
            return this.Name;
        }
    }

    public class Progress
    {
        public Double progress;
    }

    public partial class ReprojectionNet : IDisposable
    {
        /// <summary>
        /// Rounds a grid step down to a value from the 1-2-5-10-15-20-30 series. A step below 1 is
        /// scaled by 60 up to two times, as with degrees to minutes to seconds. Example: 0.3
        /// becomes 18, which lies between 15 and 20, so mult is 60 and the step becomes 15/60 =
        /// 0.25. A step of 7 becomes 5.
        /// </summary>
        unsafe static private void aroundStep(double* step)
        {
            int mult = 1;
            for (int i = 0; i < 2; ++i)
            {
                if (*step < 1)
                {
                    *step *= 60;
                    mult *= 60;
                }
            }
            // After two scalings a step that is still below 1 ends up at 1/mult, for example
            // 1/3600.
            if (*step < 2)
                *step = 1.0 / mult;
            else if (*step < 5)
                *step = 2.0 / mult;
            else if (*step < 10)
                *step = 5.0 / mult;
            else if (*step < 15)
                *step = 10.0 / mult;
            else if (*step < 20)
                *step = 15.0 / mult;
            else if (*step < 30)
                *step = 20.0 / mult;
            else
                *step = 30.0 / mult;
        }

        unsafe double* progress;
        unsafe ATL.NativeDescription* taskDescription;
        unsafe Boolean* terminate;

        /// <summary>
        /// Each pointer is set to null after it is freed, so a second Dispose passes null to delete
        /// and skips ReleaseAe.
        /// </summary>
        public virtual unsafe void Dispose()
        {
            delete(progress);
            progress = null;
            if (null != taskDescription)
                ReleaseAe(taskDescription, 1);
            taskDescription = null;
            delete(terminate);
            terminate = null;
        }

        public void ForceFinalize()
        {
            GC.SuppressFinalize(this);
        }

        unsafe static public void FillArray(IntPtr layer, IntPtr array)
        {
            ACLayer* actlayer = (ACLayer*)layer.ToPointer();
            PrjCoorSys* prj;
            // 65536 and 131072 are matched exactly; any other type with the 262144 bit set takes
            // the same path. The projection read here is kept only in a local variable.
            switch (getACLayerType(actlayer))
            {
                case 65536:
                case 131072:
                    prj = getACGraphLayerPrjCoorSys(actlayer);
                    break;
                default:
                    if ((getACLayerType(actlayer) & 262144) != 0)
                        prj = getACGraphLayerPrjCoorSys(actlayer);
                    break;
            }
        }

        unsafe public double GetReprojectionProgress()
        {
            // Dereferences without a null check, so it is valid only while progress is allocated
            // and before Dispose.
            return *progress;
        }

        unsafe public String GetTaskDescription()
        {
            return new String(getReprojectionTaskDescrFromArray((ATL.TaskDescriptionChars*)taskDescription));
        }

        unsafe public IntPtr Reproject(
            IntPtr pLayer,
            String newName,
            CoorSys geoCoorSys,
            Projection prjCoorSys,
            Int32 transformType,
            ref IntPtr terminateBool)
        {
            // Both native systems are built for this one call. The overload they are passed to is
            // responsible for them, because they are not released here.
            IntPtr prjPtr = new IntPtr(projectionToU(prjCoorSys));
            IntPtr geoPtr = new IntPtr(coorSysToU(geoCoorSys));
            IntPtr reprojectLayerPtr = Reproject(
                pLayer, 
                newName,
                geoPtr, 
                prjPtr, 
                transformType,
                ref terminateBool);

            return reprojectLayerPtr;
        }

        unsafe public void SetTerminateReproject(IntPtr ptr)
        {
            // Writes through a raw pointer given by the caller; the pointer has to point at a live
            // Boolean.
            Boolean* b = (Boolean*)ptr.ToPointer();
            *b = true;
        }

        unsafe public void TerminateReprojection()
        {
            if (null != terminate)
                *terminate = true;
        }

        unsafe public static IntPtr CoorSysToU(CoorSys coorSys)
        {
            IntPtr retPtr = new IntPtr(coorSysToU(coorSys));
            return retPtr;
        }

        unsafe public static IntPtr ProjectionToU(Projection projection)
        {
            IntPtr retPtr = new IntPtr(projectionToU(projection));
            return retPtr;
        }

        unsafe public static void ReleasePrjCoorSys(IntPtr prj)
        {
            release_prjCoorSys((PrjCoorSys*)prj.ToPointer());
        }

        unsafe public static void ReleaseGeoCoorSys(IntPtr coorSys)
        {
            release_geoCoorSys((GeoCoorSys*)coorSys.ToPointer());
        }

        unsafe public static void InitPrjBase()
        {
            initPrjBase();
        }

        unsafe public static UInt32 Compatibility(
          IntPtr curCoorSystem,
          IntPtr curProjection,
          IntPtr newCoorSystem,
          IntPtr newProjection
            )
        {
            GeoCoorSys *curCS = (GeoCoorSys *)curCoorSystem.ToPointer();
            PrjCoorSys *curProj = (PrjCoorSys *)curProjection.ToPointer();
            GeoCoorSys *newCS = (GeoCoorSys *)newCoorSystem.ToPointer();
            PrjCoorSys *newProj = (PrjCoorSys *)newProjection.ToPointer();

            UInt32 ret = compatibilityPartly(
            curCS,
              curProj,
              newCS,
              newProj);

            return ret;
        }

        unsafe public static Int32 CompatibilityCoorSys(IntPtr layer1, IntPtr layer2)
        {
            Int32 coorSysException = 0;
            // The error code adds up the null layers: 10 for the first, 20 for the second, and 30
            // for both. Any other value comes from compatibilityPartly.
            if (layer1 == IntPtr.Zero)
                coorSysException += 10;
            if (layer2 == IntPtr.Zero)
                coorSysException += 20;
            
            if (coorSysException != 0)
                return coorSysException;
            
            ACLayer* actlayer1 = (ACLayer*)layer1.ToPointer();
            ACLayer* actlayer2 = (ACLayer*)layer2.ToPointer();

            Int32 res = (Int32)compatibilityPartly(
                getACGraphLayerCoorSys(actlayer1),
                getACGraphLayerPrjCoorSys(actlayer1),
                getACGraphLayerCoorSys(actlayer2),
                getACGraphLayerPrjCoorSys(actlayer2));

            return res;
        }
        /// <summary>
        /// Переводит единицы измерения (градусы, минуты, секунды) в метры
        /// </summary>
        /// <param name="latitude">Координата широты в системе координат LatLong.</param>
        /// <param name="curProjection">Картографическая проекция или geosystems.CoorSys для 
        /// геодезических координат.</param>
        /// <param name="curCoorSystem">Система координат.</param>
        /// <returns></returns>
        public static Double UnitMeters(Double latitude, Projection curProjection,
        CoorSys curCoorSystem)
        {
            Double res = 1.0;
            // A coordinate system Type of -1, or no coordinate system at all, leaves the factor at
            // 1.0.
            if (null != curCoorSystem && curCoorSystem.Type != -1)
            {
                // Without a projection, or when its Type is -1, the coordinates are angular. The
                // latitude is scaled by UnitAngle*180/π to reach degrees before the native
                // conversion, and the result is then scaled by the same factor so it applies to
                // one angular unit. Example: with UnitAngle = π/180 the factor is 1.
                if (null == curProjection || curProjection.Type == -1)
                {
                    // Перевод из угловой меры в линейную
                    latitude = latitude * (curCoorSystem.UnitAngle * 180.0 / Math.PI);

                    res = coorSysUnitMeters(latitude);

                    res = res * (curCoorSystem.UnitAngle * 180.0 / Math.PI);
                }
                else
                {
                    // In projected coordinates the linear unit of the projection is the meters
                    // factor, and latitude is not used.
                    res = curProjection.Unit;
                }
            }

            return res;
        }

        unsafe public static void FreeBuffer(void* buffer)
        {
            free(buffer);
        }
    } // class ReprojectionNet

    /// <summary>
    /// Базовый класс для управления проекционными системами из QAMI
    /// </summary>
    public abstract class BasePrjConvertor
    {
        unsafe protected BasePrjConvertor()
        {
            // Both pointers start as null until a derived ConvertToSYVOTRO sets them, so Projection
            // and CoorSys can return null.
            prjCoorSys = null;
            geoCoorSys = null;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool ConvertToSYVOTRO();
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool ConvertFromSYVOTRO();

        unsafe protected PrjCoorSys *prjCoorSys;
        unsafe protected GeoCoorSys *geoCoorSys;

        /// <summary>
        /// Converted to unmanaged SYVOTRO base proection system
        /// </summary>
        unsafe public PrjCoorSys *Projection { get { return prjCoorSys; } }
        /// <summary>
        /// Converted to unmanaged SYVOTRO base coordinate system
        /// </summary>
        unsafe public GeoCoorSys *CoorSys { get { return geoCoorSys; } }

        /// <summary>
        /// Converted to managed SYVOTRO base proection system
        /// </summary>
        unsafe public Projection MProjection
        {
            get { return ReprojectionNet.ProjectionToManaged(prjCoorSys); }
        }
        /// <summary>
        /// Converted to managed SYVOTRO base coordinate system
        /// </summary>
        unsafe public CoorSys MCoorSys
        {
            get { return ReprojectionNet.CoorSysToManaged(geoCoorSys); }
        }

    } // class BasePrjConvertor
}
