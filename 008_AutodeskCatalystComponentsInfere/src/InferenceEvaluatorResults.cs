/*
 * Holds the outcome of one inference evaluation: the evaluator, its active selection when the
 * object is built, a world position, a new list of the given inferences and a world plane. The
 * plane starts from the plane passed in. Each InferenceTransformation in the list replaces it with
 * a plane built from that inference's transformation, so the last such inference decides it.
 * WorldTransformation builds a matrix from the stored position and plane. The two lookup methods
 * derive a target source from the inferences and a storage path from the selection.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Inferencing.Inferences;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Inferencing.PlugIn;

namespace Autodesk.Catalyst.Components.Inferencing
{
   public class InferenceEvaluatorResults
   {
      private Point3d              mWorldPosition;
      private List<Inference>      mInferences;
      private Plane                mWorldPlane;
      private InferenceEvaluator   mInferenceEvaluator;
      private Selection            mSelection;


      public InferenceEvaluatorResults(InferenceEvaluator         evaluator,
                                       List<Inference>            inferences,
                                       Point3d                    worldPosition,
                                       Plane                      worldPlane )
      {
         mInferenceEvaluator = evaluator;
         // The selection is read once here, so a later reassignment of the evaluator's
         // ActiveSelection does not show up through Selection.
         mSelection = mInferenceEvaluator.ActiveSelection ;

         mWorldPosition = worldPosition ;
         mWorldPlane    = (Plane)((Entity3d)worldPlane).Clone() ;

         // A new list is filled, so adding to or removing from the caller's list later does not
         // change Inferences, although the inference objects themselves are shared.
         mInferences    = new List<Inference>() ;
         foreach( Inference inference in inferences )
         {
            mInferences.Add( inference ) ;
            InferenceTransformation transformation = inference as InferenceTransformation ;
            if( transformation != null )
            {
               // The XY plane at the origin is multiplied by the inferred world transformation, so
               // the stored plane follows that transformation instead of the worldPlane argument.
               Plane test = new Plane(Point3d.kOrigin, Vector3d.kAxisX, Vector3d.kAxisY ) ;
               Plane final = transformation.InferredWorldTransformation * test ;
               mWorldPlane = ((Entity3d)final).Clone() as Plane ;
            }
         }
      }


      public InferenceEvaluator Evaluator
      {
         get { return mInferenceEvaluator ; }
      }


      public List<Inference> Inferences
      {
         get { return mInferences ; }
      }


      public Selection Selection
      {
         get { return mSelection ; }
      }


      public Point3d     WorldPosition
      {
         get { return mWorldPosition ; }
      }


      public Plane WorldPlane
      {
         get { return mWorldPlane ; }
      }


      public Matrix3d WorldTransformation
      {
         get
         {
            // A fresh matrix is built on every get, with WorldPosition as origin and WorldPlane's
            // U, V and normal directions as axes.
            Matrix3d transformation = new Matrix3d();
            transformation.makeIdentity();
            transformation.setCoordinateSystem(WorldPosition, 
                                               WorldPlane.directionU, 
                                               WorldPlane.directionV,
                                               WorldPlane.normal);
            return transformation;
         }
      }


      /// <summary>
      /// Scans in list order and returns the Source of the first inference whose Target and
      /// Target.Source are both non-null. It returns null for an empty list or when no inference
      /// qualifies.
      /// </summary>
      public object GetInferenceTarget()
      {
         object result = null;

         foreach (Inference inference in this.Inferences)
         {
            if (inference.Target != null && (TypedPathedObject<object, object>)inference.Target.Source != null)
            {
               result = inference.Target.Source;
               break;
            }
         }

         return result;
      }


      public PathedStorageObject GetObservationPath()
      {
         PathedStorageObject result = null;
         // Only a ModelSelection yields a path; any other selection type, or no selection, returns
         // null.
         ModelSelection selection = this.Selection as ModelSelection ;
         if (selection != null)
         {
            PathedObject path = selection.PickItem.PathedObjectFull;
            // The path comes from the pick item's full pathed object and is resolved against the
            // active sheet of the evaluator's document.
            result = PathedStorageObject.FromPathedObject(Evaluator.Document.ActiveSheet, path);
         }
         return result;
      }
   }
}
