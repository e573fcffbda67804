/*
 * Holds a background identified by an environment id string, with an optional texture, and stores
 * both through the storage stream. The constructors set nothing, the id, or the id plus the
 * texture; otherwise the id starts as an empty string. Equality between backgrounds rests only on
 * the id, and Accept hands this object to the visitor.
 */
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Core;

namespace Autodesk.Catalyst.Components.Display.Common
{
    public class EnvironmentBackground : StorageObject, IEnvironmentBackground
    {
        /// <summary>
        /// Held as a storage handle so Save and Load can write it with SaveHandle and LoadHandle;
        /// the Image property converts implicitly between this handle and a Texture.
        /// </summary>
        StorageObjectHandle<Texture> mTexture;
        private string mEnvironmentId = string.Empty;

        public EnvironmentBackground(IStorageProvider provider)
            : base(provider)
        {
        }

        public EnvironmentBackground(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        public EnvironmentBackground(IStorageProvider provider, string strEnvironmentId)
            : base(provider)
        {
            mEnvironmentId = strEnvironmentId;
        }

        public EnvironmentBackground(IStorageProvider provider, string strEnvironmentId, Texture texture)
            : base(provider)
        {
            mEnvironmentId = strEnvironmentId;
            mTexture = texture;
        }

        public Texture Image
        {
            get { return mTexture; }
            set { mTexture = value; }
        }

        #region +++ IStorageObject +++

        /// <summary>
        /// Written under "EnvironmentId"; Load reads the same key.
        /// </summary>
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.SaveString("EnvironmentId", mEnvironmentId);
            context.CurrentStream.SaveHandle("Texture", mTexture);
        }

        public override void Load(IStorageContext context)
        {
            // Only version 0 is read; for any other stored version both fields keep the values
            // they got from the constructor.
            switch (context.CurrentObject.StorageObjectVersion)
            {
                case 0:
                    context.CurrentStream.LoadString("EnvironmentId", out mEnvironmentId);
                    context.CurrentStream.LoadHandle("Texture", out mTexture);
                    break;
            }
        }

        #endregion

        #region +++ IEnvironmentBackground +++

        public string EnvironmentId
        {
            get { return mEnvironmentId; }
            set { mEnvironmentId = value; }
        }

        ITexture IEnvironmentBackground.Image
        {
            get { return Image; }
        }

        #endregion


        #region +++ IBackGround +++

        public void Accept(IBackgroundVisitor visitor)
        {
            // The overload of Visit is chosen from the static type of this, so the visitor
            // receives an EnvironmentBackground rather than a general background.
            visitor.Visit(this);
        }

        public bool IsEqualTo(IBackground backGround)
        {
            // The texture is ignored here: two backgrounds with the same id but different textures
            // compare equal, while a null argument or any other background type yields false.
            EnvironmentBackground envBackground = backGround as EnvironmentBackground;
            if (envBackground != null)
            {
                if (envBackground.EnvironmentId == EnvironmentId)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
