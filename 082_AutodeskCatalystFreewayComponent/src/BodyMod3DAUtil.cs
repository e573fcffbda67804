/*
 * Maps each concrete 3DA dimension type to the request type that creates or edits its matching
 * relationship, then builds that request by reflection. Two static dictionaries, filled once in
 * the static constructor, are keyed on the dimension's runtime type. The create path also copies
 * the dimension's face and edge references into the request and records a status code when none
 * come back. The edit path only looks up and builds the request.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Body;
using Autodesk.Catalyst.Components.Storage;
using Autodesk.Catalyst.Components.Model;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
  /// <summary>
  /// Request that converts 3DA dimensions to relationships.
  /// </summary>
  public class BodyMod3DAUtil
  {
    /// <summary>
    /// Keys are exact dimension types. Each value is a create-request type, built from (document,
    /// owning component, dimension, value, preview), so the mapped type needs a constructor taking
    /// those arguments in that order.
    /// </summary>
    private static readonly Dictionary<Type, Type> mDimToCreateRelationshipRequestMap; 
    /// <summary>
    /// Each value is an edit-request type, built from (document, owning component, dimension,
    /// preview). There is no value argument, unlike the create map.
    /// </summary>
    private static readonly Dictionary<Type, Type> mDimToEditRelationshipRequestMap;

    static BodyMod3DAUtil()
    {
      mDimToCreateRelationshipRequestMap = new Dictionary<Type,Type>();
      mDimToEditRelationshipRequestMap = new Dictionary<Type, Type>();

      // Dictionary.Add throws on a duplicate key, so each dimension type can appear only once per
      // map.
      mDimToCreateRelationshipRequestMap.Add( typeof( Freeway3DATwoLineLinearDim ), typeof( FI3DATwoLinearEdgesParallelDistanceRelationshipRequest ) );
      mDimToCreateRelationshipRequestMap.Add( typeof( Freeway3DAOneLineLinearDim ), typeof( FI3DALinearEdgeLengthRelationshipRequest ) );
      mDimToCreateRelationshipRequestMap.Add( typeof( Freeway3DATwoLineAngularDim ), typeof( FI3DALinearEdgeEdgeAngleRelationshipRequest ) );
      mDimToCreateRelationshipRequestMap.Add( typeof( Freeway3DALineCircleLinearDim ), typeof( FI3DALinearEdgeCylDistanceRelationshipRequest ) );
      mDimToCreateRelationshipRequestMap.Add( typeof( Freeway3DATwoCircleLinearDim ), typeof( FI3DACylCylDistanceRelationshipRequest ) );
      mDimToCreateRelationshipRequestMap.Add( typeof( Freeway3DATwoCircleHeightDim ), typeof( FI3DACylCylHeightRelationshipRequest ) );
      mDimToCreateRelationshipRequestMap.Add( typeof( Freeway3DAOneCircleDiameterDim ), typeof( FI3DACylDiameterRelationshipRequest ) );
      mDimToCreateRelationshipRequestMap.Add( typeof( Freeway3DAOneCircleRadialDim ), typeof( FI3DACylRadiusRelationshipRequest ) );
      mDimToCreateRelationshipRequestMap.Add( typeof( Freeway3DATwoConcentricCircleLinearDim ), typeof( FI3DACylCylRadialDistanceRelationshipRequest ) );

      mDimToEditRelationshipRequestMap.Add( typeof( Freeway3DATwoLineLinearDim ), typeof( FIEditTwoLinearEdgesParallelDistanceRelationshipRequest ) );
      mDimToEditRelationshipRequestMap.Add( typeof( Freeway3DAOneLineLinearDim ), typeof( FIEditLinearEdgeLengthRelationshipRequest ) );
      mDimToEditRelationshipRequestMap.Add( typeof( Freeway3DATwoLineAngularDim ), typeof( FIEditLinearEdgeEdgeAngleRelationshipRequest ) );
      mDimToEditRelationshipRequestMap.Add( typeof( Freeway3DALineCircleLinearDim ), typeof( FIEditLinearEdgeCylDistanceRelationshipRequest ) );
      mDimToEditRelationshipRequestMap.Add( typeof( Freeway3DATwoCircleLinearDim ), typeof( FIEditCylCylDistanceRelationshipRequest ) );
      mDimToEditRelationshipRequestMap.Add( typeof( Freeway3DATwoCircleHeightDim ), typeof( FIEditCylCylHeightRelationshipRequest ) );
      // Diameter and radial dimensions share one edit request type here, while the create map
      // gives them separate types.
      mDimToEditRelationshipRequestMap.Add( typeof( Freeway3DAOneCircleDiameterDim ), typeof( FIEditCylRadiusRelationshipRequest ) );
      mDimToEditRelationshipRequestMap.Add( typeof( Freeway3DAOneCircleRadialDim ), typeof( FIEditCylRadiusRelationshipRequest ) );
      mDimToEditRelationshipRequestMap.Add( typeof( Freeway3DATwoConcentricCircleLinearDim ), typeof( FIEditCylCylRadialDistanceRelationshipRequest ) );
    }

    /*----------------------------------------
      GetCreateRelationshipRequest
    ----------------------------------------*/
    /// <summary>
    /// Given a dimension creates the appropriate relationship request.
    /// </summary>
    /// <param name="dim">the dimension to find the relationship request for.</param>
    /// <param name="doc">the freeway document to pass into the relationshipr equest.</param>
    /// <param name="value">the value to pass into the relationshipr equest.</param>
    /// <param name="preview">the preview flag to pass into the relationship request.</param>
    /// <param name="status">the freeway status, used to provide error information.</param>
    /// <returns>A relationship request appropriate for the dimension provided.</returns>
    public static FIRelationshipRequest GetCreateRelationshipRequest( Freeway3DADimension dim, FreewayDocument doc, double value, bool preview, FreewayStatus status )
    {
      Type requestType = null;
      Type refKey = dim.GetType();
      // TryGetValue matches the exact type only. A subclass of a listed dimension, or any unlisted
      // type, leaves requestType null, and Activator.CreateInstance then throws
      // ArgumentNullException.
      mDimToCreateRelationshipRequestMap.TryGetValue( refKey, out requestType );

      FreewayComponent comp = dim.GetRefsOwningComponent();
      // Reflection picks the constructor from the runtime types of these five arguments. The cast
      // throws unless the mapped type derives from FIRelationshipRequest.
      FIRelationshipRequest compRelRequest = (FIRelationshipRequest)Activator.CreateInstance( requestType, doc, comp, dim, value, preview );

      List<TagIdType> faces = new List<TagIdType>();
      List<TagIdType> edges = new List<TagIdType>();
      // Both conditions must hold: the call returns true, and at least one face or edge is
      // returned. For example, true with 0 faces and 2 edges adds the edges at slots 0 and 1.
      // False, or true with both lists empty, takes the error branch.
      if( dim.GetReferencesForRelationship( faces, edges ) && ( faces.Count >= 1 || edges.Count >= 1 ) )
      {
        // add faces so that they are in proper order of registration
        for( int i = 0; i < faces.Count; ++i )
        {
          // Index i is the registration slot, so the order GetReferencesForRelationship fills the
          // list is kept.
          compRelRequest.AddFace( faces[i], i );
        }

        // add edges so that they are in proper order of registration
        for( int i = 0; i < edges.Count; ++i )
        {
          compRelRequest.AddEdge( edges[i], i );
        }
      }
      else
      {
        // The request is still returned on this path with no references added, so callers must
        // inspect status rather than rely on the return value.
        FreewayErrorCode error = new FreewayErrorCode( FreewayStatusCodes.FWY_ERROR_DIM_EDIT_FAILED );
        status.AddStatusCode( error );
      }

      return compRelRequest;
    }

    /// <summary>
    /// Edit counterpart: the same exact-type lookup against the edit map, with the same null result
    /// for unlisted types. No references are added and no status is reported. The cast requires the
    /// mapped type to derive from FIEdit3DARelationshipRequest.
    /// </summary>
    public static FIEdit3DARelationshipRequest GetEditRelationshipRequest( Freeway3DADimension dim, FreewayDocument doc, bool preview )
    {
      Type refKey = dim.GetType();
      Type requestType = null;
      mDimToEditRelationshipRequestMap.TryGetValue( refKey, out requestType );

      FreewayComponent comp = dim.GetRefsOwningComponent();
      FIEdit3DARelationshipRequest compRelRequest = (FIEdit3DARelationshipRequest)Activator.CreateInstance( requestType, doc, comp, dim, preview );

      return compRelRequest;
    }
  }
}
