/*
 * Copies a list of storage objects through the shared CloneManager singleton and keeps the copies
 * for the caller. Either constructor fills the list of objects to clone. Execute hands that list
 * to the manager, stores the returned copies, and turns any exception into an error code on the
 * status instead of letting it escape. ClonedObjects stays null until Execute succeeds.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Framework.Utilities;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.Components.ClipboardRequests
{
    public class CloneObjectsRequest : Request
    {	
		List<IStorageObject> mClonedObjects;
		List<IStorageObject> mObjectsToClone = new List<IStorageObject>();
			
		/// <summary>
		/// Keeps the caller's list itself, not a copy, so changes the caller makes before Execute
		/// are seen.
		/// </summary>
		public CloneObjectsRequest(List<IStorageObject> objectsToClone)
		{
			mObjectsToClone = objectsToClone;
		}

		public CloneObjectsRequest(List<PathedObject> objectsToClone)
		{
			// Path objects that are not IStorageObject are dropped without notice, so the list can
			// end up empty, and Execute then reports an error.
			foreach (PathedObject pathObject in objectsToClone)
			{
				if (pathObject is IStorageObject)
					mObjectsToClone.Add(pathObject as IStorageObject);
			}
		}

		public List<IStorageObject> ClonedObjects
		{ 
			get {return mClonedObjects;}
		}
		
		public override void Execute(ref FreewayStatus status)
		{
			try
			{
				if (mObjectsToClone.Count == 0)
					throw new Exception("No valid objects to clone");
				// CloneObjects receives no list argument, so the input is placed on the manager
				// first and this assignment must stay ahead of the call.
				CloneManager.Instance.ObjectToClone = mObjectsToClone;
                mClonedObjects = CloneManager.Instance.CloneObjects(true);
            }
			catch(Exception ex)
            {
				// A null or empty exception message falls back to the generic clone-failure code.
				status.AddStatusCode(new FreewayErrorCode((ex.Message != null && ex.Message.Length > 0) ? 
										ex.Message : FreewayStatusCodes.FWY_ERROR_CLONE_FAIL));
			}
		}
    }
}
