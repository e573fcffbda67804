/*
 * Holds a StorageObject's realistic-rendering settings: lighting mode, sample filter type and
 * size, shadows, frame rate, trace depth, precision, progressive-render limits and sampling rate.
 * Each setting is a plain field behind a property, so reading or writing it has no side effects.
 * Save writes the base object nested under "StorageObject" and then every field under a key
 * matching its field name. Load reads the base the same way, then picks its field list from the
 * stored version.
 */
using Autodesk.Catalyst.Components.Interfaces.Storage;
using static Autodesk.Catalyst.Components.Display.PlugIn.Globals;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Display.Common
{
    /// <summary>
    /// The constructors are internal, so only code in this assembly creates instances. The field
    /// initializers below are the defaults, and they stay in place for any field a Load does not
    /// read.
    /// </summary>
    public class RealisticOptions : StorageObject
    {
        // Constants
        public const int MAX_ITERATIONS_LIMIT = 1000000;

        // Enums
        public enum LightingMode : byte
        {
            /// <summary>
            /// Basic is the enum's zero value, so it is the lighting mode until one is set or
            /// loaded.
            /// </summary>
            Basic,
            Advanced
        }

        /// <summary>
        /// Both enums are byte-backed, so Save writes each as one byte. Load casts the byte
        /// straight back, so a byte that names no member still becomes a value of the enum type
        /// without error.
        /// </summary>
        public enum FilterType : byte
        { Box, Triangle, Gaussian, Lanczos, Mitchell }


        // Constructors
        internal RealisticOptions(IRegisteredTypeActivationContext ctx) : base(ctx) { }
        internal RealisticOptions(IStorageProvider stg) : base(stg) { }


        // Fields
        private LightingMode m_lightingMode;


        // Poperties for publicly accessible interface
        public LightingMode ActiveLightingMode { get { return m_lightingMode; } set { m_lightingMode = value; } }

        /// <summary>
        /// The filter defaults to Gaussian, with a height and width of 3.0 each.
        /// </summary>
        private FilterType m_sampleFilterType = FilterType.Gaussian;
        public FilterType ActiveFilterType { get { return m_sampleFilterType; } set { m_sampleFilterType = value; } }

        private float m_sampleFilterHeight = 3.0f;
        public float SampleFilterHeight { get { return m_sampleFilterHeight; } set { m_sampleFilterHeight = value; } }

        private float m_sampleFilterWidth = 3.0f;
        public float SampleFilterWidth { get { return m_sampleFilterWidth; } set { m_sampleFilterWidth = value; } }

        private bool m_bShadowsOn = true;
        public bool ShadowsOn { get { return m_bShadowsOn; } set { m_bShadowsOn = value; } }

        private float m_desiredFrameRate = 10;
        public float DesiredFrameRate { get { return m_desiredFrameRate; } set { m_desiredFrameRate = value; } }

        private int m_traceDepth = 5;
        public int DesiredTraceDepth { get { return m_traceDepth; } set { m_traceDepth = value; } }

        private float m_precision;
        public float Precision { get { return m_precision; } set { m_precision = value; } }
        
        /// <summary>
        /// MaxProgressiveIterations starts at MAX_ITERATIONS_LIMIT (1000000). Neither the setter
        /// nor Load compares later values against that constant.
        /// </summary>
        private int m_maxProgressiveIterations = MAX_ITERATIONS_LIMIT;
        public int MaxProgressiveIterations { get { return m_maxProgressiveIterations; } set { m_maxProgressiveIterations = value; } }

        private int m_maxProgressiveTime;
        public int MaxProgressiveTime { get { return m_maxProgressiveTime; } set { m_maxProgressiveTime = value; } }

        /// <summary>
        /// SamplingRate starts at 0, and it keeps that value when an Initial-version record is
        /// loaded, because that case does not read it.
        /// </summary>
        private int m_SamplingRate;
        public int SamplingRate { get { return m_SamplingRate; } set { m_SamplingRate = value; } }


        /// <summary>
        /// Writes eleven fields in a fixed order and under fixed keys. Both must match the
        /// SupportSamplingRate case in Load, which is the only case that reads SamplingRate back.
        /// </summary>
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("StorageObject");
            base.Save(context);
            context.CurrentStream.PopBase();

            context.CurrentStream.SaveByte("m_lightingMode", (byte)m_lightingMode);
            context.CurrentStream.SaveByte("m_sampleFilterType", (byte)m_sampleFilterType);
            context.CurrentStream.SaveFloat("m_sampleFilterHeight", m_sampleFilterHeight);
            context.CurrentStream.SaveFloat("m_sampleFilterWidth", m_sampleFilterWidth);
            context.CurrentStream.SaveBoolean("m_bShadowsOn", m_bShadowsOn);
            context.CurrentStream.SaveFloat("m_desiredFrameRate", m_desiredFrameRate);
            context.CurrentStream.SaveInt32("m_traceDepth", m_traceDepth);
            context.CurrentStream.SaveFloat("m_precision", m_precision);
            context.CurrentStream.SaveInt32("m_maxProgressiveIterations", m_maxProgressiveIterations);
            context.CurrentStream.SaveInt32("m_maxProgressiveTime", m_maxProgressiveTime);
            context.CurrentStream.SaveInt32("m_SamplingRate", m_SamplingRate);    
        }

        public override void Load(IStorageContext context)
        {
            // The base state is restored first and under the same "StorageObject" scope that Save
            // used, so the stream position lines up with the field keys that follow.
            context.CurrentStream.PushBase("StorageObject");
            base.Load(context);
            context.CurrentStream.PopBase();

            // The stored version number is cast to the version enum, so the case chosen depends on
            // how that enum's members map to numbers.
            switch ((RegisteredTypeVersions.RealisticOptions)context.CurrentObject.StorageObjectVersion)
            {
                // For an unrecognized version, nothing after the base is read. Every field keeps
                // its initializer value, for example a trace depth of 5 and a 3.0 by 3.0 Gaussian
                // filter.
                default:
                    break;

                // Initial records were written without SamplingRate. This case reads the other ten
                // fields in Save's order.
                case RegisteredTypeVersions.RealisticOptions.Initial:
                    {
                        byte i;
                        context.CurrentStream.LoadByte("m_lightingMode", out i);
                        m_lightingMode = (LightingMode)i;
                        context.CurrentStream.LoadByte("m_sampleFilterType", out i);
                        m_sampleFilterType = (FilterType)i;
                        context.CurrentStream.LoadFloat("m_sampleFilterHeight", out m_sampleFilterHeight);
                        context.CurrentStream.LoadFloat("m_sampleFilterWidth", out m_sampleFilterWidth);
                        context.CurrentStream.LoadBoolean("m_bShadowsOn", out m_bShadowsOn);
                        context.CurrentStream.LoadFloat("m_desiredFrameRate", out m_desiredFrameRate);
                        context.CurrentStream.LoadInt32("m_traceDepth", out m_traceDepth);
                        context.CurrentStream.LoadFloat("m_precision", out m_precision);
                        context.CurrentStream.LoadInt32("m_maxProgressiveIterations", out m_maxProgressiveIterations);
                        context.CurrentStream.LoadInt32("m_maxProgressiveTime", out m_maxProgressiveTime);
                    }
                    break;

                // Reads the same ten fields and then m_SamplingRate, which is the exact layout
                // Save writes.
                case RegisteredTypeVersions.RealisticOptions.SupportSamplingRate:
                    {
                        byte i;
                        context.CurrentStream.LoadByte("m_lightingMode", out i);
                        m_lightingMode = (LightingMode)i;
                        context.CurrentStream.LoadByte("m_sampleFilterType", out i);
                        m_sampleFilterType = (FilterType)i;
                        context.CurrentStream.LoadFloat("m_sampleFilterHeight", out m_sampleFilterHeight);
                        context.CurrentStream.LoadFloat("m_sampleFilterWidth", out m_sampleFilterWidth);
                        context.CurrentStream.LoadBoolean("m_bShadowsOn", out m_bShadowsOn);
                        context.CurrentStream.LoadFloat("m_desiredFrameRate", out m_desiredFrameRate);
                        context.CurrentStream.LoadInt32("m_traceDepth", out m_traceDepth);
                        context.CurrentStream.LoadFloat("m_precision", out m_precision);
                        context.CurrentStream.LoadInt32("m_maxProgressiveIterations", out m_maxProgressiveIterations);
                        context.CurrentStream.LoadInt32("m_maxProgressiveTime", out m_maxProgressiveTime);
                        context.CurrentStream.LoadInt32("m_SamplingRate", out m_SamplingRate);
                    }
                    break;
            }
        }
    }
}
