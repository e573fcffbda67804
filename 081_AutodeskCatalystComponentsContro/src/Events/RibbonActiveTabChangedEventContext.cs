using System;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Core;
using System.Windows;

namespace Autodesk.Catalyst.Components.Controls.Events
{
    /// <summary>
    /// The event arguements used when displaying a active tab for the given ribbon
    /// </summary>
    public class RibbonActiveTabChangedEventContext : RibbonEventContext
    {
        #region Private Methods

        /// <summary>
        /// This is the WPF Size, with double values in device-independent pixels, unlike the
        /// System.Drawing Size in RibbonSizeChangedEventContext. The initializer is always replaced
        /// by the constructor argument.
        /// </summary>
        private Size mActualSize = new Size(); 

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="timing">The event timing.</param>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="size">The size of the control. In device independednt pixels</param>
        public RibbonActiveTabChangedEventContext(Object sender, EventTiming timing, Size size)
            : base(timing, sender)
        {
            ActualSize = size;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets and Sets the ActualSize.
        /// </summary>
        public Size ActualSize
        {
            // The setter can be used by any handler that receives the context.
            get { return this.mActualSize; }
            set { this.mActualSize = value; }
        }

        #endregion
    }
}
