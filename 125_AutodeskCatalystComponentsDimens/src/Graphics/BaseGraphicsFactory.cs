using System.Linq;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Dimensions.Objects;
using Autodesk.Catalyst.Components.Model.Graphics;
using Autodesk.Catalyst.Components.Display.Attributes;
using System.Drawing;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Common;

namespace Autodesk.Catalyst.Components.Dimensions.Graphics
{
    /// <summary>
    /// Shared helpers that put a dimension's style and text onto scene nodes.
    /// </summary>
    public abstract class BaseGraphicsFactory : DimensionGraphicsFactory
    {
        internal static Color gDimensionColor = Color.Black;

        public BaseGraphicsFactory()
        {

        }

        /// <summary>
        /// Method that set the Style attributes for the dimensions
        /// </summary>
        /// <param name="dimension"></param>
        /// <param name="topNode"></param>
        public void TransferStyle(DimensionBase dimension, Group topNode)
        {
            // UserData links the node back to the dimension so a picked node can be mapped to it.
            topNode.UserData = dimension;
            topNode.Attributes.SetSelectability(true, 64);
            topNode.Attributes.SetDepthLayer(132, 64);

            //determine line color
            Color lineColor = dimension.DimensionStyle.LineStyle.LineColor;

            //set line apperance properties
            LineAppearance lineProp = new LineAppearance(topNode._StorageProvider);
            lineProp.Style = LineAppearance.LineStyle.Unweighted;
            lineProp.Space = LineAppearance.WeightSpace.ModelSpace;
            lineProp.Weight = dimension.DimensionStyle.LineStyle.LineWeight;
            lineProp.Color = dimension.DimensionStyle.LineStyle.LineColor;

            LineAppearanceAttribute lineAppAttr = new LineAppearanceAttribute(lineProp);
            lineAppAttr.Priority = 255;
            topNode.Attributes.Add(lineAppAttr);

            //set material properties
            StdMaterial mat = new StdMaterial(topNode._StorageProvider);
            // Every material channel uses the line color so lighting does not shift the
            // dimension's color.
            mat.DiffuseColor = lineColor;
            mat.AmbientColor = lineColor;
            mat.EmissiveColor = lineColor;
            mat.SpecularColor = lineColor;
            
            AppearanceAttribute appAttr = new AppearanceAttribute(mat);
            appAttr.Priority = 255;
            topNode.Attributes.Add(appAttr);
        }

        /// <summary>
        /// Method that set the Text attributes for the dimensions
        /// </summary>
        /// <param name="dimension"></param>
        /// <param name="topNode"></param>
        public Text TransferText(DimensionBase dimension, Group topNode, string messege)
        {
            Text text = new Text(topNode._StorageProvider, messege);
            text.Position = new Point3d();
            
            FontStyle fontStyle = dimension.DimensionStyle.TextStyle.FontFormat;

            // The cast drops any fraction, e.g. a size of 10.7 becomes 10.
            text.FontSize = (int)dimension.DimensionStyle.FontSize;
            text.Color = dimension.DimensionStyle.TextStyle.FontColor;
            text.Typeface = dimension.DimensionStyle.TextStyle.FontFamily;

            // Each FontStyle bit maps to one text flag, e.g. Bold|Italic sets Bold and Italic.
            text.Bold = (fontStyle & FontStyle.Bold) == 0 ? false : true;
            text.Italic = (fontStyle & FontStyle.Italic) == 0 ? false : true;
            text.Underline = (fontStyle & FontStyle.Underline) == 0 ? false : true;
            // Only radial dimensions supply an alignment. Other dimensions keep the Text default.
            if (dimension is DimensionRadial)
            {
                DimensionRadial dimensionRadial = dimension as DimensionRadial;
                text.Alignment = dimensionRadial.TextAlignment;
            }   

            Instance textInstance = new Instance(text);
            Matrix3d xform = new Matrix3d();
            // The text sits at its own origin, and this transform moves the instance to
            // PointOnDimension.
            xform.setTranslation(dimension.PointOnDimension);
            TransformAttribute transformAttr = new TransformAttribute(xform);
            
            //Reduces size of text with perspective.
            PixelScalingAttribute ScaleAttr = new PixelScalingAttribute(1.0F);
            //BillboardingAttribute playing make the text face the camera always
            BillboardingAttribute billboardingAttr = new BillboardingAttribute();
            textInstance.Attributes.Add(transformAttr);
            textInstance.Attributes.Add(ScaleAttr);
            textInstance.Attributes.Add(billboardingAttr);

            // The text instance carries the dimension too, so picking the text resolves to the
            // same dimension.
            textInstance.UserData = dimension;            

            topNode.AddNode(textInstance);            
            return text;
        }

        /// <summary>
        /// Removes the first node from the given path
        /// </summary>
        /// <param name="topNodePath"></param>
        public void HighLight(NodePath topNodePath)
        {
            // Highlight, UnHighLight, Select and UnSelect each only drop the first node of the
            // path.
            topNodePath.PopFirst();
        }

        /// <summary>
        /// Removes the first node from the given path
        /// </summary>
        /// <param name="topNodePath"></param>
        public void UnHighLight(NodePath topNodePath)
        {
            topNodePath.PopFirst();
        }

        /// <summary>
        /// Removes the first node from the given path
        /// </summary>
        /// <param name="topNodePath"></param>
        public void Select(NodePath topNodePath)
        {
            topNodePath.PopFirst();            
        }

        /// <summary>
        /// Removes the first node from the given path
        /// </summary>
        /// <param name="topNodePath"></param>
        public void UnSelect(NodePath topNodePath)
        {
            topNodePath.PopFirst();
        }
    }
}
