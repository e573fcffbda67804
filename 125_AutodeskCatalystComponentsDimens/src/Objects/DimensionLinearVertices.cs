/*
 * Measures the distance between two model vertices, each held as a pathed storage reference
 * created from the vertex at construction. Every read of Point1 or Point2 resolves both references
 * through GetVertices. If either reference fails to resolve, the read throws
 * InvalidOperationException, and Value throws too. Storage writes the DimensionLinear data first
 * and then the two references under "Vertex1" and "Vertex2".
 */
using System;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Dimensions.Graphics;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Model.Objects.Containers;
using Autodesk.Catalyst.Components.Dimensions.PlugIn;

namespace Autodesk.Catalyst.Components.Dimensions.Objects
{
    /// <summary>
    /// Any use of the type draws the compiler's obsolete warning carrying this message, which
    /// points to DimensionLinearPoints.
    /// </summary>
    [Obsolete("Projects that use this class will not compile." +
                "All projects have been switched to use the DimensionLinearPoints." +
                "Change project settings to compile with this class.")]
    public class DimensionLinearVertices : DimensionLinear
    {
        TypedPathedStorageObject<Vertex> mVertex1;
        TypedPathedStorageObject<Vertex> mVertex2;

        #region Constructor

        public DimensionLinearVertices( IRegisteredTypeActivationContext context )
            : base( context )
        {
        }

        /// <summary>
        ///   Constructs a dimension when the two vertices are supplied
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        public DimensionLinearVertices( ComponentDefinition componentDefinition, Vertex v1, Vertex v2 )
            : base( componentDefinition )
        {
            // Both vertices must be non-null here; the fields keep only the pathed references
            // created from them.
            mVertex1 = v1.CreateContainedPathedStorageObject<Vertex>();
            mVertex2 = v2.CreateContainedPathedStorageObject<Vertex>();            
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Resolves in order and stops at the first failure. If Vertex1 resolves but Vertex2 does
        /// not, v1 is cleared, so the caller gets two nulls and false, never one valid vertex.
        /// </summary>
        bool GetVertices(out Vertex v1, out Vertex v2)
        {
            v1 = mVertex1.TryResolve<Vertex>();
            if ( null == v1 )
            {
                v2 = null;
                return false;
            }

            v2 = mVertex2.TryResolve<Vertex>();
            if ( null == v2 )
            {
                v1 = null;
                return false;
            }

            return true;
        }

        #endregion

        #region Public Properties

        public override Point3d Point1
        {
            get
            {
                Vertex v1;
                Vertex v2;
                if ( GetVertices( out v1, out v2 ) == true )
                {
                    // Point2 is not used here but still has to resolve, so a missing second vertex
                    // also makes Point1 throw.
                    return v1.Point.Position;
                }
                else
                {
                    throw new System.InvalidOperationException("Could not get the vertices");
                }
            }
        }

        public override Point3d Point2
        {
            get
            {
                Vertex v1;
                Vertex v2;
                if ( GetVertices( out v1, out v2 ) == true )
                {
                    return v2.Point.Position;
                }
                else
                {
                    throw new System.InvalidOperationException( "Could not get the vertices" );
                }
            }
        }

        #endregion

        #region Public Methods

        public override void Save( IStorageContext context )
        {
            context.CurrentStream.PushBase( "DimensionLinear" );
            base.Save( context );
            context.CurrentStream.PopBase();
            // Load reads these two entries in the same order, after its own scoped base data.
            context.CurrentStream.SavePathedObject<Vertex>( "Vertex1", mVertex1 );
            context.CurrentStream.SavePathedObject<Vertex>( "Vertex2", mVertex2 );
        }

        public override void Load( IStorageContext context )
        {
            ulong version = context.CurrentObject.StorageObjectVersion;
            // Only the Initial version is read; other versions leave both references and the base
            // data as they were.
            if ( (ulong)PlugIn.Globals.RegisteredTypeVersions.DimensionLinearVertices.Initial == version )
            { 
                context.CurrentStream.PushBase("DimensionLinear");
                base.Load( context );
                context.CurrentStream.PopBase();
                context.CurrentStream.LoadPathedObject<Vertex>( "Vertex1", ref mVertex1 );
                context.CurrentStream.LoadPathedObject<Vertex>( "Vertex2", ref mVertex2 );
            }
        }

        #endregion

        #region IDisplayNode Members

        public override IDisplayNodeGraphicsFactory GraphicsFactory
        {
            get
            {
                // Returns the same singleton that DimensionLinear already returns.
                return LinearDimensionGraphicsFactory.Instance;
            }
        }

        #endregion
    }
}
