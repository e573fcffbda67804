/*
 * Bridges one statistics calculation for a layer to native code. The request, a list of maps with
 * their fields and each field's histogram settings, is copied into a native heap when the object
 * is built and held until Release frees it. Progress, termination and deletion of the statistics
 * file go through the statistics controller of _layer and return default values while no layer or
 * controller is present. When the calculation ends, InvokeCalculationFinishedCallback reports
 * success, combining the caller's flag with CalculateSuccess. Static helpers ask the native side
 * whether a spatial or attribute type is supported.
 */
using System;
using System.Collections.Generic;
using System.Security;
using static Module1;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    using static PriveRo.Syvotro.Core.SdeBridge.SystemNet;
    using SpatialAPI = PriveRo.Syvotro.Core.SpatialAPI.SpatialAPI;
    using PriveRo.Syvotro.Core.GISCore;

    // Bridge class for StatisticsController of SpatialAPI
    public partial class StatisticsNet
    {
        private int _layerID;
        private string _caption;
        /// <summary>
        /// Starts null in both constructors; while it stays null, GetProgress returns 0.0,
        /// DeleteStatisticsFile returns false and Terminate does nothing.
        /// </summary>
        private unsafe SpatialAPI* _layer;
        /// <summary>
        /// A native heap built from the request, owned by this object and freed by Release.
        /// </summary>
        private unsafe CppStd.Heap* _calculateParameters;
        private bool _finishedSuccess;
        private CalculationFinishedCallback _calculationFinishedCallback;

        #region Inner classes

        /// <summary>
        /// Called once when the calculation ends; true when it completed normally and succeeded.
        /// </summary>
        public delegate void CalculationFinishedCallback(bool success);

        /// <summary>
        /// The native heap is created here, so every instance built from a non-null list holds
        /// native memory until Release is called.
        /// </summary>
        unsafe public StatisticsNet(int layerID, string caption, List<CalculateParameters> calculateParameters, StatisticsNet.CalculationFinishedCallback calculationFinishedCallback)
        {
            _layerID = layerID;
            _caption = caption;
            _layer = null;
            _calculateParameters = ToUnmanagedCalculateParameters(calculateParameters);
            _finishedSuccess = false;
            _calculationFinishedCallback = calculationFinishedCallback;
        }

        /// <summary>
        /// The same as the other constructor, but with no caption: _caption stays null.
        /// </summary>
        unsafe public StatisticsNet(int layerID, List<CalculateParameters> calculateParameters, StatisticsNet.CalculationFinishedCallback calculationFinishedCallback)
        {
            _layerID = layerID;
            _caption = null;
            _layer = null;
            _calculateParameters = ToUnmanagedCalculateParameters(calculateParameters);
            _finishedSuccess = false;
            _calculationFinishedCallback = calculationFinishedCallback;
        }

        /// <summary>
        /// The statistics values are distinct bits and combine as flags in
        /// CalculateFieldParameters.StatisticsTypes. ST_Full is 2^24 - 1, so it includes
        /// ST_CountValues (2^23) and every smaller flag but not ST_Histogram (2^24).
        /// </summary>
        public enum StatisticsType
        {
            ST_Non = 0,

            // Number of undefined values ("NoData")
            ST_CountNoData = 1,

            // The minimum value 
            ST_Min = 2,

            // The maximum value
            ST_Max = 4,

            // Mean
            ST_Mean = 8,

            /// Standard deviation
            ST_StdDev = 16,

            /// Skewness - a measure of the asymmetry
            ST_Skewness = 32,

            // Kurtosis - a measure of the kurtosis
            ST_Kurtosis = 64,

            /// First Quartile
            ST_Quartile1 = 128,

            // Median
            ST_Median = 256,

            // Third Quartile
            ST_Quartile3 = 512,

            /// For getting all statistcis items
            ST_Full = 16777215,

            /// Count of values
            ST_CountValues = 8388608,

            ST_Histogram = 16777216
        }

        /// <summary>
        /// Several names share a value (GridImageR, GridAttribute and AttributeZ are all -1), so
        /// converting a value back to a name cannot tell them apart.
        /// </summary>
        public enum NonSemanticFieldID
        {
            NSF_GridImageR = -1,
            NSF_GridImageG = -2,
            NSF_GridImageB = -3,
            NSF_GridImageA = -4,
            NSF_GridImageH = -5,
            NSF_GridImageS = -6,
            NSF_GridImageV = -7,
            NSF_GridAttribute = -1,
            NSF_AttributeZ = -1,
            NSF_AttributeA = -2,
            NSF_AllAttributes = -13
        }

        public class CalculateFieldParameters
        {
            public uint Field;
            public uint StatisticsTypes;
            public List<HistogramParameters> HistogramParametersList;
            public bool RecalculateStatistics;
            public bool RecalculateHistograms;
            public bool ResultStatistics;
            public bool ResultHistograms;

            /// <summary>
            /// The negative id is cast to uint and wraps around; NSF_GridImageR (-1) is stored as
            /// 4294967295 and NSF_AllAttributes (-13) as 4294967283.
            /// </summary>
            public CalculateFieldParameters(NonSemanticFieldID field)
            {
                Field = (uint)field;
                // New field parameters request no statistics and recalculation of both statistics
                // and histograms until the caller changes them.
                StatisticsTypes = (uint)StatisticsType.ST_Non;
                HistogramParametersList = new List<HistogramParameters>();
                RecalculateStatistics = true;
                RecalculateHistograms = true;
                ResultStatistics = false;
                ResultHistograms = false;
            }

            public CalculateFieldParameters(uint field)
            {
                Field = field;
                StatisticsTypes = (uint)StatisticsType.ST_Non;
                HistogramParametersList = new List<HistogramParameters>();
                RecalculateStatistics = true;
                RecalculateHistograms = true;
                ResultStatistics = false;
                ResultHistograms = false;
            }
        }

        public class HistogramParameters
        {
            public uint NumberIntervals;
            public bool Correct;
            public bool InitBounds;
            public double LeftBound;
            public double RightBound;
            public double FragmentationMinIntervalLength;
            public float FragmentationParameter;
            public uint FragmentationNumberIntervals;

            /// <summary>
            /// Giving bounds sets InitBounds, so LeftBound and RightBound are passed to native code
            /// as set bounds; the other constructors leave InitBounds false with both bounds at 0.
            /// </summary>
            public HistogramParameters(uint numberIntervals, double left, double right)
            {
                NumberIntervals = numberIntervals;
                Correct = false;
                InitBounds = true;
                LeftBound = left;
                RightBound = right;
                FragmentationMinIntervalLength = 0.0;
                FragmentationParameter = 0.0f;
                FragmentationNumberIntervals = 0;
            }

            public HistogramParameters(uint numberIntervals)
            {
                NumberIntervals = numberIntervals;
                Correct = false;
                InitBounds = false;
                LeftBound = 0.0;
                RightBound = 0.0;
                FragmentationMinIntervalLength = 0.0;
                FragmentationParameter = 0.0f;
                FragmentationNumberIntervals = 0;
            }

            public HistogramParameters()
            {
                NumberIntervals = 0;
                Correct = false;
                InitBounds = false;
                LeftBound = 0.0;
                RightBound = 0.0;
                FragmentationMinIntervalLength = 0.0;
                FragmentationParameter = 0.0f;
                FragmentationNumberIntervals = 0;
            }
        }

        public class CalculateParameters
        {
            public uint Map;
            public SystemNet.TableType SubTable;
            public List<CalculateFieldParameters> FieldParametersList;

            public CalculateParameters(uint map, SystemNet.TableType subTable)
            {
                Map = map;
                SubTable = subTable;
                FieldParametersList = new List<CalculateFieldParameters>();
            }

            /// <summary>
            /// Without a sub-table argument, the parameters apply to TT_Object.
            /// </summary>
            public CalculateParameters(uint map)
            {
                Map = map;
                SubTable = TableType.TT_Object;
                FieldParametersList = new List<CalculateFieldParameters>();
            }
        }

        #endregion Inner classes

        #region Properties

        public int LayerID
        {
            get
            {
                return _layerID;
            }
        }

        /// <summary>
        /// Writable from outside; it is one of the two conditions for the finish callback to report
        /// success.
        /// </summary>
        public bool CalculateSuccess
        {
            get
            {
                return _finishedSuccess;
            }
            set
            {
                _finishedSuccess = value;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Frees the heap and sets the pointer to null, so a second call does nothing.
        /// </summary>
        public unsafe void Release()
        {
            if (_calculateParameters != null)
                ReleaseHeap(_calculateParameters, 1U);
            _calculateParameters = null;
        }

        public unsafe bool DeleteStatisticsFile()
        {
            // True only when a layer and its statistics controller exist and the native delete
            // succeeds; in every other case, false.
            if (_layer != null && SpatialAPI_getStatisticsController(_layer) != null &&
                StatisticsController_deleteStatisticsFile(SpatialAPI_getStatisticsController(_layer)))
                return true;
            else
                return false;
        }

        public unsafe double GetProgress()
        {
            if (_layer != null && SpatialAPI_getStatisticsController(_layer) != null)
                return StatisticsController_getProgress(SpatialAPI_getStatisticsController(_layer));
            return 0.0;
        }

        /// <summary>
        /// Returns true whether or not a controller was there to terminate.
        /// </summary>
        public unsafe bool Terminate()
        {
            if (_layer != null && SpatialAPI_getStatisticsController(_layer) != null)
                StatisticsController_terminate(SpatialAPI_getStatisticsController(_layer));
            return true;
        }

        /// <summary>
        /// The callback receives true only when both the argument and CalculateSuccess are true;
        /// for example, a normal finish with CalculateSuccess false reports false. A null callback
        /// is skipped.
        /// </summary>
        public void InvokeCalculationFinishedCallback(bool taskCompleteNormaly)
        {
            if (null != _calculationFinishedCallback)
            {
                _calculationFinishedCallback(taskCompleteNormaly && _finishedSuccess);
            }

        }

        public void ReleaseResources()
        {
            GC.SuppressFinalize(this);
        }

        #endregion Methods

        #region Static methods

        /// <summary>
        /// Copies the parameters to a native heap, map by map, each map's fields in order and each
        /// field's histograms in order. A null list gives no heap.
        /// </summary>
        private static unsafe CppStd.Heap* ToUnmanagedCalculateParameters(List<CalculateParameters> calculateParameters)
        {
            // A null list gives no heap; an empty list still creates a heap with nothing added.
            if (calculateParameters == null)
                return null;

            // The heap is filled depth-first: a map, then for each of its fields that field
            // followed by its histograms. One map with two fields, the first with one histogram,
            // gives the order map, field, histogram, field.
            CppStd.Heap* heap = NewCalculateParametersHeap();
            foreach (CalculateParameters map in calculateParameters)
            {
                AddCalculateParameters(heap, map.Map, (int)map.SubTable);
                foreach (CalculateFieldParameters field in map.FieldParametersList)
                {
                    // Only these field members reach the native heap; ResultStatistics and
                    // ResultHistograms stay on the managed side.
                    AddCalculateFieldParameters(heap, field.Field, field.StatisticsTypes,
                        field.RecalculateStatistics, field.RecalculateHistograms);
                    foreach (HistogramParameters histogram in field.HistogramParametersList)
                    {
                        // Correct is not passed; every other histogram member is copied.
                        AddHistogramParameters(heap, histogram.NumberIntervals, histogram.InitBounds,
                            histogram.LeftBound, histogram.RightBound, histogram.FragmentationMinIntervalLength,
                            histogram.FragmentationParameter, histogram.FragmentationNumberIntervals);
                    }
                }
            }
            return heap;
        }

        /// <summary>
        /// The enum value is passed to the native check as an int.
        /// </summary>
        public static bool IsSupportSpatialType(SpatialDataEnum type)
        {
            return ACSpatialTypeIsSupported((int)type);
        }

        public static bool IsSupportAttributeType(TypesEnum type)
        {
            return ACAttributeTypeIsSupported((int)type);
        }

        #endregion Static methods
    }
}
