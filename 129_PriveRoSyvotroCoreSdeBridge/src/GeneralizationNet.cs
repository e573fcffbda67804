/*
 * Exposes the state of a native generalization task to managed callers through unmanaged pointers:
 * the task's progress value, its termination flag and its description text. Getters dereference
 * these pointers directly, so they must point at live native memory before they are called. The
 * static members share one native minimum vertex count: SetMinCountVerticesForPointGeneralization
 * writes it, and AllowPyramideBuilding compares against it. Pyramid building is allowed only when
 * the data type is point-like or Shell, there are enough vertices, and the extent has a nonzero
 * width and height.
 */
using System;


namespace PriveRo.Syvotro.Core.SdeBridge
{
    public partial class GeneralizationNet
    {
        unsafe double* progress;
        unsafe bool* terminateFlag;
        unsafe ATL.NativeDescription* taskDescription;
        unsafe Sde.ACLayer* currentLayer;
        int layerID;
        ulong blockingCode;
        unsafe GISCore.ATBox* m_UpdateExtent;

        public unsafe double GetProgress()
        {
            return *progress;
        }

        public unsafe string GetTaskDescription()
        {
            // Treats the native description as a character buffer and copies its characters into a
            // new managed string.
            return new string(((ATL.TaskDescriptionChars*)taskDescription)->GetString());
        }

        //selective termination
        public unsafe bool TerminateCalculation()
        {
            *terminateFlag = true;
            // Only sets the native flag, so the result is true whatever the task does next.
            return true;
        }

        public int LayerID
        {
            get { return layerID; }
            set { layerID = value; }
        }

        public ulong BlockingCode
        {
            get { return blockingCode; }
            set { blockingCode = value; }
        }

        /// <summary>
        /// Changes a shared native value, so every later AllowPyramideBuilding call uses the new
        /// threshold.
        /// </summary>
        public static unsafe void SetMinCountVerticesForPointGeneralization(ulong val)
        {
            *SdeGeneralization.minCountVerticesForPointGeneralization = val;
        }

        public static unsafe bool AllowPyramideBuilding(SystemNet.ObjectsNetEnum dataType, ulong verticesCount, Box2DNet extent)
        {
            // A null extent is refused before any other check.
            if (null == extent)
                return false;

            bool typeCheck;
            switch (dataType)
            {
                case SystemNet.ObjectsNetEnum.Point2:
                case SystemNet.ObjectsNetEnum.PointZ2:
                case SystemNet.ObjectsNetEnum.PointZA2:
                case SystemNet.ObjectsNetEnum.PointM2:
                case SystemNet.ObjectsNetEnum.MultiPoint:
                case SystemNet.ObjectsNetEnum.MultiPointZ:
                case SystemNet.ObjectsNetEnum.MultiPointZA:
                case SystemNet.ObjectsNetEnum.PointPart:
                case SystemNet.ObjectsNetEnum.PointZAttr:
                case SystemNet.ObjectsNetEnum.Shell:
                    typeCheck = true;
                    break;
                default:
                    typeCheck = false;
                    break;
            }

            // For example, with a threshold of 1000, 999 vertices fail and 1000 pass.
            bool countCheck = verticesCount >= *SdeGeneralization.minCountVerticesForPointGeneralization;

            // A degenerate box, such as one with left and right both 5, fails even when the other
            // checks pass.
            bool extentCheck = extent.left != extent.right && extent.top != extent.bottom;

            return typeCheck && countCheck && extentCheck;
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
