using System;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Controls;
using Autodesk.Catalyst.Components.Controls.OLD;
using Autodesk.Catalyst.Components.Controls.OLD.Common.Enums;
using Autodesk.Catalyst.Components.Controls.OLD.Containers;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Base.Attributes;
using Autodesk.Catalyst.Components.Interfaces.Base.Exceptions;
using Autodesk.Catalyst.Components.Interfaces.Constants;
using Autodesk.Catalyst.Components.Interfaces.Controls.OLD;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Freeway.PlugIns.TestCommands
{
    /// <summary>
    /// Interactor that reads an X, Y, Z point and a Face/Edge option from its command states, then
    /// adds the picked entity nearest that point to the document's highlight and selection sets.
    /// </summary>
    public class SelectObjectByPointCommandInteractor : FreewayCmdInteractor, IContextPageDisplayer
    {
        public SelectObjectByPointCommandInteractor(Application app, FreewayDocument doc, Command cmd)
            : base(app, doc, cmd)
        {
        }

        /// <summary>
        /// Provides notification to the invoker as to whether the current selection in 
        /// the 3D Model should be cleared when the interactor completes. Here, we'll 
        /// tell the invoker not to clear the selection after we're done since we want to 
        /// select some geometry by the point we constructed.
        /// </summary>
        /// <returns>True/false representation as to whether the current 3D Model 
        /// selection should be cleared once the invoker has completed. </returns>
        public override bool ClearSelectionOnEnd()
        {
            // Returning false keeps the selection that ExecuteRequest just added; clearing it on
            // end would undo the command's only visible result.
            return false;
        }

        /// <summary>
        /// Get the X command state from the command interactor.
        /// </summary>
        /// <returns>The X command state associated with the command.</returns>
        private SimpleRealValueState GetXCommandState()
        {
            // Look through the available command states to find the X state.
            foreach (FreewayCommandState state in mCommandStates)
            {
                // Have to check for the RealValueState class since the parameter being passed 
                // from the invoking method is of that type.
                if (state is SimpleRealValueState)
                {
                    // The name must match the "x" passed to the constructor in
                    // CreateCommandStates; renaming one without the other makes this return null
                    // and ExecuteRequest throw.
                    SimpleRealValueState rvState = state as SimpleRealValueState;
                    if (rvState.Name == "x")
                    {
                        return rvState;
                    }
                }
            }
            // Null when no "x" state exists; callers dereference the result without a check.
            return null;
        }

        /// <summary>
        /// Get the Y command state from the command interactor.
        /// </summary>
        /// <returns>The Y command state associated with the command.</returns>
        private SimpleRealValueState GetYCommandState()
        {
            // Look through the available command states to find the Y state.
            foreach (FreewayCommandState state in mCommandStates)
            {
                // Have to check for the RealValueState class since the parameter being passed 
                // from the invoking method is of that type.
                if (state is SimpleRealValueState)
                {
                    SimpleRealValueState rvState = state as SimpleRealValueState;
                    if (rvState.Name == "y")
                    {
                        return rvState;
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Get the Z command state from the command interactor.
        /// </summary>
        /// <returns>The Z command state associated with the command.</returns>
        private SimpleRealValueState GetZCommandState()
        {
            // Look through the available command states to find the Z state.
            foreach (FreewayCommandState state in mCommandStates)
            {
                // Have to check for the RealValueState class since the parameter being passed 
                // from the invoking method is of that type.
                if (state is SimpleRealValueState)
                {
                    SimpleRealValueState rvState = state as SimpleRealValueState;
                    if (rvState.Name == "z")
                    {
                        return rvState;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Return the singular select type command state contained in the command interactor.
        /// </summary>
        private OptionsCommandState GetSelectTypeCommandState()
        {
            // Look through the available command state to find the select type state.
            foreach (FreewayCommandState state in mCommandStates)
            {
                // Returns the first OptionsCommandState found, so this relies on
                // CreateCommandStates adding exactly one.
                if (state is OptionsCommandState)
                {
                    OptionsCommandState options_state = state as OptionsCommandState;
                    return options_state;
                }
            }

            return null;
        }

        /// <summary>
        /// The state names "x", "y", "z" and the option strings "Face" and "Edge" are matched by
        /// string elsewhere in this class and must stay in step.
        /// </summary>
        protected override void CreateCommandStates()
        {
            SimpleRealValueState x_state = new SimpleRealValueState(Application, this, "x", UnitType.Length);
            // Coordinates may be negative, since the point can lie anywhere in world space.
            x_state.PositiveValuesOnly = false;
            x_state.ControlText = "X";
            x_state.ControlRibbonGroupName = "Point";
            AddCommandState(x_state);

            SimpleRealValueState y_state = new SimpleRealValueState(Application, this, "y", UnitType.Length);
            y_state.PositiveValuesOnly = false;
            y_state.ControlText = "Y";
            y_state.ControlRibbonGroupName = "Point";
            AddCommandState(y_state);

            SimpleRealValueState z_state = new SimpleRealValueState(Application, this, "z", UnitType.Length);
            z_state.PositiveValuesOnly = false;
            z_state.ControlText = "Z";
            z_state.ControlRibbonGroupName = "Point";
            AddCommandState(z_state);

            OptionsCommandState select_type_state = new OptionsCommandState(Application, this, true);
            select_type_state.ControlText = "Selection type";
            select_type_state.AddCommandStateOption("Face");
            select_type_state.AddCommandStateOption("Edge");
            // Defaults to "Face" so ExecuteRequest always has a branch to take before the user
            // touches the option.
            select_type_state.SelectedOption = "Face";
            AddCommandState(select_type_state);
        }

        /// <summary>
        /// Select a model face based on a Point3d. With modification from the TSG example, this method and
        /// workflow have been modified to include the resulting selection in the 3D Model's selection set.
        /// </summary>
        /// <param name="pt"> The Point3d object used during selection </param>
        public void SelectFaceAtPoint(Point3d pt)
        {
            // Face is the type argument here, so only picked entities that are faces count as
            // candidates.
            SelectFaceByPoint<Face>(pt.x, pt.y, pt.z, Application.ActiveDocument);
        }

        /// <summary>
        /// Select an entity of specified type based on Point3d coordinates.
        /// </summary>
        /// <typeparam name="TEntity"> Type of entity to search for </typeparam>
        /// <param name="x"> X coordinate for search point </param>
        /// <param name="y"> Y coordinate for search point </param>
        /// <param name="z"> Z coordinate for search point </param>
        /// <param name="document"> The document containing the part file and plane </param>
        public static void SelectFaceByPoint<TEntity>(double x, double y, double z, Document document)
        {
            // Throws a NullReferenceException at the next line if the document is not a
            // FreewayDocument, since the "as" cast then yields null.
            Point3d pt_3d = new Point3d(x, y, z);
            FreewayDocument doc = document as FreewayDocument;

            var view = doc.ActiveModelSheet.Scene.View;
            // Transform to view using window xform to account for mirror display
            Point2d point_2d = doc.DefaultModelWindow.WorldToDevice(pt_3d);
            // Rounding to the nearest device pixel, e.g. (120.6, 45.4) becomes (121, 45), before
            // building the pick ray.
            int x_val = (int)Math.Round(point_2d.x);
            int y_val = (int)Math.Round(point_2d.y);
            Ray3d pickRay = view.GetPickRay(x_val, y_val, 2.0);
            // Container for the entities displayed in the scene.
            PickList pickList = doc.ActiveModelSheet.Scene.Pick(pickRay);

            // Starting at infinity makes the first matching candidate always win the first
            // comparison.
            double bestDist = Double.PositiveInfinity;
            PickItem bestPickItem = null;
            PathedObject targetPath = null;
            bool pickFound = false; // picked item
            PathedObject pickedPath;
            Entity entity; // selected item entity
            Point3d pointWorld; // the center of your pick item
            double distance;

            foreach (PickItem pI in pickList)
            {
                pickedPath = pI.PathedObjectFull; // get the full path to the object
                entity = pickedPath.Object as Entity;
                // TEntity is unconstrained, so any type compiles; a type no entity derives from
                // simply finds nothing and selects nothing.
                if (entity is TEntity) // select based on what you pass in template
                {
                    pointWorld = pI.PointWorld;
                    distance = pointWorld.distanceTo(pt_3d);
                    // Strict less-than keeps the earliest candidate in pick-list order when two
                    // are equally distant.
                    if (distance < bestDist)
                    {
                        pickFound = true;
                        bestDist = distance;
                        bestPickItem = pI;
                        targetPath = pickedPath;
                    }
                }
            }

            // An empty pick list or no entity of the requested type leaves both sets untouched.
            if (pickFound)
            {
                PathedObject path = bestPickItem.PathedObjectFull;
                Autodesk.Catalyst.Components.Interfaces.Core.Singletons.PathedObjectUtility.EnsurePathForModel(path); // makes sure that every occurrence includes the object path
                SelectionContext cntxt = new DefaultSelectionContext();
                // The pick item's world point is replaced by the typed point, so the selection
                // records that point rather than where the ray hit.
                bestPickItem.PointWorld = pt_3d; // we didn't get it from a pick so we have to manufacture it
                var occPath = new FreewayOccurrencePath(bestPickItem.PathedObjectFull); // path of components to object

                Matrix3d XMat = occPath.NetTransformation; // cumulative transform of the part
                // Inverting the occurrence's net transform turns it into a world-to-model mapping
                // for the next line.
                XMat.invert();
                bestPickItem.Point = XMat * pt_3d; // transforms world point to model coordinate space
                ModelSelection modSel = new ModelSelection(cntxt, targetPath, bestPickItem);
                // The Contains checks keep a repeated run from adding the same path twice.
                if(!doc.HighlightSet.Contains(targetPath))
                    doc.HighlightSet.Add(targetPath);

                if(!doc.SelectionSet.Contains(targetPath))
                    doc.SelectionSet.Add(modSel);
            }
        }

        /// <summary>
        /// Same screen-space pick as SelectFaceByPoint but fixed to Edge; unlike the face path, the
        /// selection set receives the path itself rather than a ModelSelection.
        /// </summary>
        private void SelectEdgeAtPoint(Point3d pt)
        {
            //specialized pick below
            FreewayDocument doc = this.Application.ActiveDocument as FreewayDocument;
            var view = doc.ActiveModelSheet.Scene.View;
            // Transform to view using window xform to account for mirror display
            Point2d point_2d = doc.DefaultModelWindow.WorldToDevice(pt);
            int x_val = (int)Math.Round(point_2d.x);
            int y_val = (int)Math.Round(point_2d.y);
            Ray3d pickRay = view.GetPickRay(x_val, y_val, 2.0);
            PickList pickList = doc.ActiveModelSheet.Scene.Pick(pickRay);

            // Starting at infinity makes the first edge always win the first comparison.
            double bestDist = Double.PositiveInfinity;
            PickItem bestPickItem = null;
            bool pickFound = false;
            PathedObject pickedPath;
            Entity entity;
            Point3d pointWorld;
            double distance;

            foreach (PickItem pI in pickList)
            {
                pickedPath = pI.PathedObjectFull;
                entity = pickedPath.Object as Entity;
                if (entity is Edge) // we decided to pick based on the type here
                {
                    pointWorld = pI.PointWorld;
                    distance = pointWorld.distanceTo(pt);
                    if (distance < bestDist)
                    {
                        pickFound = true;
                        bestDist = distance;
                        bestPickItem = pI;
                    }
                }
            }

            // When no edge was picked, nothing is selected or highlighted.
            if (pickFound)
            {
                PathedObject path = bestPickItem.PathedObjectFull;
                // The path returned here, not the raw pick path, is the one added to both sets.
                PathedObject highlightPath = Autodesk.Catalyst.Components.Interfaces.Core.Singletons.PathedObjectUtility.EnsurePathForModel(path); // no point in IDs
                doc.SelectionSet.Add(highlightPath);
                doc.HighlightSet.Add(highlightPath);
            }
        }

        protected override void ExecuteRequest(bool preview, ref FreewayStatus stat)
        {
            // Each getter returns null if its state is missing, which would throw here.
            double xVal = GetXCommandState().Value;
            double yVal = GetYCommandState().Value;
            double zVal = GetZCommandState().Value;
            Point3d pt = new Point3d(xVal, yVal, zVal);

            // Any option other than "Face" or "Edge" falls through and does nothing.
            if (GetSelectTypeCommandState().SelectedOption == "Face")
            {
                SelectFaceAtPoint(pt);
            }
            else if (GetSelectTypeCommandState().SelectedOption == "Edge")
            {
                SelectEdgeAtPoint(pt);
            }
        }

        /// <summary>
        /// IMPLEMENTED FROM: AbstractCommandInteractor
        /// Validate the current command states; all inputs are accepted.
        /// </summary>
        /// <param name="preview">Preview button pressed</param>
        /// <returns>true if the inputs are valid, false otherwise.</returns>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            // Every input is accepted; any coordinate triple is a valid point.
            return true;
        }

        /// <summary>
        /// respond to events on the command states to enable the apply button
        /// </summary>
        /// <param name="sender">command state sending the event</param>
        /// <param name="cmdEventArgs">command state event args contianing the event reason</param>
        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {
            //Enable / Disable the apply button based on the validity of the inputs.
            ReadyForApply(true);
        }

        public string PluginName
        {
            get { return "FreewayTestCommandPlugIn"; }
        }

        public string ContextPageName
        {
            get
            {
                return "Select Object by Point";
            }
        }
    }
}
