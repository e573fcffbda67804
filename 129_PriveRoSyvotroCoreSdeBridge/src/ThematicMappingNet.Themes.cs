using System;
using PriveRo.Syvotro.Core.SpatialAPI;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    public partial class ThematicMappingNet
    {
        /// <summary>
        /// Wraps a native theme of the layer in the managed theme of its type. Types whose managed
        /// theme has no native constructor, and unknown types, give null and are left out by
        /// LoadLayerThemes.
        /// </summary>
        unsafe private static ThemeNet GetThemeNet(Theme* theme, ThematicMapping* thematicMapping, IntPtr layerClone)
        {
            if (theme == null)
                return null;

            switch ((ThemeTypesNet)theme->GetThemeType())
            {
                case ThemeTypesNet.Semantic:
                    return new SemanticGridThemeNet((SemanticGridTheme*)theme);
                case ThemeTypesNet.AttributeFloat:
                    return new AttributeGridThemeNet((AttributeGridTheme*)theme);
                case ThemeTypesNet.PointGradient:
                    return new GradientThemeNet((GradientTheme*)theme);
                case ThemeTypesNet.Composite3D:
                    return new Composite3DGridThemeNet((Composite3DGridTheme*)theme);
                case ThemeTypesNet.Graph3DQualitative:
                    return new Graph3DQualitativeThemeNet((Graph3DQualitativeTheme*)theme);
                case ThemeTypesNet.AttributeMultiGrid:
                    return new AttributeMultiGridThemeNet((AttributeMultiGridTheme*)theme);
                case ThemeTypesNet.Graph3DQualitativeDL:
                    return new Graph3DQualitativeDLThemeNet((Graph3DQualitativeDLTheme*)theme);
                case ThemeTypesNet.PointBase:
                    return new PointBaseThemeNet((BasePointTheme*)theme);
                case ThemeTypesNet.LineBase:
                    return new LineBaseThemeNet((BaseLineTheme*)theme);
                case ThemeTypesNet.PerforationNet3D:
                    return new PerforationNet3DThemeNet(theme);
                case ThemeTypesNet.CutoffGrid:
                    return new CutoffGridThemeNet((CutoffGridTheme*)theme);
                case ThemeTypesNet.TransparentGrid:
                    return new TransparentGridThemeNet((TransparentGridTheme*)theme);
                case ThemeTypesNet.TransparentSemanticGrid:
                    return new TransparentSemanticThemeNet((TransparentSemanticGridTheme*)theme);
                case ThemeTypesNet.TransparentComposite3D:
                    return new TransparentComposite3DGridThemeNet((TransparentComposite3DGridTheme*)theme);
                case ThemeTypesNet.PointLASClassification:
                    return new PointLASClassificationThemeNet(theme);
                default:
                    return null;
            }
        }
    }
}
