namespace Autodesk.Catalyst.Components.Display.Properties
{
    /// <summary>
    /// Strongly-typed resource class for looking up localized strings and embedded data.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Autodesk.Catalyst.Components.Display.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static byte[] BlendEffect
        {
            get { return (byte[])ResourceManager.GetObject("BlendEffect", resourceCulture); }
        }

        internal static byte[] Constant
        {
            get { return (byte[])ResourceManager.GetObject("Constant", resourceCulture); }
        }

        internal static byte[] CubeMap
        {
            get { return (byte[])ResourceManager.GetObject("CubeMap", resourceCulture); }
        }

        internal static byte[] DepthEffect
        {
            get { return (byte[])ResourceManager.GetObject("DepthEffect", resourceCulture); }
        }

        internal static byte[] FilterMonochrome
        {
            get { return (byte[])ResourceManager.GetObject("FilterMonochrome", resourceCulture); }
        }

        internal static byte[] FilterPassThrough
        {
            get { return (byte[])ResourceManager.GetObject("FilterPassThrough", resourceCulture); }
        }

        internal static byte[] GaussianBlur
        {
            get { return (byte[])ResourceManager.GetObject("GaussianBlur", resourceCulture); }
        }

        internal static byte[] HatchFX
        {
            get { return (byte[])ResourceManager.GetObject("HatchFX", resourceCulture); }
        }

        internal static byte[] HatchTex0
        {
            get { return (byte[])ResourceManager.GetObject("HatchTex0", resourceCulture); }
        }

        internal static byte[] HatchTex1
        {
            get { return (byte[])ResourceManager.GetObject("HatchTex1", resourceCulture); }
        }

        internal static byte[] HatchTex2
        {
            get { return (byte[])ResourceManager.GetObject("HatchTex2", resourceCulture); }
        }

        internal static byte[] HatchTex3
        {
            get { return (byte[])ResourceManager.GetObject("HatchTex3", resourceCulture); }
        }

        internal static byte[] HatchTex4
        {
            get { return (byte[])ResourceManager.GetObject("HatchTex4", resourceCulture); }
        }

        internal static byte[] HatchTex5
        {
            get { return (byte[])ResourceManager.GetObject("HatchTex5", resourceCulture); }
        }

        internal static byte[] Highlight
        {
            get { return (byte[])ResourceManager.GetObject("Highlight", resourceCulture); }
        }

        internal static byte[] Illustration3
        {
            get { return (byte[])ResourceManager.GetObject("Illustration3", resourceCulture); }
        }

        internal static byte[] IntersectHighlightEffect
        {
            get { return (byte[])ResourceManager.GetObject("IntersectHighlightEffect", resourceCulture); }
        }

        internal static byte[] LineSegment
        {
            get { return (byte[])ResourceManager.GetObject("LineSegment", resourceCulture); }
        }

        internal static string MetricsCategoryDescription
        {
            get { return ResourceManager.GetString("MetricsCategoryDescription", resourceCulture); }
        }

        internal static string MetricsCategoryName
        {
            get { return ResourceManager.GetString("MetricsCategoryName", resourceCulture); }
        }

        internal static string MetricsCounterFramesPerSecondDescription
        {
            get { return ResourceManager.GetString("MetricsCounterFramesPerSecondDescription", resourceCulture); }
        }

        internal static string MetricsCounterFramesPerSecondName
        {
            get { return ResourceManager.GetString("MetricsCounterFramesPerSecondName", resourceCulture); }
        }

        internal static string MetricsCounterNumberOfAttributesEvaluatedDescription
        {
            get { return ResourceManager.GetString("MetricsCounterNumberOfAttributesEvaluatedDescription", resourceCulture); }
        }

        internal static string MetricsCounterNumberOfAttributesEvaluatedName
        {
            get { return ResourceManager.GetString("MetricsCounterNumberOfAttributesEvaluatedName", resourceCulture); }
        }

        internal static string MetricsCounterNumberOfBoundsEvaluatedDescription
        {
            get { return ResourceManager.GetString("MetricsCounterNumberOfBoundsEvaluatedDescription", resourceCulture); }
        }

        internal static string MetricsCounterNumberOfBoundsEvaluatedName
        {
            get { return ResourceManager.GetString("MetricsCounterNumberOfBoundsEvaluatedName", resourceCulture); }
        }

        internal static string MetricsCounterNumberOfDrawsDescription
        {
            get { return ResourceManager.GetString("MetricsCounterNumberOfDrawsDescription", resourceCulture); }
        }

        internal static string MetricsCounterNumberOfDrawsName
        {
            get { return ResourceManager.GetString("MetricsCounterNumberOfDrawsName", resourceCulture); }
        }

        internal static string MetricsCounterNumberOfItemsVisitedDescription
        {
            get { return ResourceManager.GetString("MetricsCounterNumberOfItemsVisitedDescription", resourceCulture); }
        }

        internal static string MetricsCounterNumberOfItemsVisitedName
        {
            get { return ResourceManager.GetString("MetricsCounterNumberOfItemsVisitedName", resourceCulture); }
        }

        internal static string MetricsCounterNumberOfPrimitivesDrawnDescription
        {
            get { return ResourceManager.GetString("MetricsCounterNumberOfPrimitivesDrawnDescription", resourceCulture); }
        }

        internal static string MetricsCounterNumberOfPrimitivesDrawnName
        {
            get { return ResourceManager.GetString("MetricsCounterNumberOfPrimitivesDrawnName", resourceCulture); }
        }

        internal static string MetricsCounterNumberOfTextureCacheHitsDescription
        {
            get { return ResourceManager.GetString("MetricsCounterNumberOfTextureCacheHitsDescription", resourceCulture); }
        }

        internal static string MetricsCounterNumberOfTextureCacheHitsName
        {
            get { return ResourceManager.GetString("MetricsCounterNumberOfTextureCacheHitsName", resourceCulture); }
        }

        internal static string MetricsCounterNumberOfTextureCacheMissesDescription
        {
            get { return ResourceManager.GetString("MetricsCounterNumberOfTextureCacheMissesDescription", resourceCulture); }
        }

        internal static string MetricsCounterNumberOfTextureCacheMissesName
        {
            get { return ResourceManager.GetString("MetricsCounterNumberOfTextureCacheMissesName", resourceCulture); }
        }

        internal static string MetricsCounterSceneBoundsTotalDesciption
        {
            get { return ResourceManager.GetString("MetricsCounterSceneBoundsTotalDesciption", resourceCulture); }
        }

        internal static string MetricsCounterSceneBoundsTotalName
        {
            get { return ResourceManager.GetString("MetricsCounterSceneBoundsTotalName", resourceCulture); }
        }

        internal static string MetricsCounterTimeBuildingDisplayListDescription
        {
            get { return ResourceManager.GetString("MetricsCounterTimeBuildingDisplayListDescription", resourceCulture); }
        }

        internal static string MetricsCounterTimeBuildingDisplayListName
        {
            get { return ResourceManager.GetString("MetricsCounterTimeBuildingDisplayListName", resourceCulture); }
        }

        internal static string MetricsCounterTimeDrawingIDMapDescription
        {
            get { return ResourceManager.GetString("MetricsCounterTimeDrawingIDMapDescription", resourceCulture); }
        }

        internal static string MetricsCounterTimeDrawingIDMapName
        {
            get { return ResourceManager.GetString("MetricsCounterTimeDrawingIDMapName", resourceCulture); }
        }

        internal static string MetricsCounterTimeRenderingDescription
        {
            get { return ResourceManager.GetString("MetricsCounterTimeRenderingDescription", resourceCulture); }
        }

        internal static string MetricsCounterTimeRenderingName
        {
            get { return ResourceManager.GetString("MetricsCounterTimeRenderingName", resourceCulture); }
        }

        internal static string MetricsCounterTimeToPickDescription
        {
            get { return ResourceManager.GetString("MetricsCounterTimeToPickDescription", resourceCulture); }
        }

        internal static string MetricsCounterTimeToPickName
        {
            get { return ResourceManager.GetString("MetricsCounterTimeToPickName", resourceCulture); }
        }

        internal static string MetricsCounterTimeToRenderLongtermWorld
        {
            get { return ResourceManager.GetString("MetricsCounterTimeToRenderLongtermWorld", resourceCulture); }
        }

        internal static string MetricsCounterTimeToRenderLongtermWorldSescription
        {
            get { return ResourceManager.GetString("MetricsCounterTimeToRenderLongtermWorldSescription", resourceCulture); }
        }

        internal static string NumberOfBoundsAddedEachFrameDescription
        {
            get { return ResourceManager.GetString("NumberOfBoundsAddedEachFrameDescription", resourceCulture); }
        }

        internal static string NumberOfBoundsAddedEachFrameName
        {
            get { return ResourceManager.GetString("NumberOfBoundsAddedEachFrameName", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Reflection
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Reflection", resourceCulture); }
        }

        internal static byte[] ShapesFX
        {
            get { return (byte[])ResourceManager.GetObject("ShapesFX", resourceCulture); }
        }

        internal static byte[] ShapesLinearDimension
        {
            get { return (byte[])ResourceManager.GetObject("ShapesLinearDimension", resourceCulture); }
        }

        internal static byte[] Toon
        {
            get { return (byte[])ResourceManager.GetObject("Toon", resourceCulture); }
        }
    }
}
