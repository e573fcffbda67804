using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace TransferUtility.UI
{
    /// <summary>
	/// Wizard Line
	/// The purpose of this control is to draw horizontal lines.
	/// </summary>
	public class WizardLine : System.Windows.Forms.Control
	{
		#region Private members

		/// <summary> Required designer variable. </summary>
		private System.ComponentModel.IContainer components;

        #endregion Private members

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
        }

        /// <summary>
		/// Initialize the component
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

        public WizardLine() : base()
		{
		}

        /// <summary>
		/// Redefinition of the OnPaint event handler
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			Graphics grfx = pe.Graphics;
			using (Pen pen = new Pen(Color.FromArgb(128, 128, 128)))
			{
                // The grey top row and the white second row together give the etched look, so the
                // control is exactly two pixels high.
                grfx.DrawLine(pen, new Point(0, 0), new Point(Width, 0));
			}

            grfx.DrawLine(Pens.White, new Point(0, 1), new Point(Width, 1));												
			base.OnPaint(pe);
		}

        #region Default overrides
		/// <summary>
		/// Default size of the line
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				// The height of 2 matches the two rows drawn in OnPaint.
				return new Size(75, 2);
			}
		}
		#endregion Default overrides

        /// <summary>
		/// Gets/Sets the Width of the line
		/// </summary>
		[Description("Gets/Sets the width of the line")]
		[Category("Layout")]
		[Browsable(true)]
		public int Width
		{
			// This hides Control.Width. Reads return the current width, and writes keep the height
			// fixed at 2.
			get
			{
				return Size.Width;
			}
			set
			{
				// Setting Size also keeps the height at 2, so the second drawn row is never
				// clipped.
				Size = new Size(value, 2);
			}
		}
    }
}
