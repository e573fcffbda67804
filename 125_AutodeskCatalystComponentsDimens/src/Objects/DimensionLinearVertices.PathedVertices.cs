/*
 * A linear dimension that keeps two pathed references to model vertices and persists them. Save
 * writes the DimensionLinear base state inside its own scope, then the two vertex references. Load
 * reads the same sequence back, but only for the Initial storage version.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Dimensions.Settings;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Dimensions.PlugIn;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Display.Geometry;

namespace Autodesk.Catalyst.Components.Dimensions.Objects
{
	/// <summary>
	/// Summary description for DimensionLinearVertices.
	/// </summary>
	public class DimensionLinearVertices : DimensionLinear
	{
        /// <summary>
        /// Vertex references held by path; they stay null after the activation-context constructor
        /// until Load fills them.
        /// </summary>
        private TypedPathedStorageObject<Vertex> mVertex1 = null;
        private TypedPathedStorageObject<Vertex> mVertex2 = null;

        public DimensionLinearVertices( Autodesk.Catalyst.Components.Interfaces.Types.IRegisteredTypeActivationContext context ) : base(context)
		{
		}

        public DimensionLinearVertices(ComponentDefinition componentDefinition, TypedPathedStorageObject<Vertex> v1, TypedPathedStorageObject<Vertex> v2)
            : base(componentDefinition)
		{
            mVertex1 = v1;
            mVertex2 = v2;
		}

        public override Point3d Point1
        {
            get
            {
                return new Point3d(0, 0, 0);
            }
        }

        public override Point3d Point2
        {
            get
            {
                return new Point3d(0, 0, 0);
            }
        }

		public override void Save( IStorageContext context )
		{
            // The base state is written inside a "DimensionLinear" scope, and Load must push the
            // same name to read it back.
            context.CurrentStream.PushBase("DimensionLinear");
            base.Save( context );
            context.CurrentStream.PopBase();
            context.CurrentStream.SavePathedObject<Vertex>("Vertex1", mVertex1);
            context.CurrentStream.SavePathedObject<Vertex>("Vertex2", mVertex2);
        }

		public override void Load( IStorageContext context )
		{
            ulong storageVersion = context.CurrentObject.StorageObjectVersion;

            // Only the Initial version is recognised; for any other version nothing is read and
            // the fields keep their constructed values.
            if ((ulong)PlugIn.Globals.RegisteredTypeVersions.DimensionLinearVertices.Initial == storageVersion)
			{
                context.CurrentStream.PushBase("DimensionLinear");
                base.Load(context);
                context.CurrentStream.PopBase();
                // Read in the same order and under the same keys that Save wrote them.
                context.CurrentStream.LoadPathedObject<Vertex>("Vertex1", out mVertex1);
                context.CurrentStream.LoadPathedObject<Vertex>("Vertex2", out mVertex2);
            }
        }
	}
}
