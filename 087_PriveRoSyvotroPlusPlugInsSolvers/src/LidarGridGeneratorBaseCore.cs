/*
 * Keeps the settings and native handles for a job that builds raster grids from lidar points, and
 * checks them before the job runs. Callers fill in options through the generator's Set methods,
 * which write straight into a shared parameters object. The concrete generator hands its base a
 * fresh parameters object, and its CheckCurrentParameters enforces the allowed ranges. That object
 * holds raw native pointers for layers, coordinate systems, extent, the transformation and a
 * shared terminate flag, which the generator reads back as typed pointers. Setting terminateFlag
 * sends the stop request to every party that is listening.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using PriveRo.Syvotro.Core.Sde;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Common.Diagnostics.Logging;
using PriveRo.SyvotroPlus.PlugIns.Solvers.GapFillerBase;
using PriveRo.Syvotro.Common.Localization;

namespace PriveRo.SyvotroPlus.PlugIns.Solvers.LidarGridGeneratorBaseCore
{
    /// <summary>
    /// Holder for a single percent value, reachable through the parameters' builder property.
    /// </summary>
    public class Builder
    {
        public double percent;
    }

    public abstract partial class ALidarGridGeneratorBase
    {
        /// <summary>
        /// Only used to forward the terminate flag; while it is null, TerminateChanged does
        /// nothing.
        /// </summary>
        private GapFiller gapFiller;

        protected bool succesfull;
        protected ILidarGridGeneratorParameters parameters;

        public static string CLASSIFICATION = "CLASSIFICATION";
        public static string INTENSITY = "INTENSITY";

        /// <summary>
        /// Turns the stored IntPtr back into a typed grid layer pointer with no check, so a zero
        /// address comes back as null.
        /// </summary>
        unsafe private ACGridLayer* GetOutLayer2()
        {	
            ACGridLayer* result;
            result = (ACGridLayer*)parameters.outLayer2.ToPointer();
            return result;
        }

        /// <summary>
        /// Same pointer reinterpretation as GetOutLayer2, for the output geographic coordinate
        /// system.
        /// </summary>
        protected unsafe GeoCoorSys* GetOutCoorSys()
        {		
            return (GeoCoorSys*)parameters.outCoorSys.ToPointer();
        }

        protected unsafe PrjCoorSys* GetOutProjection()
        {	
            return (PrjCoorSys*)parameters.outProjection.ToPointer();
        }

        /// <summary>
        /// Walks the native array of output layers and returns the first entry that is not the main
        /// output layer. It returns null when the array pointer is zero, when the array is empty,
        /// or when every entry equals outLayer. Example: with the array [outLayer, L2] the first
        /// pass matches outLayer and goes on, and the second pass returns L2.
        /// </summary>
        unsafe protected ACGridLayer* GetIntensityLayer()
        {
            if(parameters.outLayers == IntPtr.Zero)
                return null;

            // outLayers holds the address of a native array of grid layer pointers; each element
            // is read as a pointer to a pointer.
            std.NativeArrayView* grids = (std.NativeArrayView*)parameters.outLayers.ToPointer();			
		    if (grids->Size() < 1)
			    return null;
		    
            ACGridLayer* result = null;
            ulong indx = 0;
            for(; indx < grids->Size();++indx)
            {
                result = *(ACGridLayer**)grids->At(indx);
                if (result != parameters.outLayer)
                  return result;
                // Clearing the result matters: without it, a loop that ends with no match would
                // return the main output layer instead of null.
                result = null;
            }	     
		    
            return result;
	    }

        /// <summary>
        /// Passes the flag on to the gap filler while one exists.
        /// </summary>
        protected void TerminateChanged([MarshalAs(UnmanagedType.U1)] bool terminateFlag)
	    {		
		    if(gapFiller != null)
			    gapFiller.TerminateFlag = terminateFlag;
	    }

        /// <summary>
        /// Asks the native library for the expected grid size in bytes. rows and cols are cast to
        /// uint, so a negative count becomes a very large unsigned value.
        /// </summary>
        protected long ForecastGridFileSize(int rows,int cols)
        {	
            return (long)SdeDll.ForecastGridSize(262659, (uint)rows, (uint)cols);
        }

        /// <summary>
        /// The getter reads only the managed copy. The setter updates, in order, the managed flag,
        /// the gap filler, the shared native bool and the native grid transformation.
        /// </summary>
        public unsafe bool terminateFlag
        {
            // U1 marshals the bool as a single byte for native callers.
            [return:MarshalAs(UnmanagedType.U1)]	
            get{ return parameters.m_terminateFlag; }
            [param:MarshalAs(UnmanagedType.U1)]	
            set
            {
                parameters.m_terminateFlag = value;
                TerminateChanged(value);
                // The transformation is notified only when a shared flag pointer exists, so with
                // no pointer the transformation is never told to stop.
                if(parameters.terminateFlagPointer != null)
                {
                    *(parameters.terminateFlagPointer) = value;
                    if(parameters.transformGrid != null)
                    {
                        SdeDll.SetGridTransformationTerminateFlag(
                        parameters.transformGrid,value);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the list is non-empty and every supported type ID of every layer
        /// falls into exactly one group, all raster or all feature.
        /// </summary>
        [return:MarshalAs(UnmanagedType.U1)]				
        public unsafe bool CheckLayerListForType(IntPtr layerList)
        {
            if (layerList == IntPtr.Zero)
                return false;
            std.NativeLayerList* layers = (std.NativeLayerList*)layerList.ToPointer();
            
            int layerType;
            int layerCount = (int)layers->Size();	
		    bool hasFeature = false;
		    bool hasRaster = false;
		    bool hasBad = false;
            int i = 0;
            for (; i < layerCount; ++i)
		    {
                ACLayer* layer = *(ACLayer**)layers->At((ulong)i);
                int typeCount = SdeDll.GetSupportedDataTypesCount(layer);
                // A layer whose data source is zero rejects the whole list at once, even if
                // earlier layers were fine.
                if (layer->GetDataSource() == 0)
                    return false;
                for (int j = 0; j < typeCount; j++)
                {
				    layerType = SdeDll.GetSupportedDataTypesID(layer,j);
				    switch(layerType)
				    {
				    // These IDs count as raster types, and the two below count as feature types.
				    case 65539://GridLayer
				    case 65537:
				    case 65540:
				    case 69633:
                    case 73728:
					    hasRaster = true;
					    break;
				    case 65553:
				    case 65569://FeatureLayer:
					    hasFeature = true;
					    break;
				    // Any other type ID marks the list as unusable.
				    default:
					    hasBad = true;
					    break;
				    }
                }
		    }
		    // hasRaster == hasFeature covers two cases: neither kind was found (for example an
		    // empty list), or both were, such as one layer with 65539 and another with 65569.
		    if (hasBad || hasRaster == hasFeature)
            {
			    return false;
		    }
		    return true;
        }

        /// <summary>
        /// This setter and the simple ones below write into parameters with no validation; ranges
        /// are checked later by CheckCurrentParameters.
        /// </summary>
        public void SetJoinState([MarshalAs(UnmanagedType.U1)] bool joinResults)
	    {
		    parameters.joinResults = joinResults;
	    }

	    public void SetInputClass(int classNum)	
	    {
		    parameters.InputClass = classNum;
	    }

	    public void SetAvailableMemory(int memory)
	    {
		    parameters.AvailableMemory = memory;
	    }

	    public void SetInputClasses(List<byte> classes)
	    {
		    parameters.InputClasses = classes;
	    }

	    public void SetCompressOutputs([MarshalAs(UnmanagedType.U1)] bool compress)
	    {
		    parameters.CompressOutputs = compress;
	    }

	    /// <summary>
	    /// Copies all main grid options in one call with no checks. For example, interpolationMode
	    /// 7 is stored here and is only rejected when the parameters are checked.
	    /// </summary>
	    public void SetParameters(float radius,
					    float cellSize, 
					    [MarshalAs(UnmanagedType.U1)] bool fillGaps,
					    float gapRadius,
					    int interpolationMode,
					    int styleMode,
					    [MarshalAs(UnmanagedType.U1)] bool saveElevation,
					    [MarshalAs(UnmanagedType.U1)] bool saveIntensity,
					    int	intensityMode,
					    float minIntensity,
					    float maxIntensity)
	    {
            parameters.radius = radius;
            parameters.cellSize = cellSize;
            parameters.fillGaps = fillGaps;
            parameters.gapRadius = gapRadius;
            parameters.interpolationMode = interpolationMode;
            parameters.styleMode = styleMode;
            parameters.saveElevation = saveElevation;
            parameters.saveIntensity = saveIntensity;
            parameters.intensityMode = intensityMode;
            parameters.minIntensity = minIntensity;
            parameters.maxIntensity = maxIntensity;
	    }

	    /// <summary>
	    /// gapping is also written by EnableGappingMode, so whichever call comes last wins.
	    /// </summary>
	    public void SetFillParameters([MarshalAs(UnmanagedType.U1)] bool fillBound,
						    [MarshalAs(UnmanagedType.U1)] bool fillAll,
						    [MarshalAs(UnmanagedType.U1)] bool gapping,
						    float fillRadius,
						    [MarshalAs(UnmanagedType.U1)] bool savePreviousGrid)
	    {
            parameters.fillRadius = fillRadius;
            parameters.fillBound = fillBound;
            parameters.fillAll = fillAll;
            parameters.gapping = gapping;
            parameters.savePreviousGrid = savePreviousGrid;
	    }

        /// <summary>
        /// Stores only the addresses, rebuilding each IntPtr from the same pointer; the native
        /// objects stay owned by the caller and are never copied.
        /// </summary>
        unsafe public  void  SetProjection(IntPtr coorSys, IntPtr projection)
	    {
		    parameters.outCoorSys = new IntPtr(coorSys.ToPointer());
            parameters.outProjection = new IntPtr(projection.ToPointer());
	    }

        /// <summary>
        /// Returns the address as stored; it is IntPtr.Zero if no projection was ever set.
        /// </summary>
        public IntPtr GetCoorSys()
        {
            return parameters.outCoorSys;
        }

        public IntPtr GetProjection()
        {
            return parameters.outProjection;
        }

        /// <summary>
        /// The getters below return the parameter values exactly as last set, with no conversion.
        /// </summary>
        public float GetRadius()
	    {	
		    return parameters.radius;
	    }

	    public float GetCellSize()	
	    {	
		    return parameters.cellSize;
	    }

        [return: MarshalAs(UnmanagedType.U1)]	
        public bool GetFillGaps()
	    {		
		    return parameters.fillGaps;
	    }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool GetFillAll()
        {		
            return parameters.fillAll;
        }

        [return: MarshalAs(UnmanagedType.U1)]	
        public bool GetFillBound()
	    {		
		    return parameters.fillBound;
	    }

	    public float GetGapRadius()	
	    {		
		    return parameters.gapRadius;
	    }

	    public float GetFillRadius()	
	    {		
		    return parameters.fillRadius;
	    }

	    public int GetInterpolationMode()		
	    {		
		    return parameters.interpolationMode;
	    }

	    public int GetStyleMode()	
	    {		
		    return parameters.styleMode;
	    }

	    [return: MarshalAs(UnmanagedType.U1)]	
        public bool GetSaveElevation()	
	    {		
		    return parameters.saveElevation;
	    }

	    [return: MarshalAs(UnmanagedType.U1)]	
        public bool GetSaveIntensity()	
	    {		
		    return parameters.saveIntensity;
	    }

	    public int GetIntensityMode()	
	    {		
		    return parameters.intensityMode;
	    }

	    public float GetMinIntensity()	
	    {		
		    return parameters.minIntensity;	
	    }

	    public float GetMaxIntensity()	
	    {		
		    return parameters.maxIntensity;	
	    }

	    [return: MarshalAs(UnmanagedType.U1)]	
        public bool GetGapping()	
	    {		
		    return parameters.gapping;
	    }

	    /// <summary>
	    /// Reads the separate intensity flag, not saveIntensity; nothing in this class sets it.
	    /// </summary>
	    [return: MarshalAs(UnmanagedType.U1)]	
        public bool IsIntensity()	
	    {		
		    return parameters.intensity;
	    }

        /// <summary>
        /// Works out how many columns and rows of the given cell size cover the current extent by
        /// rounding each division up. Example: width 10.5 and cellSize 2 give 5.25, which becomes 6
        /// columns. With no extent, x and y are left as the caller passed them.
        /// </summary>
        unsafe public void GetDimensionsCurrentExtent(ref int x, ref int y, float cellSize)
	    {
            if (parameters.extent == null)
                return;
            Box2D* box = (Box2D*)parameters.extent;			
		    double xWidth = box->GetWidth();
            double yWidth = box->GetHeight();
		    x = (int)Math.Ceiling(xWidth/cellSize);
		    y = (int)Math.Ceiling(yWidth/cellSize);		
	    }

        public string GetTaskDescription()
	    {	
		    return parameters.taskDescription;
	    }

        /// <summary>
        /// Writes the same field as the gapping argument of SetFillParameters.
        /// </summary>
        public void EnableGappingMode([MarshalAs(UnmanagedType.U1)] bool gapping)
	    {		
		    parameters.gapping = gapping;
	    }

        public IntPtr Inspect(double x, double y)
	    {	
		    IntPtr result = new IntPtr(0);	
		    return result;
	    }

        public int GetCurrentError()	
	    {		
		    return parameters.currentError;		
	    }

        /// <summary>
        /// SuppressFinalize runs first so the runtime will not call a finalizer for this object
        /// after the explicit native release.
        /// </summary>
        public void ReleaseResources()
        {
            GC.SuppressFinalize(this);
            ReleaseNativeResources();
        }
    }

    public abstract partial class LidarGeneratorParametersBase : ILidarGridGeneratorParameters
    {
	    protected int inputClass;
	    protected int availableMemory;
	    protected bool compressOutputs;
	    protected List<byte> inputClasses;
	    protected bool _fillGaps;
	    protected bool _gapping;
	    protected bool _fillAll;
	    protected bool _fillBound;
	    protected bool _savePreviousGrid;
	    protected bool _saveElevation;
	    protected bool _saveIntensity;
	    protected bool _indexBuild;
	    protected bool _intensity;
	    protected float _radius;
	    protected float _cellSize;
	    protected float _fillRadius;
	    protected float _gapRadius;
	    protected float _minIntensity;
	    protected float _maxIntensity;
	    protected float _NODATA;
        protected unsafe PrjCoorSys* _outProjection;
        protected unsafe GeoCoorSys* _outCoorSys;
	    protected int _interpolationMode;
	    protected int _styleMode;
	    protected int _intensityMode;
	    protected Builder _builder;
        protected unsafe ACGridLayer* _outLayer2;
	    protected int _currentError;
	    protected bool _joinResults;
	    protected string _outPath2;
	    private double _resolutionX;
	    private double _resolutionY;

	    public virtual int AvailableMemory
	    {
		    get{ return availableMemory; }
		    set{ availableMemory = value; }
	    }

        public virtual bool CompressOutputs
        {
            [return: MarshalAs(UnmanagedType.U1)]	
            get { return compressOutputs; }
            [param: MarshalAs(UnmanagedType.U1)]	
            set{ compressOutputs = value; }
        }

	    public virtual int InputClass
	    {
		    get{ return inputClass; }
		    set{ inputClass = value; }
	    }

	    public virtual List<byte> InputClasses
	    {
		    get{ return inputClasses; }
		    set{ inputClasses = value; }
	    }

	    public virtual bool fillGaps
	    {		
            [return: MarshalAs(UnmanagedType.U1)]	
		    get{ return _fillGaps; }
            [param: MarshalAs(UnmanagedType.U1)]	
		    set{ _fillGaps = value; }
	    }

	    public virtual bool gapping
	    {
            [return: MarshalAs(UnmanagedType.U1)]	
		    get{ return _gapping; }
		    [param: MarshalAs(UnmanagedType.U1)]	
		    set{ _gapping = value; }
	    }

	    public virtual bool fillAll
	    {
            [return: MarshalAs(UnmanagedType.U1)]	
		    get{ return _fillAll; }
            [param: MarshalAs(UnmanagedType.U1)]	
		    set{ _fillAll = value; }
	    }

	    public virtual bool fillBound
	    {
            [return: MarshalAs(UnmanagedType.U1)]	
		    get{ return _fillBound; }
            [param: MarshalAs(UnmanagedType.U1)]	
		    set{ _fillBound = value; }
	    }

	    public virtual bool savePreviousGrid
	    {
            [return: MarshalAs(UnmanagedType.U1)]	
		    get{ return _savePreviousGrid; }
            [param: MarshalAs(UnmanagedType.U1)]	
		    set{ _savePreviousGrid = value; }
	    }

	    public virtual bool saveElevation
	    {
            [return: MarshalAs(UnmanagedType.U1)]	
		    get{ return _saveElevation; }
            [param: MarshalAs(UnmanagedType.U1)]	
		    set{ _saveElevation = value; }
	    }

	    public virtual bool saveIntensity
	    {
            [return: MarshalAs(UnmanagedType.U1)]	
		    get{ return _saveIntensity; }
            [param: MarshalAs(UnmanagedType.U1)]	
		    set{ _saveIntensity = value; }
	    }

	    public virtual bool indexBuild
	    {
            [return: MarshalAs(UnmanagedType.U1)]	
		    get{ return _indexBuild; }
            [param: MarshalAs(UnmanagedType.U1)]	
		    set{ _indexBuild = value; }
	    }

	    public virtual bool intensity
	    {
		    [return: MarshalAs(UnmanagedType.U1)]	
            get{ return _intensity; }
		    [param: MarshalAs(UnmanagedType.U1)]	
		    set{ _intensity = value; }
	    }

	    public virtual float radius
	    {
		    get{ return _radius; }
		    set{ _radius = value; }
	    }

	    public virtual float cellSize
	    {
		    get{ return _cellSize; }
		    set{ _cellSize = value; }
	    }

	    public virtual float fillRadius
	    {
		    get{ return _fillRadius; }
		    set{ _fillRadius = value; }
	    }

	    public virtual float gapRadius
	    {
		    get{ return _gapRadius; }
		    set{ _gapRadius = value; }
	    }

	    public virtual float minIntensity
	    {
		    get{ return _minIntensity; }
		    set{ _minIntensity = value; }
	    }

	    public virtual float maxIntensity
	    {
		    get{ return _maxIntensity; }
		    set{ _maxIntensity = value; }
	    }

	    public virtual float NODATA
	    {
		    get{ return _NODATA; }
		    set{ _NODATA = value; }
	    }

        /// <summary>
        /// Converts between IntPtr and a typed pointer; setting IntPtr.Zero stores null.
        /// </summary>
        public virtual unsafe IntPtr outProjection
		{
			get
			{
				return new IntPtr(_outProjection);
			}
			set
			{				
                _outProjection = (PrjCoorSys*)value.ToPointer();
			}
		}

        public virtual unsafe IntPtr outCoorSys
		{
			get
			{
                return new IntPtr(_outCoorSys);
            }
			set
			{			
                _outCoorSys = (GeoCoorSys*)value.ToPointer();
			}
		}

	    public virtual int interpolationMode
	    {
		    get{ return _interpolationMode; }
		    set{ _interpolationMode = value; }
	    }

	    public virtual int styleMode
	    {
		    get{ return _styleMode; }
		    set{ _styleMode = value; }
	    }

	    public virtual int intensityMode
	    {
		    get{ return _intensityMode ;}
		    set{ _intensityMode = value;}
	    }

	    public virtual Builder builder
	    {
		    get{ return _builder; }
		    set{ _builder = value; }
	    }

        /// <summary>
        /// Same IntPtr and pointer conversion, read back by the generator's GetOutLayer2.
        /// </summary>
        public virtual unsafe IntPtr outLayer2
	    {
		    get{ return new IntPtr(_outLayer2);	}
		    set	{ _outLayer2 = (ACGridLayer*)value.ToPointer(); }
	    }

	    public virtual int currentError
	    {
		    get{ return _currentError; }
		    set{ _currentError = value; }
	    }

	    public virtual double resolutionX
	    {
		    get{ return _resolutionX; }
		    set{ _resolutionX = value; }
	    }

	    public virtual double resolutionY
	    {
		    get{ return _resolutionY; }
		    set{ _resolutionY = value; }
	    }

	    public virtual bool joinResults
	    {
		    [return: MarshalAs(UnmanagedType.U1)]	
            get{ return _joinResults; }
		    [param: MarshalAs(UnmanagedType.U1)]	
		    set{ _joinResults = value; }
	    }

	    public virtual string outPath2
	    {
            get { return _outPath2; }
            set { _outPath2 = value; }
	    }
    }

    /// <summary>
    /// Adds native pointers for input and output layers, the saving grid, the terminate flag, the
    /// transformation, the extent and the region. It only stores addresses and never allocates or
    /// frees them.
    /// </summary>
    public class AutoCadLidarGridGeneratorParameters : LidarGeneratorParametersBase
    {
        private unsafe ACFeatureLayer* _inputFeatureLayer;
        private IntPtr _inputLayers;
        private string _outPath;
	    private unsafe ACGridLayer* _outLayer;
	    private unsafe ACGridLayer* _savingGrid;
        private IntPtr _outLayers;
	    private double _percent;
	    private bool _m_terminateFlag;

	    /// <summary>
	    /// Address of a bool shared with native code; the generator's terminateFlag setter writes
	    /// through it when it is non-null.
	    /// </summary>
	    private unsafe bool* _terminateFlagPointer;

        private unsafe GridTransformation* _transformGrid;
        private string _taskDescription;
        private unsafe ATBox* _extent;
        private unsafe RegionZL* _region;

        public virtual unsafe ACFeatureLayer* inputFeatureLayer 
		{ 
            get { return _inputFeatureLayer; }
            set { _inputFeatureLayer = value; }
		}
		public virtual IntPtr inputLayers 
		{ 
			get { return _inputLayers; }  
			set { _inputLayers = value; } 
		}
        public virtual string outPath
        {
            get { return  _outPath; }
            set { _outPath = value; }
        }

        /// <summary>
        /// GetIntensityLayer compares each array entry with this pointer to skip the main output.
        /// </summary>
        public override unsafe ACGridLayer* outLayer
		{
			get { return _outLayer; }
			set { _outLayer = value; }
		}

        public virtual unsafe ACGridLayer* savingGrid
		{
			get { return _savingGrid; }
			set { _savingGrid = value; }
		}

		/// <summary>
		/// Address of the native layer array that GetIntensityLayer walks.
		/// </summary>
		public override IntPtr outLayers
		{
			get { return _outLayers; }
			set { _outLayers = value; }
		}

		public virtual double percent
		{
			get { return _percent; }
			set { _percent = value; }
		}

		/// <summary>
		/// Managed copy of the flag, returned by the generator's terminateFlag getter.
		/// </summary>
		public override bool m_terminateFlag
		{
            [return: MarshalAs(UnmanagedType.U1)] 
            get { return _m_terminateFlag; }
            [param: MarshalAs(UnmanagedType.U1)] 
            set { _m_terminateFlag = value; }
		}

        public override unsafe bool* terminateFlagPointer
		{
			get { return _terminateFlagPointer; }
			set { _terminateFlagPointer = value; }
		}

        public override unsafe GridTransformation* transformGrid
		{
			get { return _transformGrid; }
			set { _transformGrid = value; }
		}

        public override string taskDescription
        {
            get { return _taskDescription; }
            set { _taskDescription = value; }
        }

        public override unsafe ATBox* extent
		{
			get { return _extent; }
			set { _extent = value; }
		}

        public virtual unsafe RegionZL* region
		{
			get { return _region; }
			set { _region = value; }
		}
    }

    /// <summary>
    /// Supplies a fresh parameters instance to the base, so each generator has its own settings.
    /// </summary>
    public class AutoCadLidarGridGenerator : ALidarGridGeneratorBase
    {
        public AutoCadLidarGridGenerator()
            : base(new AutoCadLidarGridGeneratorParameters())
        {
        }

        /// <summary>
        /// Accepts interpolationMode from 0 to 4, styleMode and intensityMode of 0 or 1, and at
        /// least one of saveElevation or saveIntensity. radius and cellSize must not be negative,
        /// and zero passes. fillRadius is not checked here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]	
        public bool CheckCurrentParameters()
        {
            if(parameters.interpolationMode < 0 || parameters.interpolationMode > 4)
                return false;
		    
            if(parameters.styleMode < 0 || parameters.styleMode > 1)
                return false;
		
            if (!parameters.saveElevation && !parameters.saveIntensity)
                return false;
		
            if (parameters.intensityMode < 0 || parameters.intensityMode > 1)
                return false;

            // The intensity range must be strictly increasing only when intensity is saved; min 0
            // and max 0 fail, as does min 5 with max 3.
            if (parameters.saveIntensity && parameters.minIntensity >= parameters.maxIntensity)
                return false;
	
		    // gapRadius is checked only when gap filling is on.
		    if (parameters.fillGaps && parameters.gapRadius < 0)
			    return false;
		    
            if (parameters.radius < 0 || parameters.cellSize < 0)		
			    return false;
		    
            return true;
        }

        public void  Release()
        {
       }

        /// <summary>
        /// Does the same thing as ReleaseResources: it suppresses finalization first, then releases
        /// native resources through the base.
        /// </summary>
        public void ShutdownGenerator()
        {
            GC.SuppressFinalize(this);
            base.ReleaseNativeResources();
        }
    }
}
