using System;

namespace JalbeMex.Forms.Utility
{
    /// ------------------------------------------------------------------------
    /// <summary>
    /// The PersistWindowStateAttribute class provides an attribute to mark a 
    /// <see cref="System.Windows.Forms.Form"/> with to persist the form's 
    /// Windows state between sessions.
    /// </summary>
    /// ------------------------------------------------------------------------
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PersistWindowStateAttribute : Attribute
    {
        /// --------------------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="PersistWindowStateAttribute"/> 
        /// class.
        /// </summary>
        /// --------------------------------------------------------------------------------
        public PersistWindowStateAttribute()
        {
            // RestoreOnLoad defaults to true, so a bare [PersistWindowState] both saves and
            // restores the state; set it to false explicitly to skip the restore when the form is
            // shown.
            RestoreOnLoad = true;
        }

        /// --------------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets a value indicating whether the state should only be the 
        /// location, meaning no size and Windows state.
        /// </summary>
        /// --------------------------------------------------------------------------------
        public bool LocationOnly { get; set; }

        /// --------------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets a value indicating whether the size and location of the 
        /// form should be restored when the form is shown.
        /// </summary>
        /// --------------------------------------------------------------------------------
        public bool RestoreOnLoad { get; set; }
    }
}
