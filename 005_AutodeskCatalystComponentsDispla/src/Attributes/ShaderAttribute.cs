using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
    /// <summary>
    /// The ShaderAttribute is used to signal to the renderer that an explicit shader instance must be generated
    /// to render this path object.
    /// </summary>
    public class ShaderAttribute : Attribute
    {
        #region Public Interface
        /// <summary>
        /// Every constructor passes Delete as the storage state to the base attribute.
        /// </summary>
        public ShaderAttribute() : base(StorageObjectStates.Delete) { }

        /// <summary>
        /// Create a shader attribute around uniqueIdentifierOfShader.
        /// </summary>
        /// <param name="uniqueIdentifierOfShader"></param>
        public ShaderAttribute(Guid uniqueIdentifierOfShader) : base(StorageObjectStates.Delete)
        {
            this.mId = uniqueIdentifierOfShader;
        }

        /// <summary>
        /// Create a shader attribute around uniqueIdentifierOfShader.  Pass in the set of
        /// property overrides that should override previously defined shader properties.
        /// <para/>
        /// The properties are a set of named keys associated with a specific object.  The
        /// object type should be one of "Color, Int, UInt, Float"
        /// </summary>
        /// <param name="uniqueIdentifierOfShader"></param>
        /// <param name="properties"></param>
        public ShaderAttribute(Guid uniqueIdentifierOfShader, Dictionary<string, object> properties)
            : base(StorageObjectStates.Delete)
        {
            this.mId = uniqueIdentifierOfShader;
            // The caller's dictionary is copied, so later changes to it do not affect this
            // attribute.
            mProperties = new Dictionary<string, object>(properties);
        }

        /// <summary>
        /// Create a shader instance around another shader instance
        /// </summary>
        /// <param name="other"></param>
        public ShaderAttribute(ShaderAttribute other) : base(StorageObjectStates.Delete)
        {
            this.mId = other.mId;
            // The copy constructor copies the dictionary as well, but the values inside it are
            // shared, not duplicated.
            mProperties = new Dictionary<string, object>(other.mProperties);
        }

        public ShaderAttribute(Autodesk.Catalyst.Components.Interfaces.Types.IRegisteredTypeActivationContext context)
            : base(context)
        {
        }
        #endregion

        #region Public Overrides
        /// <summary>
        /// Used to retrieve the type of this attribute.
        /// </summary>
		public override AttributeTypes AttributeType { get { return AttributeTypes.Shader; } }

        /// <summary>
        /// Used to retrieve the unique identifier of this shader
        /// </summary>
        public Guid ShaderId
        {
            get
            {
                return mId;
            }
        }

        /// <summary>
        /// Used to retrieve the properties for modifying the shader that will be used
        /// to render the path.
        /// </summary>
        public Dictionary<string, object> Properties
        {
            get
            {
                return mProperties;
            }
        }

        /// <summary>
        /// Used to figure out if this attribute resolves to another attribute.
        /// For example, scaling across another scaling would resolve to scaling.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool ResolvesWith(Attribute other)
        {
            ShaderAttribute temp = other as ShaderAttribute;
            // Two shader attributes resolve together only when they name the same shader; their
            // properties are not compared.
            return (temp == null) ? false : (temp.ShaderId == ShaderId);
        }

        /// <summary>
        /// Save the resource.
        /// </summary>
        public override void Save(IStorageContext context)
        {
            // Base attribute data is saved inside its own "Attribute" scope, and Load must push
            // the same scope before reading it.
            context.CurrentStream.PushBase("Attribute");
            base.Save(context);
            context.CurrentStream.PopBase();
            context.CurrentStream.SaveGuid("ShaderID", mId);
            context.CurrentStream.SaveDictionaryBaseValue("Properties", mProperties);
       }


        /// <summary>
        /// Load the resource.
        /// </summary>
        public override void Load(IStorageContext context)
        {
            if (0 == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("Attribute");
                base.Load(context);
                context.CurrentStream.PopBase();
                context.CurrentStream.LoadGuid("ShaderID", out mId);
                // Load takes the dictionary by ref, so it may replace the default empty dictionary
                // or fill it in place.
                context.CurrentStream.LoadDictionaryBaseValue("Properties", out mProperties);
            }
        }

        public override void Accept(IAttributeVisitor visitor)
        {
        }
        #endregion

        #region Private State
        /// <summary>
        /// A globally unique identifier that defines what shader factory to use when rendering the object.
        /// </summary>
        private Guid mId;

        /// <summary>
        /// Some number of applied properties that should be used to override the properties of the factory.
        /// The properties should be named according to well known property names that are defined by other
        /// interface systems for setting up a means for doing graphics nodes.
        /// </summary>
        private Dictionary<string, Object> mProperties = new Dictionary<string, object>();
        #endregion
    }
}
