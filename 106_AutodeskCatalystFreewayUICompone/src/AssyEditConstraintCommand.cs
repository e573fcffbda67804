using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    /// <summary>
    /// Edits one assembly constraint, reselecting its two mated parts before the interactive edit
    /// starts.
    /// </summary>
    public class AssyEditConstraintCommand : FreewayCommand
    {
        public object[] mItems = null;

        public AssyEditConstraintCommand(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        { get { return Names.Commands.AssyEditConstraintCommand; } }

        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            const int numElements = 3;

            //Executes from selection
            mItems = ExecuteContext as object[];
            // A context passed by the caller is used as is and the selection is not read.
            if (mItems == null)
            {
                int itemIndex = 1;
                if ((Application.ActiveDocument != null) && (Application.ActiveDocument.SelectionSet.Count == numElements))
                {
                    mItems = new object[numElements];

                    foreach (PathedObject pathedObject in Application.ActiveDocument.SelectionSet)
                    {
                        //If the object is not null, add the object to the array
                        if ((pathedObject != null) && (pathedObject.Object != null))
                        {
                            //If this is a constraint put it first, otherwise add it after the constraint
                            if (pathedObject.Object is FreewayAssyConstraint)
                            {
                                mItems[0] = pathedObject;
                            }
                            else
                            {
                                // The selection count is exactly 3, so this index only overflows
                                // if the selection holds three non-constraint objects; then there is
                                // no constraint and the command does not start.
                                if (itemIndex >= numElements)
                                    return null;
                                mItems[itemIndex] = pathedObject;
                                itemIndex++;
                            }
                        }
                    }

                    // Slot 0 stays null when no constraint was selected, so the command does not
                    // start.
                    if (mItems[0] == null)
                    {
                        //Does not have a constraint
                        return null;
                    }

                    //Set the execute context
                    ExecuteContext = mItems;
                }
            }

            if (mItems == null)
                return null;

            PathedObject po = mItems[0] as PathedObject;

            // The constraint is read from the object in slot 0; if it is not a constraint the
            // command returns null before the selection is changed.
            FreewayAssyConstraint constraint = (po as TypedPathedObject<object, object>).Object as FreewayAssyConstraint;
            if (constraint == null)
                return null;
            
            //Clear the selection so we can select our options
            Application.ActiveDocument.SelectionSet.Clear();

            //Add second item and third item to the selection set which are the mates
            Application.ActiveDocument.SelectionSet.Add((mItems[1] as PathedObject) as TypedPathedObject<object, object>);
            // Slots 1 and 2 are expected to hold the two mated parts; a null slot here means a
            // selected object was null or had no object.
            Application.ActiveDocument.SelectionSet.Add((mItems[2] as PathedObject) as TypedPathedObject<object, object>);

            return new AssyEditConstraintCommandInteractor(Application, Application.ActiveDocument as FreewayDocument, this, constraint);
        }

        protected override void SetCommandType()
        {
            mCommandType = CommandType.Edit;
        }
    }
}
