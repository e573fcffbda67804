using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    /// <summary>
    /// Specific request class for Unisolate commands
    /// </summary>
    public class UnIsolateComponentRequest : BaseComponentRequest
    {
        /// <summary>
        /// Specific requests classes that deal with isolate command.
        /// </summary>
        /// <param name="fwDoc">instance of FreewayDocument class</param>
        public UnIsolateComponentRequest(FreewayDocument fwDoc)
            : base(fwDoc)
        {
        }

        /// <summary>
        /// Executed the unisolate on all components that were hidden earlier
        /// by the corrosponding isolate operation.
        /// When done, records the unisolate transation for undo.
        /// <param name="status"> Instance of FreewayStatus which stores the error if it occurs when unisolating
        /// </param>
        /// </summary>
        public override void Execute(ref FreewayStatus status)
        {
            //Get the list of objects earlier hidden by isolate
            System.Collections.Generic.List<object> objectList = FreewayDocument.ObjectsToggledInIsolate;
            // Null means no isolate is active, so there is nothing to show again and no
            // transaction gets recorded.
            if (objectList != null)
            {
                //Execute unisolate
                foreach (object obj in objectList)
                {
                    //Check if we need to toggle eye icon again
                    IFreewayBrowserObject browserObj = obj as IFreewayBrowserObject;
                    if (browserObj != null)
                    {
                        // Toggling reverses the isolate because this list holds only the objects
                        // the isolate hid; entries that are not browser objects are skipped.
                        browserObj.ToggleVisibility();
                    }
                }

                //record transaction
                new UnIsolateComponentTransaction(this.FreewayDocument, objectList);

                //Cleanup
                FreewayDocument.ObjectsToggledInIsolate = null;
            }
        }
    }
}
