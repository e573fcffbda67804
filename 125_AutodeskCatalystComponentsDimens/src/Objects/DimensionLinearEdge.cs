/*
 * Ties a linear dimension to a model edge held as a typed pathed storage reference, with the
 * endpoints meant to come from the edge's two vertices. Both endpoint getters call GetVertices and
 * throw InvalidOperationException when it reports failure. Value, ScreenPositioningPoint and
 * anything else that reads the endpoints fails the same way. Storage writes the DimensionLinear
 * data under its own scope and the edge reference after it.
 */
using System;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Dimensions.Graphics;
using Autodesk.Catalyst.Components.Dimensions.PlugIn;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Components.Dimensions.Objects
{
    public class DimensionLinearEdge : DimensionLinear
    {
        /// <summary>
        /// Null after the activation-context constructor until Load fills it from the "Edge" entry.
        /// </summary>
        TypedPathedStorageObject<Edge> mEdge;

        #region Constructor

        public DimensionLinearEdge( IRegisteredTypeActivationContext context )
            : base( context )
        {
        }

        /// <summary>
        ///   Constructs a dimension for the supplied edge
        /// </summary>
        /// <param name="edge"></param>
        public DimensionLinearEdge( ComponentDefinition componentDefinition, TypedPathedStorageObject<Edge> edge )
            : base( componentDefinition )
        {
            // The reference is stored as given; the edge is not resolved here.
            mEdge = edge;
        }

        #endregion

        #region Private Methods

        bool GetVertices(out Vertex v1, out Vertex v2)
        {
            v1 = null;
            v2 = null;
            return false;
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
                    return new Point3d(0,0,0); 
                }
                else
                {
                    // Point2 raises the same exception, so a caller that reads both endpoints
                    // fails on the first one.
                    throw new System.InvalidOperationException("Could not get the vertices for the edge");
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
                    return new Point3d(0,0,0);
                }
                else
                {
                    throw new System.InvalidOperationException( "Could not get the vertices for the edge" );
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Save and Load use the same order: the scoped DimensionLinear data first, then the edge
        /// reference under "Edge".
        /// </summary>
        public override void Save( IStorageContext context )
        {
            context.CurrentStream.PushBase( "DimensionLinear" );
            base.Save( context );
            context.CurrentStream.PopBase();
            context.CurrentStream.SavePathedObject<Edge>("Edge", mEdge);
        }

        public override void Load( IStorageContext context )
        {
            ulong version = context.CurrentObject.StorageObjectVersion;
            // Only the Initial version is read; other versions leave mEdge and the base data
            // unset.
            if ( (ulong)PlugIn.Globals.RegisteredTypeVersions.DimensionLinearEdge.Initial == version )
            {
                context.CurrentStream.PushBase("DimensionLinear");
                base.Load( context );
                context.CurrentStream.PopBase();
                context.CurrentStream.LoadPathedObject<Edge>("Edge", out mEdge);
            }
        }

        #endregion
    }
}
