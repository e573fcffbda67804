/*
 * Shows text for a measurement dialog, either as one line or split across a fixed number of lines.
 * Setting Text keeps the raw string, optionally reformats a number with its unit, builds a white
 * text primitive, measures it with the active document's renderer and sizes Extents to fit. Draw
 * centers a single line vertically within the extents. In multiline mode it splits the message
 * into equal chunks and stacks them downward. For numeric text, the getter returns the raw string,
 * not the rounded one.
 */
using System;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    public class MeasureDialogueText : SimpleText
    {
        /// <summary>
        /// Chooses the drawing path in Draw. It is set only by the constructor.
        /// </summary>
        private bool bIsMultiLine;
        private int miNumLines = 1;

        
		// storing the original value, used for reset text purpose
		protected string	msOrigialValue;

		/// <summary>
		/// Full-precision number from the last successful two-token parse. It is left unchanged
		/// when parsing fails or the input has no unit token.
		/// </summary>
		protected double	mdUnRoundedValue;

        public MeasureDialogueText(HeadsUpDisplay hud, bool bMLine, int numLine):base(hud)
        {
            this.bIsMultiLine = bMLine;
            this.miNumLines = numLine;
        }

        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            var drawContext = context as ModelHeadsUpDisplayDrawContext;
            // Nothing is drawn before Text has been set, because mText is created only in the
            // setter.
            if (drawContext != null && mText != null)
            {
                if (!this.bIsMultiLine)
                {
                    // Define area for hit testing
                    drawContext.PushHitTestItem(this);

                    // Centers the text vertically: with extents 30 high and text 20 high, the text
                    // sits 5 below the top.
                    Point loc = new Point(this.Extents.X, this.Extents.Y + (this.Extents.Height - mTextSize.Height) / 2);
                    mText.Position = new Point3d(loc.X, loc.Y, 0);
                    mText.Color = System.Drawing.Color.White;

                    drawContext.Draw(mText);

                    drawContext.PopHitTestItem();
                }
                else
                {
                    this.DrawMultilineText(drawContext);
                }
            }
        }

        private void DrawMultilineText(ModelHeadsUpDisplayDrawContext drawContext)
        {
            string sToDraw = this.mText.Message;
            int currentStart = 0;
            // Clamps the line count so the division below never divides by zero.
            if (this.miNumLines <= 0)
                this.miNumLines = 1;
            // Each line gets an equal share of characters, rounded up, and later lines take what
            // remains. A 10 character message on 3 lines draws lines of 4, 4 and 2 characters.
            int iLen = (sToDraw.Length + this.miNumLines - 1)/this.miNumLines;
            Point lastPoint = new Point(this.Extents.X, this.Extents.Y);
            Point newPoint = new Point();
            for (int i = 0; i < this.miNumLines; ++i)
            {
                // Math.Min keeps the last chunks within the string. Once the message runs out,
                // later lines get empty chunks. An empty message gives all lines empty.
                int iCount = Math.Min(iLen, sToDraw.Length - currentStart);
                string str = sToDraw.Substring(currentStart, iCount);
                currentStart += iCount;
                this.DrawMultilineText(drawContext, str, ref lastPoint, ref newPoint);
            }		
        }

        /// <summary>
        /// Draws one chunk as its own text primitive. It then moves rLastPoint to the chunk's
        /// bottom edge, so the next chunk starts 5 below it.
        /// </summary>
        private void DrawMultilineText(ModelHeadsUpDisplayDrawContext drawContext, string toDraw, ref Point rLastPoint, ref Point rNewPoint)
        {
            drawContext.PushHitTestItem(this);

            Text text = new Text(GlobalStorageProvider.Instance, toDraw);
            text.FontSize = 15;
            text.Bold = false;
            text.Typeface = "Segoe UI";
            text.Alignment = Autodesk.Catalyst.Components.Display.Geometry.Text.TextAlignment.Left;
            text.VerticalAlignment = Autodesk.Catalyst.Components.Display.Geometry.Text.VerticalTextAlignment.Bottom;

            ModelWindow window = this.HeadsUpDisplay.Window as ModelWindow;
            Size retSize = Size.Empty;

            // Without a model window renderer, the measured size stays empty, so lines are spaced
            // only by the 5-unit gap.
            if (window != null && window.Renderer != null)
            {
                retSize = window.Renderer.ComputeSize(text).Size;
            }

            // Each line starts 5 below the bottom of the previous one, keeping the left edge of
            // the extents.
            rNewPoint = new Point(rLastPoint.X, rLastPoint.Y + 5);
            text.Position = new Point3d(rNewPoint.X, rNewPoint.Y, 0);
            text.Color = System.Drawing.Color.White;

            DisplayList displayList = null;
            displayList = new DisplayList(drawContext.ModelWindow.ModelDocument.ActiveModelSheet.Scene);
            // This is a second push for the same item, and a matching pop follows in this method.
            drawContext.PushHitTestItem(this);

            Autodesk.Catalyst.Components.Display.Attributes.Attributes attributes = null;
            Autodesk.Catalyst.Components.Display.Attributes.AppearanceAttribute Material_0 = new Autodesk.Catalyst.Components.Display.Attributes.AppearanceAttribute(Autodesk.Catalyst.Components.Display.Common.StdMaterial.Default);

            attributes = new Autodesk.Catalyst.Components.Display.Attributes.Attributes((Autodesk.Catalyst.Components.Display.Scene.Node)null);


            Autodesk.Catalyst.Components.Display.Attributes.DepthLayerAttribute Attribute_4 = new Autodesk.Catalyst.Components.Display.Attributes.DepthLayerAttribute(255);
            Autodesk.Catalyst.Components.Display.Attributes.ViewPlacementAttribute Attribute_5 = new
              Autodesk.Catalyst.Components.Display.Attributes.ViewPlacementAttribute();

            Autodesk.Catalyst.Components.Display.Attributes.ClipabilityAttribute Attribute_7 = new
              Autodesk.Catalyst.Components.Display.Attributes.ClipabilityAttribute(false);

            Autodesk.Catalyst.Components.Display.Attributes.OpacityAttribute Attribute_8 = new
              Autodesk.Catalyst.Components.Display.Attributes.OpacityAttribute(1.0f);

            attributes.Add(Attribute_5);
            attributes.Add(Attribute_4);
            attributes.Add(Material_0);
            attributes.Add(Attribute_7);
            attributes.Add(Attribute_8);
            attributes.Add(new Autodesk.Catalyst.Components.Display.Attributes.LongevityAttribute(Autodesk.Catalyst.Components.Display.Attributes.LongevityAttribute.Durations.Immediate));

            Autodesk.Catalyst.Components.Display.Renderer.DisplayListItem displayListItem = new DisplayListItem(text);
            displayListItem.Attributes = attributes;
            displayList.Add(displayListItem);

            drawContext.Draw(text);
            rLastPoint.X = rNewPoint.X;
            rLastPoint.Y = rNewPoint.Y + retSize.Height;

            drawContext.PopHitTestItem();
            drawContext.PopHitTestItem();
        }

        public override string Text
        {
            set
            {
                                // The raw value is kept before formatting, and the getter returns
                                // it for numeric text.
                                this.msOrigialValue = value;

				string resultStr	= null;

                // format the string, keep 3 digits after .

                if (this.mbIsNumber)
				{
					// only try to format the string
					// for simple type of dialogue box
					// since there shall be no case
					// that this type needs to accept
					// a string input
					try
					{
						// start parsing the numerical values
						string[]	tokenArr	= (this.msOrigialValue).Split(' ');

						// A value and unit such as "12.34567 mm" become "12.346 mm". A single
						// token such as "5" passes through unchanged. With three or more tokens,
						// only the first is kept.
						if(tokenArr.Length == 2)
						{
							// add the unit at the end of string

							// 1. get the value of new string
							// trim off leading & trailing spaces
							string	valStr				= tokenArr[0].Trim();

                            // Parsing and the later ToString use the current culture. A parse
                            // error falls to the catch, which shows the raw string.
                            this.mdUnRoundedValue = Double.Parse(valStr);
							double	roundedNum	= Math.Round(this.mdUnRoundedValue, 3);

							// reconstitute the string
							resultStr	= roundedNum.ToString() +" "+ tokenArr[1];
						}
						else{
							resultStr	= tokenArr[0];
						}
					}
					catch
					{
						// if anything wrong here, 
						// just assign the original string
						// and move on

						resultStr	= value;
					}
				}
				else
				{
					resultStr	= value;
				}

				// if string is empty, use a single space
				if(string.IsNullOrEmpty(resultStr))
					resultStr	= " ";

                this.mText = new Text(GlobalStorageProvider.Instance, resultStr);
                this.mText.FontSize = 15;
                this.mText.Bold = false;
                this.mText.Typeface = "Segoe UI";
                this.mText.Color = System.Drawing.Color.White;
                this.mText.Alignment = Autodesk.Catalyst.Components.Display.Geometry.Text.TextAlignment.Left;
                this.mText.VerticalAlignment = Autodesk.Catalyst.Components.Display.Geometry.Text.VerticalTextAlignment.Bottom;

                // The size resets to zero first. If the active document's model window has no
                // renderer, the extents collapse to zero size.
                this.mTextSize.Height = 0;
                this.mTextSize.Width = 0;

                Renderer renderer = (Application.ApplicationInstance.ActiveDocument as ModelDocument).DefaultModelWindow.Renderer;
                if (renderer != null)
                {
                    this.mTextSize = renderer.ComputeSize(this.mText).Size;
                }

                // Keeps the current location and adopts the measured text size. Invalidate then
                // lets the owner redraw.
                this.Extents = new System.Drawing.Rectangle(this.Extents.Location, this.mTextSize);

                this.Invalidate();
            }
            get
            {
                if (this.mbIsNumber)
                {
                    return this.msOrigialValue;
                }
                return mText.Message;
            }
        }
    }
}
