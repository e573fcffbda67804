using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Style;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Styles.Objects.CommonStyle
{
    /// <summary>
    /// A superclass that should be sub-classed to implement specific display styles.
    /// </summary>
    public class Style : StorageObject, IStyle
    {
        #region delegate

        /// <summary>
        /// The delegate for notification and if a client is to use this facility 
        /// he should implement a method with the same signature and register the 
        /// method for notification and implement the logic in this method.
        /// </summary>
        /// <param name="context">Parameter specifying StyleUpdatedContext that 
        /// specifies the sender and other appropriate parameters</param>
        public delegate void StyleUpdatedHandle(StyleUpdatedContext context);

        /// <summary>
        /// This defines the event and clients can use event model or call back
        /// facility to implement the notification.
        /// </summary>
        public event StyleUpdatedHandle OnStyleUpdated;

        #endregion delegate

        #region fields

        /// <summary>
        /// if need the notification enable.
        /// </summary>
        protected bool mbEventEnable = true;

        #endregion fields

        #region constructor

        /// <summary>
        /// Constructor provided by the serialization/deserialization support.
        /// </summary>
        /// <param name="provider">The metadata object provided by the 
        /// serialization/deserialization support.</param>
        public Style(IStorageProvider provider)
            : base(provider)
        {
            // Only the storage-provider constructor sets this explicitly. The activation
            // constructor relies on the field initializer, which also gives true.
            mbEventEnable = true;
        }

        /// <summary>
        /// Constructor provided by the registered type activation
        /// </summary>
        /// <param name="context">The context required by registered type activation.</param>
        public Style(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }
        #endregion constructor

        #region Properties

        /// <summary>
        /// Gets and sets the EventEnable that the notify can work or not.
        /// </summary>
        public bool EventEnable
        {
            get
            {
                return mbEventEnable;
            }

            set
            {
                mbEventEnable = value;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Method to serialize the state to a receiver specified as a parameter
        /// </summary>
        /// <param name="context">Parameter specifying StorageContext that 
        /// specifies the object tree manager and a wrapper for the receiver</param>
        public override void Save(IStorageContext context)
        {
            // Subclasses write this inside a pushed "Style" base scope, so the key sits under that
            // scope in the file.
            context.CurrentStream.SaveBoolean("mbEventEnable", mbEventEnable);
        }

        /// <summary>
        /// Method to serialize the state to a receiver specified as a parameter
        /// </summary>
        /// <param name="context">Parameter specifying StorageContext that 
        /// specifies the object tree manager and a wrapper for the receiver</param>
        public override void Load(IStorageContext context)
        {
            // The flag is read straight into the field. A loaded style can therefore arrive with
            // notifications switched off.
            context.CurrentStream.LoadBoolean("mbEventEnable", out mbEventEnable);
        }

        /// <summary>
        /// Method used to notify its clients of the updates to its state.
        /// </summary>
        /// <param name="context">Parameter specifying StyleUpdatedContext that 
        /// specifies the sender and other appropriate parameters</param>
        protected void Fire_StyleUpdated(StyleUpdatedContext context)
        {
            // Events are raised only when someone subscribes and the flag is on. Setting
            // EventEnable to false silences every property setter that routes through here.
            if (OnStyleUpdated != null && mbEventEnable)
                OnStyleUpdated(context);
        }

        /// <summary>
        /// Method to Copy an object of same type.
        /// </summary>
        /// <param name="source">The source object to copy from.</param>
        public virtual void CopyFrom(Style source)
        {
            // Note the observer is not copied.
            mbEventEnable = source.mbEventEnable;
        }

        #endregion Methods
    }
}
