/*
 * Static helpers for building wire bodies and for keeping pattern features consistent inside
 * feature transactions. CreateWireBody turns an ordered curve list into the vertex list that
 * BuildWire takes, then builds the wire. The pattern helpers walk each occurrence's features and
 * recurse into nested pattern features. They either record every feature as added in a
 * transaction, or remove every occurrence except a selected one. FillSelectedOccurrence merges
 * inferred features and new face IDs into one occurrence, and IsBodyEmpty checks for a missing tag
 * or zero lumps.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public partial class FIFeatureUtil
    {
        /// <summary>
        /// The vertex list holds the first curve's start point followed by each curve's end point,
        /// except that a closed wire skips the last end point. For three curves, an open wire gives
        /// 4 points (start, then three ends) and a closed wire gives 3.
        /// </summary>
        public static FreewayStatusCode CreateWireBody(List<Curve3d> inputCurves, bool closed, ref FIBody pOutWireBody)
        {
            FreewayInfoCode infoCode = new FreewayInfoCode(FreewayStatusCodes.FWY_INFO_OK);
            pOutWireBody = null;
            List<Curve3d> curves = new List<Curve3d>();
            List<Point3d> points = new List<Point3d>();
            for (int i = 0; i < inputCurves.Count; i++)
            {
                Curve3d curve = inputCurves[i];
                Point3d startPoint = default(Point3d);
                curve.hasStartPoint(ref startPoint);
                Point3d endPoint = default(Point3d);
                curve.hasEndPoint(ref endPoint);
                curves.Add(curve);
                if (points.Count == 0)
                {
                    points.Add(startPoint);
                }
                if (!closed)
                {
                    points.Add(endPoint);
                }
                else if (i < inputCurves.Count - 1)
                {
                    points.Add(endPoint);
                }
            }
            // An empty curve list skips BuildWire, so pOutWireBody stays null and the OK info code
            // is returned.
            if (curves.Count > 0)
            {
                FreewayErrorCode errorCode = new FreewayErrorCode("");
                FIBody wireBody = FIUtility.FICurveUtil.BuildWire(closed, points, curves, errorCode);
                pOutWireBody = wireBody;
                if (wireBody == null)
                {
                    // When BuildWire returns null, the caller gets the error code object that was
                    // passed to it instead of the OK code.
                    return errorCode;
                }
            }
            return infoCode;
        }

        public static void AddTransactionsForPatternOccurrences(FreewayPatternFeature gcPatternFeature, FIFreewayFeatureTransaction gcTransaction)
        {
            // A null transaction makes the method do nothing.
            if (gcTransaction != null)
            {
                foreach (FreewayPatternOccurrence occurrence in gcPatternFeature.Occurrences)
                {
                    foreach (FreewayFeature feature in occurrence.Features)
                    {
                        FreewayPatternFeature patternFeature = feature as FreewayPatternFeature;
                        if (patternFeature != null)
                        {
                            // Nested pattern contents are recorded before the nested pattern
                            // feature itself, so children precede their parent in the transaction.
                            AddTransactionsForPatternOccurrences(patternFeature, gcTransaction);
                        }
                        gcTransaction.SetFeatureAdded(feature);
                    }
                }
            }
        }

        public static bool FillSelectedOccurrence(List<TagIdType> gcFaceIds, FreewayPatternOccurrence gcSelectedOccurrence, FIFreewayFeatureTransaction gcFeatureTransaction)
        {
            // Only inferred features with a negative ParentId are attached to the occurrence.
            // Features that already have a parent are left alone.
            foreach (FreewayFeature feature in gcSelectedOccurrence.Pattern.Component.Features.GetInferenceFeatures(gcFaceIds))
            {
                if (feature.ParentId < 0)
                {
                    gcSelectedOccurrence.AddFeature(feature);
                }
            }
            List<TagIdType> faces = gcSelectedOccurrence.Faces;
            foreach (TagIdType faceId in gcFaceIds)
            {
                // A face ID that is already in the occurrence's Faces list is skipped, so repeated
                // calls add nothing new. The method returns true on every path.
                if (!faces.Contains(faceId))
                {
                    gcSelectedOccurrence.AddFaceToFaceSet(faceId);
                }
            }
            return true;
        }

        public static void RemovePatternOccurrences(FreewayPatternFeature gcPatternFeature, FreewayPatternOccurrence gcSelectedOccurrence, FIFreewayFeatureTransaction gcFeatureTransaction)
        {
            foreach (FreewayPatternOccurrence occurrence in gcPatternFeature.Occurrences)
            {
                // The selected occurrence keeps its features. Every other occurrence has each of
                // its features recorded as removed and then deleted from the owning component's
                // feature list.
                if (occurrence != gcSelectedOccurrence)
                {
                    foreach (FreewayFeature feature in occurrence.Features)
                    {
                        FreewayPatternFeature patternFeature = feature as FreewayPatternFeature;
                        if (patternFeature != null)
                        {
                            // The recursion passes the same selected occurrence down, so nested
                            // patterns also keep only features in that occurrence.
                            RemovePatternOccurrences(patternFeature, gcSelectedOccurrence, gcFeatureTransaction);
                        }
                        gcFeatureTransaction.SetFeatureRemoved(feature);
                        gcPatternFeature.Component.Features.Remove(feature);
                    }
                }
            }
            // These clears run after the loop for every pattern visited, nested ones included, and
            // leave each with no faces and no occurrence entries.
            gcPatternFeature.Faces.Clear();
            gcPatternFeature.OccurrenceDictionary.Clear();
        }

        /// <summary>
        /// Whether the body holds no geometry: it has no kernel tag, or the kernel finds no lump in it
        /// (133's unstitch drops the empty bodies it made and did not fill).
        /// </summary>
        public static bool IsBodyEmpty(FreewayBody gcBody)
        {
            if (gcBody.Tag == null)
            {
                return true;
            }
            return Autodesk.Catalyst.Freeway.Components.FIBodyUtil.FIBodyUtility.GetNumberOfLumps(gcBody.Tag) == 0;
        }
    }
}
