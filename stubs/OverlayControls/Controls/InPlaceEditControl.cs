// Stand-in for the framework's overlay controls: a control whose text is edited in place (the host's
// in-place edit box is shown over it). BeginEdit opens the edit; EndEdit takes the edited text and
// raises TextEndEdit.
using System;
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Objects;
using TextAlignment = Autodesk.Catalyst.Components.Display.Geometry.Text.TextAlignment;
using VerticalTextAlignment = Autodesk.Catalyst.Components.Display.Geometry.Text.VerticalTextAlignment;

namespace Autodesk.Catalyst.Components.OverlayControls.Controls
{
    public class InPlaceEditControl : Control
    {
        public InPlaceEditControl(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
        }

        public string Text { get; set; }

        public bool Editing { get; private set; }

        /// <summary>Whether the control takes edits when clicked.</summary>
        public bool Actived { get; set; }

        public bool Readonly { get; set; }

        public bool Multiline { get; set; }

        /// <summary>Whether the control keeps its size whatever its text.</summary>
        public bool SizeFixed { get; set; }

        public int MaxWidth { get; set; }

        public TextAlignment Alignment { get; set; }

        public VerticalTextAlignment VerticalAlignment { get; set; }

        public Margins Padding { get; set; }

        public Margins Border { get; set; }

        public Bitmap ImageForSelectedActive { get; set; }
        public Bitmap ImageForSelectedHighlight { get; set; }
        public Bitmap ImageForSelectedNormal { get; set; }
        public Bitmap ImageForUnselectedActive { get; set; }
        public Bitmap ImageForUnselectedHighlight { get; set; }
        public Bitmap ImageForUnselectedNormal { get; set; }
        public Bitmap ImageForSelectedEditText { get; set; }

        public event EventHandler TextEndEdit;

        public void BeginEdit()
        {
            if (!Readonly)
                Editing = true;
        }

        /// <summary>The edit box closed with the text it holds.</summary>
        public void EndEdit(string text)
        {
            if (!Editing)
                return;
            Editing = false;
            Text = text;
            if (TextEndEdit != null)
                TextEndEdit(this, EventArgs.Empty);
        }
    }
}
