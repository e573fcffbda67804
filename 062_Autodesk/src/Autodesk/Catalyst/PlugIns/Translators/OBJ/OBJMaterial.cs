/*
 * Holds one material read from an MTL file. Colors are kept as 0..255 integer triples converted
 * from the file's 0..1 floats, and the illumination mode decides whether the ambient and specular
 * colors are reported or replaced by Color.Empty. The reader constructs it, calls Init for
 * defaults, then overwrites fields as statements arrive.
 */
using System;
using System.Drawing;

namespace Autodesk.Catalyst.PlugIns.Translators.OBJ
{
    public class OBJMaterial
    {
        public enum ColorType
        {
            kAmbient,
            kDiffuse,
            kSpecular
        }
        /// <summary>
        /// The reader casts the file's integer illum straight to this enum, so 0, 1 and 2 map in
        /// order; any other number is an unnamed value that the getters treat like kAmbientON.
        /// </summary>
        public enum IllumVals
        {
            kAmbientOFF,                // color on and Ambient off
            kAmbientON,                 // color on and Ambient on
            kHighlight                  // highlight on
        }
        private int[] Ka = new int[3];
        private int[] Kd = new int[3];
        private int[] Ks = new int[3];
        private double dAlpha;
        private double dShininess;
        private double dRefractiveIndex = 1.0;
        public IllumVals eIllum = IllumVals.kAmbientON;
        private string sKdImage;
        private string sBumpImage;

        /// <summary>
        /// Color.FromArgb takes components only in 0..255, so a file value above 1.0 or below 0
        /// surfaces as an exception here rather than at parse time.
        /// </summary>
        public Color AmbientColor
        {
            get
            {
                if (eIllum != IllumVals.kAmbientOFF)
                {
                    return Color.FromArgb(Ka[0], Ka[1], Ka[2]);
                }
                return Color.Empty;
            }
        }
        public Color DiffuseColor
        {
            get
            {
                return Color.FromArgb(Kd[0], Kd[1], Kd[2]);
            }
        }
        public Color SpecularColor
        {
            get
            {
                if (eIllum== IllumVals.kHighlight)
                {
                    return Color.FromArgb(Ks[0], Ks[1], Ks[2]);
                }
                return Color.Empty;
            }
        }
        public Color EmissiveColor
        {
            get
            {
                // Emission is not read from the file; every material reports black.
                return Color.Black;  
            }
        }
        public string DiffuseTexture
        {
            get
            {
                return sKdImage;
            }
            set 
            {
                sKdImage = value;
            }
        }
        public string BumpTexture
        {
            get
            {
                return sBumpImage;
            }
            set
            {
                sBumpImage = value;
            }
        }
        public double Opacity
        {
            get
            {
                return dAlpha;
            }
            set
            {
                dAlpha = value;
            }
        }
        public double Shininess
        {
            get
            {
                return dShininess;
            }
            set
            {
                dShininess = value;
            }
        }
        public double RefractiveIndex
        {
            get
            {
                return dRefractiveIndex;
            }
            set
            {
                dRefractiveIndex = value;
            }
        }
        /// <summary>
        /// arr is the split statement line, with arr[0] the keyword and arr[1..3] r, g, b. Each
        /// float is scaled by 255 and rounded by Convert.ToInt32, which rounds halves to even, e.g.
        /// 0.5*255=127.5 -&gt; 128.
        /// </summary>
        public void AddColor(ColorType typ, string[] arr)
        {
            switch (typ)
            {
                case ColorType.kAmbient:
                    Ka[0] = Convert.ToInt32(Util.parseFloat(arr[1]) * 255);
                    Ka[1] = Convert.ToInt32(Util.parseFloat(arr[2]) * 255);
                    Ka[2] = Convert.ToInt32(Util.parseFloat(arr[3]) * 255);
                    break;
                case ColorType.kDiffuse:
                    Kd[0] = Convert.ToInt32(Util.parseFloat(arr[1]) * 255);
                    Kd[1] = Convert.ToInt32(Util.parseFloat(arr[2]) * 255);
                    Kd[2] = Convert.ToInt32(Util.parseFloat(arr[3]) * 255);
                    break;
                case ColorType.kSpecular:
                    Ks[0] = Convert.ToInt32(Util.parseFloat(arr[1]) * 255);
                    Ks[1] = Convert.ToInt32(Util.parseFloat(arr[2]) * 255);
                    Ks[2] = Convert.ToInt32(Util.parseFloat(arr[3]) * 255);
                    break;
            }
        }
        /// <summary>
        /// Defaults equal 0.2, 0.8 and 1.0 on the 0..1 scale (51, 204, 255); without this call the
        /// color arrays stay zero and opacity stays 0.
        /// </summary>
        public void Init()
        {
            Ka[0] = 51;
            Ka[1] = 51;
            Ka[2] = 51;
            Kd[0] = 204;
            Kd[1] = 204;
            Kd[2] = 204;
            Ks[0] = 255;
            Ks[1] = 255;
            Ks[2] = 255;
            dAlpha = 1.0;
            dShininess = 0.0;
            dRefractiveIndex = 1.0;
            eIllum = IllumVals.kAmbientON;
            sKdImage = null;
            sBumpImage = null;
        }
    }
}
