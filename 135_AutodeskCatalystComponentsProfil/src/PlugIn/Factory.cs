/*
 * Registers the three profile storage types and creates empty instances of them when stored
 * objects are activated. The constructor ties each type to its current version, its GUID from
 * Globals and a factory identifier. Create switches on that identifier and calls the
 * activation-context constructors; Load then fills the objects it returns.
 */
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Profiles.Objects;

namespace Autodesk.Catalyst.Components.Profiles.PlugIn
{
    public class Factory : RegisteredTypeFactory
    {
        /// <summary>
        /// One shared instance, which the plug-in hands out in its factory list.
        /// </summary>
        public static Factory Instance = new Factory();

        #region Constants

        /// <summary>
        /// Each identifier must be the same in its Register call and in its case in Create.
        /// </summary>
        private const uint kProfile = 25;
        private const uint kPaths = 26;
        private const uint kPath = 27;

        #endregion

        #region Instance Variables

        private RegisteredTypes mRegisteredTypes;

        #endregion

        public Factory()
        {
            mRegisteredTypes = new RegisteredTypes();

            mRegisteredTypes.Register(this, typeof(Profile), (ulong)Globals.RegisteredTypeVersions.Profile.Current, Globals.RegisteredTypes.Profile, kProfile);
            mRegisteredTypes.Register(this, typeof(Paths), (ulong)Globals.RegisteredTypeVersions.Paths.Current, Globals.RegisteredTypes.Paths, kPaths);
            mRegisteredTypes.Register(this, typeof(Path), (ulong)Globals.RegisteredTypeVersions.Path.Current, Globals.RegisteredTypes.Path, kPath);
        }

        public override System.Guid UniqueIdentifier
        {
            get
            {
                return Globals.RegisteredTypeFactories.Default;
            }
        }

        public override RegisteredTypes RegisteredTypes
        {
            get
            {
                return mRegisteredTypes;
            }
        }

        public override object Create(RegisteredType registeredType, IRegisteredTypeActivationContext context)
        {
            switch (registeredType.FactoryTypeIdentifier)
            {
                case kProfile:
                    return new Profile(context);
                case kPaths:
                    return new Paths(context);
                case kPath:
                    return new Path(context);
            }
            // An identifier without a case yields null.
            return null;
        }
    }
}
