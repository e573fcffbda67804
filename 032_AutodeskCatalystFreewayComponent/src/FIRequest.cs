using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Autodesk.Catalyst.Freeway.PlugIns.Interfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;

using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/// <summary>
	/// This is the parent request type for all requests. The standard request contains a document and component to
	/// modify along with the standard request methods including execute, undo, etc. The status class will pass back
	/// any info pertinent to the action
	/// </summary>
	public class FIRequest : Request
	{
		private FreewayDocument mgcDocument;
		private FreewayComponent mgcComponent;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="FreewayDocument">The document that will contain the request</param>
		/// /// <param name="Component">The Component on which the request will operate</param>
		/// <param name="IfForPreview">Is this request just a preview, ie no transactions</param>
		public FIRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, [MarshalAs(UnmanagedType.U1)] bool bForPreview)
			: base (bForPreview)
		{
			mgcDocument		= gcDocument;
			mgcComponent	= gcComponent;
		} // Constructor

		/// <summary>
		/// This overload leaves the preview flag at whatever the base Request defaults to.
		/// </summary>
		public FIRequest(FreewayDocument gcDocument, FreewayComponent gcComponent)
		{
			mgcDocument = gcDocument;
			mgcComponent = gcComponent;
		} // Constructor

		public override void PreExecute()
		{
			// intentionally left blank
		} // PreExecute


		public override void Execute(ref FreewayStatus status)
		{
			// intentionally left blank
		} // Execute
		
		
		public override void PostExecute(ref FreewayStatus status)
		{
			// intentionally left blank
		} // PostExecute

		
		/// <summary>
		/// Fills in the feature data a request records; the base request has none.
		/// </summary>
		public virtual void PopulateFeatureData()
		{
		} // PopulateFeatureData

		/// <summary>
		/// This method is used when the request has affected the UI and changes need to be made to the UI after the request is finished
		/// </summary>
		public override void UpdateUI(FreewayStatus stat)
		{
			// intentionally left blank
		} // UpdateUI
		
		/// <summary>
		/// Set the dimension values on the FreewayAnnotationPlanes to ensure consistency.
		/// </summary>
		/// <param name="stat">Status that we should update if we find an error</param>
		/// <returns>List of Freeway3DADimensions that are sick</returns>
		public virtual List<Freeway3DADimension> UpdateDimension(FreewayStatus stat)
		{
			// Create an object that will visit each annotation plane and check if the dimension calculations are to be verified.
			// Prep the annotation object.
			// If this isn't a preview, ensure we get an ID for deletion--this simplifies the transaction later.
			FreewayDocument gcDocument = GetFreewayDocument();
			// Preview requests get an updater that only collects sick dimensions and planes; other
			// requests get one that also queues delete and rebuild requests on this request.
			FreewayAnnotationUpdater gcAnnotationUpdaterVisitor = null;
			if (Preview) {
				gcAnnotationUpdaterVisitor = new FreewayAnnotationUpdater(gcDocument, stat, Preview);
			} else {
				gcAnnotationUpdaterVisitor = new FreewayAnnotationUpdaterWithDelete(gcDocument, this, stat, Preview);
			}
			
			// Visit all the planes
			gcDocument.VisitAnnotations(gcAnnotationUpdaterVisitor);

			// Return the list of sick dimensions (may be empty).
			return gcAnnotationUpdaterVisitor.SickDimensions;
		} // UpdateDimension
		
		/// <summary>
		/// Returns the current document
		/// </summary>
		/// <returns></returns>
		public FreewayDocument GetFreewayDocument()
		{
			return mgcDocument;
		} // GetFreewayDocument
		
		/// <summary>
		/// Sets the current document
		/// </summary>
		/// <param name="FreewayDocument"></param>
		public void SetFreewayDocument(FreewayDocument doc)
		{
			mgcDocument = doc;
		} // SetFreewayDocument


		// Returns the component to which the request is applied
		public FreewayComponent GetFreewayComponent()
		{
			return mgcComponent;
		} // GetFreewayComponent
		
		/// <summary>
		/// Sets the component to which the request is applied
		/// </summary>
		/// <param name="Component"></param>
		public void SetFreewayComponent(FreewayComponent com)
		{
			mgcComponent = com;
		} // SetComponent
		
		/// <summary>
		/// Gets the request preview flag
		/// </summary>
		/// <returns></returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool GetPreviewFlag()
		{
			return Preview;
		} // GetPreviewFlag
		
		/// <summary>
		/// Sets the request preview flag
		/// </summary>
		/// <param name="bForPreview"></param>
		public void SetPreviewFlag([MarshalAs(UnmanagedType.U1)] bool bForPreview)
		{
			// Changing the flag after construction also changes which updater UpdateDimension
			// builds.
			Preview = bForPreview;
		} // SetPreviewFlag

		/// <summary>
		/// Override point for derived cleanup; true means the call came from Dispose() or a failed
		/// constructor.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
		{

		} // ~FIRequest

		/// <summary>
		/// Sealed so derived requests release resources by overriding Dispose(bool), which always
		/// runs here with true before finalization is suppressed.
		/// </summary>
		public sealed override void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		} // Dispose, private destructor
	} // FIRequest
} // namespace Autodesk.Catalyst.Freeway.Components.FIRequests
