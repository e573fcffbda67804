/*
 * Managed, serializable mirrors of native display styles: colour ramps built from value stops
 * (plain, cutoff and histogram-driven transparent variants), indexed class tables (plain, stratum
 * and transparent variants) and two-ended incremental class descriptors. Each style can be built
 * from a native pointer, which copies every field into managed lists and strings, or from managed
 * values. It is written back either into a fresh native object from GisCoreNative via
 * GetUnmanagedStyle or into an existing one via SetToUnmanagedStyle, and both paths share one fill
 * routine per family. Subclass constructors set styleNetType after the base constructor runs, and
 * that tag later decides which native kind CreateUnmanagedStyle allocates. GetRGB turns a data
 * value or class index into a Color, and GetClone makes deep copies, so edits to a clone's stops
 * or classes do not reach the source.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using PriveRo.Syvotro.Common;
using System.Runtime.InteropServices;
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.Syvotro.Core.GISCore;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// One colour stop of a ramp: the data value at which the colour applies, its RGB bytes and an
    /// optional label. The same shape also serves as the ramp's no-data entry.
    /// </summary>
    [DataContract, Serializable()]
    public class InflectionDescNet
    {
        /// <summary>
        /// Position of the stop on the data axis; the segment search in GradientNet.GetRGB expects
        /// stops sorted by it in ascending order.
        /// </summary>
        [DataMember]
        public float Value;
        [DataMember]
        public byte Red;
        [DataMember]
        public byte Green;
        [DataMember]
        public byte Blue;
        [DataMember]
        public string Text;

        /// <summary>
        /// Stores the arguments as given, with no range or null checks.
        /// </summary>
        public InflectionDescNet(float initValue, byte initRed, byte initGreen, byte initBlue, string initText)
        {
            Value = initValue;
            Red = initRed;
            Green = initGreen;
            Blue = initBlue;
            Text = initText;
        }

        /// <summary>
        /// A copy of a native stop.
        /// </summary>
        public unsafe InflectionDescNet(ATInflectionDesc* desc)
        {
            Value = desc->Value;
            Red = desc->Red;
            Green = desc->Green;
            Blue = desc->Blue;
            // new string(char*) reads the native text up to its first null character and copies
            // it, so the managed object keeps no reference to native memory.
            Text = new string(desc->Text);
        }

        /// <summary>
        /// A black stop at 0 with no text.
        /// </summary>
        public InflectionDescNet()
        {
            Value = 0;
            Red = 0;
            Green = 0;
            Blue = 0;
            Text = string.Empty;
        }

        /// <summary>
        /// Writes the stop into a native one; the text goes through the native setter, which
        /// copies it.
        /// </summary>
        internal unsafe void SetToUnmanaged(ATInflectionDesc* desc)
        {
            desc->Value = Value;
            desc->Red = Red;
            desc->Green = Green;
            desc->Blue = Blue;
            // fixed pins the managed string so its characters cannot move while the native setter
            // reads them; the pointer is valid only inside this block.
            fixed (char* text = Text)
            {
                desc->SetText(text);
            }
        }

        /// <summary>
        /// Strings are immutable, so sharing Text with the copy still gives a fully independent
        /// clone.
        /// </summary>
        public virtual InflectionDescNet GetClone()
        {
            InflectionDescNet copyGradient = new InflectionDescNet(this.Value, this.Red, this.Green, this.Blue, this.Text);
            return copyGradient;
        }
    }

    [DataContract, Serializable]
    public partial class GradientNet : BaseStyleNet
    {
        /// <summary>
        /// The first and last entries are treated as the ends of the ramp and indexed directly by
        /// GetRGB, NormilizeStyle and the transparent lookup, so a lookup that misses the no-data
        /// match needs at least one stop.
        /// </summary>
        [DataMember]
        public List<InflectionDescNet> Inflections;
        /// <summary>
        /// Checked before the ordinary stops: a value within about 1.19e-7 of its Value takes its
        /// colour wherever it falls on the ramp.
        /// </summary>
        [DataMember]
        public InflectionDescNet NoDataDesc;
        [DataMember]
        public string Caption;
        [DataMember]
        public string Comment1;
        [DataMember]
        public string Comment2;
        /// <summary>
        /// Held natively as a single byte, so the pointer constructor and fillUnmanagedStyle
        /// convert through byte in both directions.
        /// </summary>
        [DataMember]
        public StyleNet.InterpolationEnum Interpolation;
        [DataMember]
        public StyleNet.InterpretationEnum Interpretation;




        /// <summary>
        /// Copies a native gradient, starting with the shared style part in the base constructor.
        /// The texts are read through the ACStyle view of the same pointer, and each of the
        /// InflectionCount native stops is copied in order, so index j here matches native index j.
        /// </summary>
        public unsafe GradientNet(ACGradient* gradient) : base((ACStyle*)gradient)
        {
            Inflections = new List<InflectionDescNet>();
            NoDataDesc = new InflectionDescNet(gradient->NoDataDesc);
            this.Caption = new string(((ACStyle*)gradient)->Caption);
            this.Comment1 = new string(((ACStyle*)gradient)->Comment1);
            this.Comment2 = new string(((ACStyle*)gradient)->Comment2);
            // The native modes sit behind pointers and are dereferenced, then cast. Casting a byte
            // to an enum does not validate it, so an unknown native value arrives as an unnamed
            // enum member instead of throwing.
            this.Interpolation = (StyleNet.InterpolationEnum)(byte)(*gradient->Interpolation);
            Interpretation = (StyleNet.InterpretationEnum)(byte)(*gradient->Interpretation);
            this.styleNetType = StyleNet.StylesEnum.Gradient;
            for (int j = 0; j < gradient->InflectionCount; j++)
            {
                Inflections.Add(new InflectionDescNet(gradient->Inflections[j]));
            }

        }
        
        /// <summary>
        /// Keeps the caller's list and no-data object by reference rather than copying them, so
        /// later edits by the caller show up in this style. GetClone passes null here and assigns
        /// its own list afterwards.
        /// </summary>
        public GradientNet(List<InflectionDescNet> inflections, InflectionDescNet noDataInflection, string caption, string comment1, string comment2, StyleNet.InterpolationEnum interpolation, StyleNet.InterpretationEnum interpretation)
        {
            this.Inflections = inflections;
            this.NoDataDesc = noDataInflection;
            this.Caption = caption;
            this.Comment1 = comment1;
            this.Comment2 = comment2;
            this.Interpolation = interpolation;
            this.Interpretation = interpretation;
            this.styleNetType = StyleNet.StylesEnum.Gradient;
        }

        /// <summary>
        /// Yields an empty ramp with a black no-data stop at 0, Bilinear interpolation and
        /// Attributive interpretation.
        /// </summary>
        public GradientNet()
        {
            Inflections = new List<InflectionDescNet>();
            NoDataDesc = new InflectionDescNet();
            this.Caption = string.Empty;
            this.Comment1 = string.Empty;
            this.Comment2 = string.Empty;
            this.Interpolation = StyleNet.InterpolationEnum.Bilinear;
            this.Interpretation = StyleNet.InterpretationEnum.Attributive;
            this.styleNetType = StyleNet.StylesEnum.Gradient;
        }

        /// <summary>
        /// Wraps the byte overload in a Color with alpha fixed at 255.
        /// </summary>
        public virtual Color GetRGB(float value)
        {
            Color colorRgb;
            byte red = 0, green = 0, blue = 0;
            blue = 0;
            red = 0;
            green = 0;
            GetRGB(value, ref red, ref green, ref blue);
            colorRgb = Color.FromArgb(red, green, blue);
            return colorRgb;
        }

        /// <summary>
        /// Maps a value to a colour by clamping and linear interpolation between stops. The checks
        /// run in order: the no-data match, then the two ends, then the segment search, so a
        /// no-data value lying inside the ramp still gets the no-data colour. With an empty list,
        /// any value that misses the no-data match throws ArgumentOutOfRangeException at
        /// Inflections[0].
        /// </summary>
        public void GetRGB(float value, ref byte red, ref byte green, ref byte blue)
        {
            if (Math.Abs(value - NoDataDesc.Value) < 1.1920929e-07f)
            {
                red = NoDataDesc.Red; green = NoDataDesc.Green; blue = NoDataDesc.Blue;
            }
            else if (value <= Inflections[0].Value)
            {
                // At or below the first stop, the first colour is used unchanged; there is no
                // extrapolation.
                red = Inflections[0].Red; green = Inflections[0].Green; blue = Inflections[0].Blue;
            }
            else
            {
                // Index of the last stop. A single-stop ramp has 0 here, and any value above that
                // stop satisfies the >= test just below, so it never reaches the search.
                int inflectionCountDesc = Inflections.Count - 1;
                if (value >= Inflections[inflectionCountDesc].Value)
                {
                    // At or above the last stop, the last colour is used, mirroring the lower
                    // clamp.
                    red = Inflections[inflectionCountDesc].Red;
                    green = Inflections[inflectionCountDesc].Green;
                    blue = Inflections[inflectionCountDesc].Blue;
                }
                else
                {
                    // The loop stops at the first stop whose Value is at least the input. If none
                    // in 1..count-2 matches, j is left at the last index, which is then the right
                    // upper bound because the input is already known to be below the last stop.
                    // Example: stops 0, 0.5, 1 and value 0.7 give j = 2, so the segment is 0.5..1.
                    int j = 1;
                    for (j = 1; j < inflectionCountDesc; j++)
                    {
                        if (value <= Inflections[j].Value) break;
                    }
                    // Width of the chosen segment. A width within the tolerance means two
                    // neighbouring stops share a value, and the branch below avoids dividing by
                    // it.
                    float disDistribution = Math.Abs(Inflections[j].Value - Inflections[j - 1].Value);
                    if (disDistribution > 1.1920929e-07f)
                    {
                        // Becomes the fraction of the way from stop j-1 to stop j. Example: stops
                        // 0 black and 1 red, value 0.25: fraction 0.25, red = 0 + 255 * 0.25 =
                        // 63.75, truncated to 63. The byte difference is promoted to int, so a
                        // falling channel from 255 to 0 gives 255 - 63.75 = 191.25, truncated to
                        // 191.
                        disDistribution = (value - Inflections[j - 1].Value) / disDistribution;
                        red = (byte)((uint)(Inflections[j - 1].Red + (Inflections[j].Red - Inflections[j - 1].Red) * disDistribution) & 0xff);
                        green = (byte)((uint)(Inflections[j - 1].Green + (Inflections[j].Green - Inflections[j - 1].Green) * disDistribution) & 0xff);
                        blue = (byte)((uint)(Inflections[j - 1].Blue + (Inflections[j].Blue - Inflections[j - 1].Blue) * disDistribution) & 0xff);
                    }
                    else
                    {
                        // For a zero-width segment, the colour of the last stop in the list is
                        // used.
                        red = Inflections[inflectionCountDesc].Red; green = Inflections[inflectionCountDesc].Green; blue = Inflections[inflectionCountDesc].Blue;
                    }
                }
            }
        }
        
        /// <summary>
        /// Linearly rescales every stop value from the current first..last range onto
        /// newMin..newMax, in place. Example: stops 0, 0.25, 1 remapped to 10..20 become 10, 12.5,
        /// 20. Nothing changes when the old range is flat (a single stop included) or the new range
        /// is empty; an empty list throws at Inflections[0].
        /// </summary>
        public void NormilizeStyle(float newMin, float newMax)
        {
            if (Inflections[0].Value != Inflections[Inflections.Count - 1].Value && newMin != newMax)
            {
                float oldValue;
                float oldMin = Inflections[0].Value;
                float oldMax = Inflections[Inflections.Count - 1].Value;
                float divOldMinMax = (float)(oldMax - oldMin);
                float divNewMinMax = (float)(newMax - newMin);
                int j;
                float newValue = 0;
                // Only interior stops are computed here. oldMin and oldMax were captured before
                // the loop, so assigning the exact ends afterwards neither disturbs the mapping
                // nor leaves rounding error at newMin and newMax.
                for (j = 1; j < Inflections.Count - 1; j++)
                {
                    oldValue = Inflections[j].Value;
                    newValue = (float)((oldValue - oldMin) / divOldMinMax * divNewMinMax + newMin);
                    Inflections[j].Value = newValue;
                }
                Inflections[0].Value = newMin;
                Inflections[Inflections.Count - 1].Value = newMax;
            }
        }


        /// <summary>
        /// Allocation and filling are split so that subclasses change only the allocated kind while
        /// sharing one fill routine. The result is returned through the ACStyle base view.
        /// </summary>
        public override unsafe ACStyle* GetUnmanagedStyle()
        {
            ACGradient* gradient = CreateUnmanagedStyle();
            fillUnmanagedStyle(gradient);
            return (ACStyle*)gradient;
        }

        /// <summary>
        /// Overwrites a native style the caller already holds, without allocating. The pointer is
        /// cast straight to ACGradient, so it must point at a gradient-family object.
        /// </summary>
        public override unsafe void SetToUnmanagedStyle(ACStyle* stylePtr)
        {
            fillUnmanagedStyle((ACGradient*)stylePtr);
        }

        /// <summary>
        /// A new native gradient of this style's kind; the caller owns it.
        /// </summary>
        protected virtual unsafe ACGradient* CreateUnmanagedStyle()
        {
            // Each subclass constructor sets styleNetType after the base constructor, so a cutoff
            // or transparent instance requests its own native kind here.
            return GisCoreNative.NewGradient((int)this.styleNetType);
        }

        /// <summary>
        /// Writes the ramp back the way the pointer constructor reads it: the texts, the two modes,
        /// the no-data stop and every stop in order.
        /// </summary>
        protected unsafe void fillUnmanagedStyle(ACGradient* gradient)
        {
            ACStyle* style = (ACStyle*)gradient;
            // All three strings stay pinned together for the duration of the setter calls; a null
            // string pins as a null pointer.
            fixed (char* caption = this.Caption, comment1 = this.Comment1, comment2 = this.Comment2)
            {
                style->SetCaption(caption);
                style->SetComment1(comment1);
                style->SetComment2(comment2);
            }
            *gradient->Interpolation = (byte)this.Interpolation;
            *gradient->Interpretation = (byte)this.Interpretation;
            this.NoDataDesc.SetToUnmanaged(gradient->NoDataDesc);
            // The native stop table is resized before any stop is written, so
            // gradient->Inflections[j] exists for every j in the loop.
            gradient->SetInflectionCount(this.Inflections.Count);
            for (int j = 0; j < this.Inflections.Count; j++)
            {
                this.Inflections[j].SetToUnmanaged(gradient->Inflections[j]);
            }
        }

        /// <summary>
        /// Deep copy: the no-data stop and every stop are cloned, so NormilizeStyle or other edits
        /// on the copy leave this instance unchanged.
        /// </summary>
        public override BaseStyleNet GetClone()
        {
            GradientNet copyGradient = null;
            List<InflectionDescNet> copyLst = null;
            copyGradient = new GradientNet(null, this.NoDataDesc.GetClone(), this.Caption, this.Comment1, this.Comment2, this.Interpolation, this.Interpretation);
            copyLst = new List<InflectionDescNet>();
            for (int j = 0; j < this.Inflections.Count; j++)
                copyLst.Add(this.Inflections[j].GetClone());
            copyGradient.Inflections = copyLst;
            return copyGradient;
        }

        /// <summary>
        /// Presets built by GetStandardGradient; Undefined and any unlisted value yield a ramp with
        /// no stops.
        /// </summary>
        public enum StandardGradients { Undefined, GeoPalette, GreenYellowRed, Rainbow, GrayScale, ReverseGrayScale, BlackRedGradient, BlackGreenGradient, BlackBlueGradient, WhiteRedGradient, WhiteGreenGradient, WhiteBlueGradient }
        
        /// <summary>
        /// Builds a preset ramp on a 0..1 scale on top of the default constructor, so every preset
        /// keeps the default black no-data stop at 0. An input of exactly 0 therefore returns black
        /// before the first stop is consulted. NormilizeStyle can then stretch the result onto a
        /// data range.
        /// </summary>
        public static GradientNet GetStandardGradient(StandardGradients standardGradients)
        {
            GradientNet gradient = null;
            gradient = new GradientNet();
            switch (standardGradients)
            {
                case StandardGradients.GeoPalette:
                    gradient.Inflections.Add(new InflectionDescNet(0, 0, 64, 0, string.Empty));
                    gradient.Inflections.Add(new InflectionDescNet(0.25f, 128, 192, 0, string.Empty));
                    gradient.Inflections.Add(new InflectionDescNet(0.5f, 255, 255, 0, string.Empty));
                    gradient.Inflections.Add(new InflectionDescNet(0.75f, 224, 192, 0, string.Empty));
                    gradient.Inflections.Add(new InflectionDescNet(1, 196, 128, 0, string.Empty));
                    break;
                case StandardGradients.GreenYellowRed:
                    gradient.Inflections.Add(new InflectionDescNet(0, 0, 255, 0, string.Empty));
                    gradient.Inflections.Add(new InflectionDescNet(0.5f, 255, 255, 0, string.Empty));
                    gradient.Inflections.Add(new InflectionDescNet(1, 255, 0, 0, string.Empty));
                    break;
                case StandardGradients.Rainbow:
                    // The rainbow starts at 0.14, so every value up to 0.14 clamps to red, apart
                    // from the no-data match at 0.
                    Color clr;
                    clr = Color.Red;
                    gradient.Inflections.Add(new InflectionDescNet(0.14f, clr.R, clr.G, clr.B, string.Empty));
                    clr = Color.Orange;
                    gradient.Inflections.Add(new InflectionDescNet(0.28f, clr.R, clr.G, clr.B, string.Empty));
                    clr = Color.Yellow;
                    gradient.Inflections.Add(new InflectionDescNet(0.42f, clr.R, clr.G, clr.B, string.Empty));
                    clr = Color.Green;
                    gradient.Inflections.Add(new InflectionDescNet(0.56f, clr.R, clr.G, clr.B, string.Empty));
                    clr = Color.Blue;
                    gradient.Inflections.Add(new InflectionDescNet(0.7f, clr.R, clr.G, clr.B, string.Empty));
                    clr = Color.Azure;
                    gradient.Inflections.Add(new InflectionDescNet(0.84f, clr.R, clr.G, clr.B, string.Empty));
                    clr = Color.Violet;
                    gradient.Inflections.Add(new InflectionDescNet(1, clr.R, clr.G, clr.B, string.Empty));
                    break;
                case StandardGradients.GrayScale:
                    clr = Color.Black;
                    gradient.Inflections.Add(new InflectionDescNet(0, clr.R, clr.G, clr.B, string.Empty));
                    clr = Color.White;
                    gradient.Inflections.Add(new InflectionDescNet(1, clr.R, clr.G, clr.B, string.Empty));
                    break;
                case StandardGradients.ReverseGrayScale:
                    clr = Color.White;
                    gradient.Inflections.Add(new InflectionDescNet(0, clr.R, clr.G, clr.B, string.Empty));
                    clr = Color.Black;
                    gradient.Inflections.Add(new InflectionDescNet(1, clr.R, clr.G, clr.B, string.Empty));
                    break;
                case StandardGradients.BlackRedGradient:
                    gradient.Inflections.Add(new InflectionDescNet(0, 0, 0, 0, string.Empty));
                    gradient.Inflections.Add(new InflectionDescNet(1, 255, 0, 0, string.Empty));
                    break;
                case StandardGradients.BlackGreenGradient:
                    gradient.Inflections.Add(new InflectionDescNet(0, 0, 0, 0, string.Empty));
                    gradient.Inflections.Add(new InflectionDescNet(1, 0, 255, 0, string.Empty));
                    break;
                case StandardGradients.BlackBlueGradient:
                    gradient.Inflections.Add(new InflectionDescNet(0, 0, 0, 0, string.Empty));
                    gradient.Inflections.Add(new InflectionDescNet(1, 0, 0, 255, string.Empty));
                    break;
                case StandardGradients.WhiteRedGradient:
                    gradient.Inflections.Add(new InflectionDescNet(0, 255, 255, 255, string.Empty));
                    gradient.Inflections.Add(new InflectionDescNet(1, 255, 0, 0, string.Empty));
                    break;
                case StandardGradients.WhiteGreenGradient:
                    gradient.Inflections.Add(new InflectionDescNet(0, 255, 255, 255, string.Empty));
                    gradient.Inflections.Add(new InflectionDescNet(1, 0, 255, 0, string.Empty));
                    break;
                case StandardGradients.WhiteBlueGradient:
                    gradient.Inflections.Add(new InflectionDescNet(0, 255, 255, 255, string.Empty));
                    gradient.Inflections.Add(new InflectionDescNet(1, 0, 0, 255, string.Empty));
                    break;
                // Undefined lands here and leaves Inflections empty, so GetRGB on the result
                // throws for every value except the no-data one.
                default:
                    break;
            }
            return gradient;
        }
    }

    /// <summary>
    /// Differs from GradientNet only in its type tag. Colour lookup, normalisation and marshalling
    /// are inherited, and the tag makes CreateUnmanagedStyle request the cutoff native kind.
    /// </summary>
    [DataContract, Serializable]
    public class CutoffGradientNet : GradientNet
    {
        public unsafe CutoffGradientNet(CutoffGradient* cutoffGradient) : base((ACGradient*)cutoffGradient)
        {
            this.styleNetType = StyleNet.StylesEnum.CutoffGradient;
        }

        public CutoffGradientNet(List<InflectionDescNet> inflections, InflectionDescNet noDataInflection, string caption, string comment1, string comment2, StyleNet.InterpolationEnum interpolation, StyleNet.InterpretationEnum interpretation)
            : base(inflections, noDataInflection, caption, comment1, comment2, interpolation, interpretation)
        {
            this.styleNetType = StyleNet.StylesEnum.CutoffGradient;
        }

        public CutoffGradientNet() : base()
        {
            this.styleNetType = StyleNet.StylesEnum.CutoffGradient;
        }

        /// <summary>
        /// Overridden so the copy keeps the cutoff type tag; the copying mirrors
        /// GradientNet.GetClone.
        /// </summary>
        public override BaseStyleNet GetClone()
        {
            CutoffGradientNet copyCutoffGradient = null;
            List<InflectionDescNet> copyLst = null;
            copyCutoffGradient = new CutoffGradientNet(null, this.NoDataDesc.GetClone(), this.Caption, this.Comment1, this.Comment2, this.Interpolation, this.Interpretation);
            copyLst = new List<InflectionDescNet>();
            for (int j = 0; j < this.Inflections.Count; j++)
                copyLst.Add(this.Inflections[j].GetClone());
            copyCutoffGradient.Inflections = copyLst;
            return copyCutoffGradient;
        }
    }
    /// <summary>
    /// A gradient whose GetRGB also supplies an alpha taken from a byte histogram spread evenly
    /// over the ramp's value range.
    /// </summary>
    [DataContract, Serializable]
    public class TransparentGradientNet : GradientNet
    {
        /// <summary>
        /// Alpha per bucket, with the buckets covering the first to last stop value in equal
        /// widths; null means every colour is opaque.
        /// </summary>
        [DataMember]
        public byte[] Histogram;
        /// <summary>
        /// Read from the native object and carried through clones; colour lookup here does not use
        /// it.
        /// </summary>
        [DataMember]
        public DistributionLaws DistributionLaw;
        [DataMember]
        public byte UniformLawParameter;



        /// <summary>
        /// Keeps the given histogram array by reference, as the base keeps the list.
        /// </summary>
        public TransparentGradientNet(List<InflectionDescNet> inflections, InflectionDescNet noDataInflection, string caption, string comment1, string comment2, StyleNet.InterpolationEnum interpolation, StyleNet.InterpretationEnum interpretation, byte[] histogram, DistributionLaws dlaw, byte uniformLawParameter)
            : base(inflections, noDataInflection, caption, comment1, comment2, interpolation, interpretation)
        {
            this.styleNetType = StyleNet.StylesEnum.TransparentGradient;
            this.Histogram = histogram;
            this.DistributionLaw = dlaw;
            this.UniformLawParameter = uniformLawParameter;
        }

        /// <summary>
        /// The ramp is read by the gradient constructor; the histogram and its law come from the
        /// native transparent gradient.
        /// </summary>
        public unsafe TransparentGradientNet(TransparentGradient* transparentGradient)
            : base((ACGradient*)transparentGradient)
        {
            this.styleNetType = StyleNet.StylesEnum.TransparentGradient;
            // A size of zero or less leaves Histogram null, which GetRGB treats as no
            // transparency.
            int count = transparentGradient->GetHistogramSize();
            this.Histogram = count > 0 ? new byte[count] : null;
            for (int i = 0; i < count; i++)
            {
                this.Histogram[i] = transparentGradient->GetHistogramValue(i);
            }
            // Cast without validation, as with the gradient modes.
            this.DistributionLaw = (DistributionLaws)transparentGradient->GetDistributionLaw();
            this.UniformLawParameter = transparentGradient->GetUniformLawParameter();
        }

        public TransparentGradientNet()
            : base()
        {
            this.styleNetType = StyleNet.StylesEnum.TransparentGradient;
            this.Histogram = null;
            this.DistributionLaw = DistributionLaws.Uniform;
            this.UniformLawParameter = 0;
        }

        /// <summary>
        /// The colour comes from the base interpolation, and alpha stays 255 unless the value lies
        /// inside the ramp and its bucket exists. Example: stops 0..1 and a 256-entry histogram:
        /// value 0.5 reads bucket (int)(0.5 * 256) = 128; value 1 gives index 256, past the end, so
        /// alpha stays 255; values outside 0..1 are also opaque.
        /// </summary>
        public override Color GetRGB(float value)
        {
            Color colorRgb;
            byte red = 0, green = 0, blue = 0, alpha = 255;
            blue = 0;
            red = 0;
            green = 0;

            GetRGB(value, ref red, ref green, ref blue);

            if (Histogram == null)
            {
                colorRgb = Color.FromArgb(red, green, blue);
            }
            else
            {
                float minMinusMaxValue = Inflections[0].Value;
                float maxMinusMinValue = Inflections[Inflections.Count - 1].Value;

                // A flat or inverted range has no width to divide into buckets, so the colour is
                // returned opaque.
                if (((maxMinusMinValue - minMinusMaxValue) < 1.1920929e-07f))
                {
                    alpha = 255;
                    colorRgb = Color.FromArgb(red, green, blue);
                }
                else if (value < minMinusMaxValue)
                {
                    colorRgb = Color.FromArgb(alpha, red, green, blue);
                }
                else if (value > maxMinusMinValue)
                {
                    colorRgb = Color.FromArgb(alpha, red, green, blue);
                }
                else
                {
                    // The fraction of the range times the bucket count, truncated. The upper end
                    // of the range yields Histogram.Length itself, which the bound check leaves at
                    // the default alpha.
                    int arrayIndex = (int)(Math.Abs((float)((value - minMinusMaxValue) / (maxMinusMinValue - minMinusMaxValue))) * Histogram.Length);
                    if (arrayIndex < Histogram.Length)
                    {
                        alpha = Histogram[arrayIndex];
                    }
                    colorRgb = Color.FromArgb(alpha, red, green, blue); 
                }
            }
            return colorRgb;
        }

        /// <summary>
        /// Deep copy that includes a fresh histogram array; a null histogram stays null.
        /// </summary>
        public override BaseStyleNet GetClone()
        {
            TransparentGradientNet copyTransparentGradient = null;
            copyTransparentGradient = new TransparentGradientNet(null, this.NoDataDesc.GetClone(), this.Caption, this.Comment1, this.Comment2, this.Interpolation, this.Interpretation, null, this.DistributionLaw, this.UniformLawParameter);
            List<InflectionDescNet> copyLst = null;
            copyLst = new List<InflectionDescNet>();
            for (int j = 0; j < this.Inflections.Count; j++)
                copyLst.Add(this.Inflections[j].GetClone());
            copyTransparentGradient.Inflections = copyLst;
            if (this.Histogram != null)
            {
                copyTransparentGradient.Histogram = new byte[this.Histogram.Length];
                this.Histogram.CopyTo(copyTransparentGradient.Histogram, 0);
            }
            return copyTransparentGradient;
        }
    }
    
    /// <summary>
    /// One entry of an indexed class table: a value, RGBA colour, visibility flag and label. Value
    /// is a double here, unlike the float stops of gradients.
    /// </summary>
    [DataContract, Serializable()]
    public class ClassifierDescNet
    {
        [DataMember]
        public double Value;
        [DataMember]
        public byte Red;
        [DataMember]
        public byte Green;
        [DataMember]
        public byte Blue;
        [DataMember]
        public byte Alpha;
        /// <summary>
        /// Both GetRGB overloads of the classifier report a hidden class with alpha 0.
        /// </summary>
        [DataMember]
        public bool IsVisible;
        [DataMember]
        public string Text;

        /// <summary>
        /// Stores the arguments as given, with no checks.
        /// </summary>
        public ClassifierDescNet(double initValue, byte initRed, byte initGreen, byte initBlue, byte initAlpha, [MarshalAs(UnmanagedType.U1)] bool isVisible, string initText)
        {
            Value = initValue;
            Red = initRed;
            Green = initGreen;
            Blue = initBlue;
            Alpha = initAlpha;
            IsVisible = isVisible;
            Text = initText;
        }

        /// <summary>
        /// A copy of a native class.
        /// </summary>
        public unsafe ClassifierDescNet(ATClassifierDesc* desc)
        {
            Value = desc->Value;
            Red = desc->Red;
            Green = desc->Green;
            Blue = desc->Blue;
            Alpha = desc->Alpha;
            IsVisible = desc->IsVisible;
            // The native text is copied into a new managed string up to its null terminator.
            Text = new string(desc->Text);
        }

        /// <summary>
        /// A hidden, transparent black class at 0 with no text.
        /// </summary>
        public ClassifierDescNet()
        {
            Value = 0;
            Red = 0;
            Green = 0;
            Blue = 0;
            Alpha = 0;
            IsVisible = false;
            Text = string.Empty;
        }

        /// <summary>
        /// Writes the class into a native one; the text goes through the native setter, which
        /// copies it.
        /// </summary>
        internal unsafe void SetToUnmanaged(ATClassifierDesc* desc)
        {
            desc->Value = Value;
            desc->Red = Red;
            desc->Green = Green;
            desc->Blue = Blue;
            desc->Alpha = Alpha;
            desc->IsVisible = IsVisible;
            // Pinned only while the native setter reads the characters.
            fixed (char* text = Text)
            {
                desc->SetText(text);
            }
        }

        /// <summary>
        /// Strings are immutable, so the copy shares nothing that can change.
        /// </summary>
        public virtual ClassifierDescNet GetClone()
        {
            ClassifierDescNet copyClassifierDesc = new ClassifierDescNet(this.Value, this.Red, this.Green, this.Blue, this.Alpha, this.IsVisible, this.Text);
            return copyClassifierDesc;
        }
    }

    [DataContract, Serializable()]
    public partial class ACClassifierNet : BaseStyleNet
    {
        /// <summary>
        /// Indexed by class number. An entry may be null where the native table had an empty slot,
        /// and the null keeps later classes at their native positions.
        /// </summary>
        [DataMember]
        public List <ClassifierDescNet> Classes;
        [DataMember]
        public ClassifierDescNet NoDataDesc;
        [DataMember]
        public string Caption;
        [DataMember]
        public string Comment1;
        [DataMember]
        public string Comment2;

        /// <summary>
        /// Copies a native classifier. Every native slot, empty or not, adds one list entry, so the
        /// list count equals ClassCount.
        /// </summary>
        public unsafe ACClassifierNet(ACClassifier* classifier): base((ACStyle*)classifier) 
        {
            int j;
            ClassifierDescNet nullClassDesc = null;
            this.Classes = new List<ClassifierDescNet>();
            this.NoDataDesc = new ClassifierDescNet(classifier->NoDataDesc);
            this.Caption = new string(((ACStyle*)classifier)->Caption);
            this.Comment1 = new string(((ACStyle*)classifier)->Comment1);
            this.Comment2 = new string(((ACStyle*)classifier)->Comment2);
            this.styleNetType = StyleNet.StylesEnum.Classifier;
            nullClassDesc = null;
            for (j = 0; j < classifier->ClassCount; j++)
            {
                // A null pointer in the native table becomes a null entry instead of a descriptor.
                if (classifier->Classes[j] != null)
                    Classes.Add(new ClassifierDescNet(classifier->Classes[j]));
                else
                    Classes.Add(nullClassDesc);
            }
        }

        
        
        /// <summary>
        /// Keeps the caller's list by reference; GetClone passes null and assigns its own copy
        /// afterwards.
        /// </summary>
        public ACClassifierNet(List <ClassifierDescNet> classes, ClassifierDescNet noDataClassifier, string caption, string comment1, string comment2)
        {
            this.Classes = classes;
            this.NoDataDesc = noDataClassifier;
            this.Caption = caption;
            this.Comment1 = comment1;
            this.Comment2 = comment2;
            this.styleNetType = StyleNet.StylesEnum.Classifier;
        }

        public ACClassifierNet()
        {
            Classes = new List<ClassifierDescNet>();
            NoDataDesc = new ClassifierDescNet();
            this.Caption = string.Empty;
            this.Comment1 = string.Empty;
            this.Comment2 = string.Empty;
            this.styleNetType =  StyleNet.StylesEnum.Classifier;
        }

        /// <summary>
        /// Returns the class colour with its own alpha, or transparent white (alpha 0, RGB 255) for
        /// an out-of-range index, an empty slot or a hidden class. Example: index 3 in a
        /// three-class table is out of range and gives transparent white.
        /// </summary>
        public virtual Color GetRGB(int index)
        {
            Color colorRgb;
            if (index < 0 || index >= Classes.Count)
                colorRgb = Color.FromArgb(0, 255, 255, 255);
            else if ((Classes[index] != null) && (Classes[index].IsVisible == true))
            {
                byte red, green, blue, alpha = 0;
                red = Classes[index].Red;
                green = Classes[index].Green;
                blue = Classes[index].Blue;
                alpha = 0;
                if (Classes[index].IsVisible == true)
                    alpha = Classes[index].Alpha;
                colorRgb = Color.FromArgb(alpha, red, green, blue);
            }
            else
                colorRgb = Color.FromArgb(0, 255, 255, 255);
            return colorRgb;
        }

        /// <summary>
        /// Returns false and leaves the ref arguments untouched for an out-of-range index or an
        /// empty slot. A hidden class still reports its RGB and returns true, but with alpha 0. The
        /// U1 attribute marshals the result as one byte.
        /// </summary>
        [return:MarshalAs (UnmanagedType.U1)]
        public bool GetRGB (int index, ref byte red, ref byte green, ref byte blue, ref byte alpha)
        {
            bool bRetval;
            if (index < 0 || index >= Classes.Count)
                bRetval = false;
            else if (Classes[index] != null)
            {
                red = Classes[index].Red;
                green = Classes[index].Green;
                blue = Classes[index].Blue;
                if (Classes[index].IsVisible == true)
                    alpha = Classes[index].Alpha;
                else
                    alpha = 0;
                bRetval = true;
            }
            else
                bRetval = false;
            return bRetval;
        }

        /// <summary>
        /// Same split as the gradient: allocate the native kind, fill it, and return the ACStyle
        /// base view to the caller.
        /// </summary>
        public override unsafe ACStyle* GetUnmanagedStyle()
        {
            ACClassifier* classifier = CreateUnmanagedStyle();
            fillUnmanagedStyle(classifier);
            return (ACStyle*)classifier;
        }

        /// <summary>
        /// The pointer is cast straight to ACClassifier, so it must point at a classifier-family
        /// object.
        /// </summary>
        public override unsafe void SetToUnmanagedStyle(ACStyle* stylePtr)
        {
            fillUnmanagedStyle((ACClassifier*)stylePtr);
        }

        /// <summary>
        /// A new native classifier of this style's kind; the caller owns it.
        /// </summary>
        protected virtual unsafe ACClassifier* CreateUnmanagedStyle()
        {
            // The type tag left by a subclass constructor selects the stratum or transparent
            // native kind.
            return GisCoreNative.NewClassifier((int)this.styleNetType);
        }

        /// <summary>
        /// Writes the classes back the way the pointer constructor reads them; a null class slot
        /// stays empty in the native table.
        /// </summary>
        protected unsafe void fillUnmanagedStyle(ACClassifier* classifier)
        {
            ACStyle* style = (ACStyle*)classifier;
            fixed (char* caption = this.Caption, comment1 = this.Comment1, comment2 = this.Comment2)
            {
                style->SetCaption(caption);
                style->SetComment1(comment1);
                style->SetComment2(comment2);
            }
            this.NoDataDesc.SetToUnmanaged(classifier->NoDataDesc);
            // Resizing first means classifier->Classes[j] exists for each j written below.
            classifier->SetClassCount(this.Classes.Count);
            for (int j = 0; j < this.Classes.Count; j++)
            {
                if (this.Classes[j] != null)
                {
                    this.Classes[j].SetToUnmanaged(classifier->Classes[j]);
                }
            }
        }

        /// <summary>
        /// Deep copy that keeps null slots in place, so indices still line up with the source.
        /// </summary>
        public override BaseStyleNet GetClone()
        {
            ACClassifierNet copyClassifier = null;
            List<ClassifierDescNet> copyLst = null;
            ClassifierDescNet nullClassDesc = null;
            copyClassifier = new ACClassifierNet(null, this.NoDataDesc.GetClone(), this.Caption, this.Comment1, this.Comment2);
            copyLst = new List<ClassifierDescNet>();
            nullClassDesc = null;
            for (int j = 0; j < this.Classes.Count; j++)
                if (this.Classes[j] != null)
                    copyLst.Add(this.Classes[j].GetClone());
                else
                    copyLst.Add(nullClassDesc);
            copyClassifier.Classes = copyLst;
            return copyClassifier;
        }
    }
    
    /// <summary>
    /// Differs from ACClassifierNet only in its type tag, which routes CreateUnmanagedStyle to the
    /// stratum native kind.
    /// </summary>
    [DataContract, Serializable()]
    public class ACClassifierStratumNet : ACClassifierNet
    {
        public unsafe ACClassifierStratumNet(ClassifierStratum* classifierStratum) : base((ACClassifier*)classifierStratum)
        {
            this.styleNetType = StyleNet.StylesEnum.ClassifierStratum;
        }

        public ACClassifierStratumNet(List<ClassifierDescNet> classes, ClassifierDescNet noDataClassifier, string caption, string comment1, string comment2)
            : base(classes, noDataClassifier, caption, comment1, comment2)
        {
            this.styleNetType = StyleNet.StylesEnum.ClassifierStratum;
        }

        public ACClassifierStratumNet() : base()
        {
            this.styleNetType = StyleNet.StylesEnum.ClassifierStratum;
        }

        /// <summary>
        /// Overridden so the copy keeps the stratum type tag and its null slots.
        /// </summary>
        public override BaseStyleNet GetClone()
        {
            ACClassifierStratumNet copyClassifier = null;
            List<ClassifierDescNet> copyLst = null;
            copyClassifier = new ACClassifierStratumNet(null, this.NoDataDesc.GetClone(), this.Caption, this.Comment1, this.Comment2);
            copyLst = new List<ClassifierDescNet>();
            for (int j = 0; j < this.Classes.Count; j++)
                if (this.Classes[j] != null)
                    copyLst.Add(this.Classes[j].GetClone());
                else
                    copyLst.Add(null);
            copyClassifier.Classes = copyLst;
            return copyClassifier;
        }
    }
    
    /// <summary>
    /// Differs from ACClassifierNet only in its type tag; GetRGB and the alpha rules are inherited
    /// unchanged.
    /// </summary>
    [DataContract, Serializable()]
    public class TransparentClassifierNet : ACClassifierNet
    {
        public unsafe TransparentClassifierNet(TransparentClassifier* transparentClassifier) : base((ACClassifier*)transparentClassifier)
        {
            this.styleNetType = StyleNet.StylesEnum.TransparentClassifier;
        }

        public TransparentClassifierNet(List<ClassifierDescNet> classes, ClassifierDescNet noDataClassifier, string caption, string comment1, string comment2)
            : base(classes, noDataClassifier, caption, comment1, comment2)
        {
            this.styleNetType = StyleNet.StylesEnum.TransparentClassifier;
        }

        public TransparentClassifierNet() : base()
        {
            this.styleNetType = StyleNet.StylesEnum.TransparentClassifier;
        }

        /// <summary>
        /// Overridden so the copy keeps the transparent classifier type tag and its null slots.
        /// </summary>
        public override BaseStyleNet GetClone()
        {
            TransparentClassifierNet copyClassifier = null;
            List<ClassifierDescNet> copyLst = null;
            ClassifierDescNet nullClassifierDesc = null;
            copyClassifier = new TransparentClassifierNet(null, this.NoDataDesc.GetClone(), this.Caption, this.Comment1, this.Comment2);
            copyLst = new List<ClassifierDescNet>();
            nullClassifierDesc = null;
            for (int j = 0; j < this.Classes.Count; j++)
                if (this.Classes[j] != null)
                    copyLst.Add(this.Classes[j].GetClone());
                else
                    copyLst.Add(nullClassifierDesc);
            copyClassifier.Classes = copyLst;
            return copyClassifier;
        }
    }
    
    /// <summary>
    /// One class of an incremental style, spanning ValueMin..ValueMax with a colour and alpha at
    /// each end, plus a label and visibility flag. Nothing here interpolates between the ends; the
    /// class only holds and marshals the data.
    /// </summary>
    [DataContract, Serializable()]
    public class IncrementalDescNet
    {
        [DataMember]
        public float ValueMin;
        [DataMember]
        public float ValueMax;
        [DataMember]
        public byte RedMin;
        [DataMember]
        public byte GreenMin;
        [DataMember]
        public byte BlueMin;
        [DataMember]
        public byte AlphaMin;
        [DataMember]
        public byte RedMax;
        [DataMember]
        public byte GreenMax;
        [DataMember]
        public byte BlueMax;
        [DataMember]
        public byte AlphaMax;
        [DataMember]
        public string Text;
        [DataMember]
        public bool IsVisible;

        /// <summary>
        /// Parameters come as the min group, then the max group, then visibility and text; GetClone
        /// passes them in the same order.
        /// </summary>
        public IncrementalDescNet(float initValueMin, byte initRedMin, byte initGreenMin, byte initBlueMin, byte initAlphaMin,
            float initValueMax, byte initRedMax, byte initGreenMax, byte initBlueMax, byte initAlphaMax, [MarshalAs(UnmanagedType.U1)] bool isVisible, string initText)
        {
            this.ValueMin = initValueMin;
            this.ValueMax = initValueMax;
            this.RedMin = initRedMin;
            this.GreenMin = initGreenMin;
            this.BlueMin = initBlueMin;
            this.AlphaMin = initAlphaMin;
            this.RedMax = initRedMax;
            this.GreenMax = initGreenMax;
            this.BlueMax = initBlueMax;
            this.AlphaMax = initAlphaMax;
            this.Text = initText;
            this.IsVisible = isVisible;
        }

        /// <summary>
        /// A copy of a native class.
        /// </summary>
        public unsafe IncrementalDescNet(IncrementalDesc* desc)
        {
            this.ValueMin = desc->ValueMin;
            this.ValueMax = desc->ValueMax;
            this.RedMin = desc->RedMin;
            this.GreenMin = desc->GreenMin;
            this.BlueMin = desc->BlueMin;
            this.AlphaMin = desc->AlphaMin;
            this.RedMax = desc->RedMax;
            this.GreenMax = desc->GreenMax;
            this.BlueMax = desc->BlueMax;
            this.AlphaMax = desc->AlphaMax;
            this.Text = new string(desc->Text);
            this.IsVisible = desc->IsVisible;
        }

        /// <summary>
        /// A hidden, transparent black class from 0 to 0 with no text.
        /// </summary>
        public IncrementalDescNet()
        {
            // Every other field keeps its zero default; Text is set so that the pin in
            // SetToUnmanaged sees an empty string rather than null.
            this.Text = string.Empty;
        }

        /// <summary>
        /// Writes the class into a native one; the text goes through the native setter, which
        /// copies it.
        /// </summary>
        internal unsafe void SetToUnmanaged(IncrementalDesc* desc)
        {
            desc->ValueMin = this.ValueMin;
            desc->ValueMax = this.ValueMax;
            desc->RedMin = this.RedMin;
            desc->GreenMin = this.GreenMin;
            desc->BlueMin = this.BlueMin;
            desc->AlphaMin = this.AlphaMin;
            desc->RedMax = this.RedMax;
            desc->GreenMax = this.GreenMax;
            desc->BlueMax = this.BlueMax;
            desc->AlphaMax = this.AlphaMax;
            desc->IsVisible = this.IsVisible;
            // Pinned only while the native setter copies the characters.
            fixed (char* text = this.Text)
            {
                desc->SetText(text);
            }
        }

        /// <summary>
        /// A field-for-field copy through the value constructor.
        /// </summary>
        public virtual IncrementalDescNet GetClone()
        {
            IncrementalDescNet copyIncrementalDesc = new IncrementalDescNet(this.ValueMin, this.RedMin, this.GreenMin, this.BlueMin, this.AlphaMin,
                this.ValueMax, this.RedMax, this.GreenMax, this.BlueMax, this.AlphaMax, this.IsVisible, this.Text);
            return copyIncrementalDesc;
        }
    }
}
