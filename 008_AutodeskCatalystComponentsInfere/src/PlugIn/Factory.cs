using System;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Inferencing.PlugIn
{
    /// <summary>
    /// Defines the default factory class used to create all of the types available from this Component.
    /// </summary>
    public class Factory : RegisteredTypeFactory
    {
        private RegisteredTypes mRegisteredTypes;

        /// <summary>
        /// Initializes a new instance of the <see cref="Factory"/> class.
        /// </summary>
        public Factory()
        {
            mRegisteredTypes = new RegisteredTypes();
        }

        /// <summary>
        /// Gets the unique identifier of this <see cref="RegisteredTypeFactory"/>.
        /// </summary>
        /// <value>The unique identifier of this <see cref="RegisteredTypeFactory"/>.</value>
        public override Guid UniqueIdentifier
        {
            get
            {
                // Registers under the shared default factory identifier.
                return Globals.RegisteredTypeFactories.Default;
            }
        }

        /// <summary>
        /// Gets the RegisteredTypes supported by this instance of the <see cref="RegisteredTypeFactory"/>.
        /// </summary>
        /// <value>The RegisteredTypes supported by this instance of the <see cref="RegisteredTypeFactory"/>.</value>
        public override RegisteredTypes RegisteredTypes
        {
            get
            {
                return mRegisteredTypes;
            }
        }

        /// <summary>
        /// Creates an instance of the <see cref="RegisteredType"/> provided.
        /// </summary>
        /// <param name="registeredType">The RegisteredType used to create an object.</param>
        /// <param name="context">Data required to create the instance.</param>
        /// <returns>An instance of the RegisteredType provided.</returns>
        public override object Create(RegisteredType registeredType, IRegisteredTypeActivationContext context)
        {
            // Always returns null, whatever type is requested; the type list is empty as
            // constructed here.
            return null;
        }

        /// <summary>
        /// Provides access to the active instance of the <see cref="Factory"/> class.
        /// </summary>
        public static Factory Instance = new Factory();
    }
}
