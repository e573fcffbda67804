/*
 * While a highlight is in effect, the shader's "Highlight.BackFaceColor" and "Highlight.BaseColor"
 * properties are made transparent, and their earlier values are saved in fields. OnBegin must run
 * before OnEnd, because OnEnd writes those saved fields back after the base class has finished.
 * Keys missing from the shader properties are left alone in both steps.
 */
using System.Drawing;

using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Adorners.Adorners;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Shaders;

namespace Autodesk.Catalyst.Components.MaterialSelector.Main
{
   /// <summary>Material hihghlighter</summary>
   public class MaterialsHighlightAdorner : HighlightAdorner
   {
      /// <summary>
      /// Values saved by OnBegin and written back by OnEnd; one instance holds only one saved pair
      /// at a time.
      /// </summary>
      private object mBaseColor;
      private object mBackFaceColor;

      /// <summary>Constructor</summary>
      /// <param name="po">PathedObject</param>
      /// <param name="style">Highlight style</param>
      public MaterialsHighlightAdorner(PathedObject po, HighlightAdornerStyles style) : base(po, style)
      {
      }

      /// <summary>Manipulate appearance attributes (override)</summary>
      protected override void OnBegin(Framework.Objects.Adorners adorners)
      {
         // If any link in the attribute chain is null, no colors are changed and only the base
         // OnBegin runs.
         if (this.AttributeGroup != null &&
            this.AttributeGroup.Attributes != null &&
            this.AttributeGroup.Attributes.ShaderAttribute != null &&
            this.AttributeGroup.Attributes.ShaderAttribute.Properties != null)
         {
            if (this.AttributeGroup.Attributes.ShaderAttribute.Properties.ContainsKey("Highlight.BackFaceColor"))
            {
               mBackFaceColor = this.AttributeGroup.Attributes.ShaderAttribute.Properties["Highlight.BackFaceColor"];
               // The old value is saved before it is overwritten, so OnEnd can put it back.
               this.AttributeGroup.Attributes.ShaderAttribute.Properties["Highlight.BackFaceColor"] = Color.Transparent;
            }

            if (this.AttributeGroup.Attributes.ShaderAttribute.Properties.ContainsKey("Highlight.BaseColor"))
            {
               mBaseColor = this.AttributeGroup.Attributes.ShaderAttribute.Properties["Highlight.BaseColor"];
               this.AttributeGroup.Attributes.ShaderAttribute.Properties["Highlight.BaseColor"] = Color.Transparent;
            }
         }

         // The overrides are in place before base.OnBegin runs.
         base.OnBegin(adorners);
      }

      /// <summary>Manipulate appearance attributes (override)</summary>
      protected override void OnEnd(Framework.Objects.Adorners adorners)
      {
         // Restoring happens after base.OnEnd, the reverse of the order used in OnBegin.
         base.OnEnd(adorners);

         if (this.AttributeGroup != null &&
            this.AttributeGroup.Attributes != null &&
            this.AttributeGroup.Attributes.ShaderAttribute != null &&
            this.AttributeGroup.Attributes.ShaderAttribute.Properties != null)
         {
            // Only keys present at this point are written back, using the values saved in OnBegin.
            if (this.AttributeGroup.Attributes.ShaderAttribute.Properties.ContainsKey("Highlight.BackFaceColor"))
            {
               this.AttributeGroup.Attributes.ShaderAttribute.Properties["Highlight.BackFaceColor"] = mBackFaceColor;
            }

            if (this.AttributeGroup.Attributes.ShaderAttribute.Properties.ContainsKey("Highlight.BaseColor"))
            {
               this.AttributeGroup.Attributes.ShaderAttribute.Properties["Highlight.BaseColor"] = mBaseColor;
            }
         }
      }
   }
}
