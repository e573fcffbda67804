// Stand-in for the modeller's object model: a 2-D (drawing) sheet of the modeller's document.
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewaySheet2D : ModelSheet2D
    {
        /// <summary>The application setting that turns the drawing (2-D) sheets off.</summary>
        public static bool Disabled { get; set; }

        /// <summary>The name the sheet is shown under: its layout's name unless one is given.</summary>
        public string DisplayName
        {
            get { return mDisplayName ?? (FreewayModel2D == null || FreewayModel2D.Layout == null ? null : FreewayModel2D.Layout.DisplayName); }
            set { mDisplayName = value; }
        }

        private string mDisplayName;

        /// <summary>Whether a command is editing the sheet (its properties commands wait meanwhile).</summary>
        public bool IsEditing { get; set; }
    
        /// <summary>The sheet's drawing model.</summary>
        public FreewayModel2D FreewayModel2D
        {
            get { return Model2D as FreewayModel2D; }
        }
}
}
