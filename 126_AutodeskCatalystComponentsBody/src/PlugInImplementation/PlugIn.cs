using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Catalyst.Components.Body.Adorners;
using Autodesk.Catalyst.Components.Body.Events;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Body.PlugInImplementation
{
	// IPlugIn is the core interface defining all components that wish to load
	// dynamically into the components framework.  All components will include
	// an implementation of this interface marked as Public, which ultimately
	// defines the component's ABI surface and what will be exposed to the framework.
	/// <summary>
	/// The creators of the Catalyst Adorner model included a topological adorner
	/// class which could be used to render a visual representation of a body, face,
	/// or edge within the system.  To provide for this and other adorner functionality
	/// we've extended the Components.Body component to include just such functionality.
	/// <para>
	/// While the PlugIn requires implementation here, it will typically not do very much in the
	/// way of specific features.  Most features supported by adorner should be found within
	/// the AggregateAdorner implementation (AggregateMeshAdorner, for example).
	/// </para>
	/// </summary>
	public class PlugIn : IPlugIn
	{
		// Body component application object member data
		private Application mApplication = null;

		// The events and style singletons. These need to be static because they are shared between all
		// the body in the system.  Each body will look into thee events and styles objects to define
		// how it will behave in the UI system. Changing event singletons of changing the behavior of all
		// all bodies simultaneously.
		internal static BodyEvents gBodyEvents = null;
		internal static BodiesEvents gBodiesEvents = null;

		// BEGIN IPlugIn interface definitions
		string IPlugIn.UniqueIdentifier
		{
			get
			{
				return Autodesk.Catalyst.Components.Body.PlugIn.Globals.UniqueIdentifier;
			}
		}
		
		PlugInFlags IPlugIn.Flags
		{
			get
			{
				return 0;
			}
		}
		
		void IPlugIn.OnActivate(IApplication application)
		{
			// Every hookup below needs the concrete Application type; with any other host the
			// plug-in does nothing.
			mApplication = application as Application;

			if (mApplication != null)
			{
				if (ApplicationInformation.IsPerfMonActive)
				{
					Autodesk.Catalyst.Components.Body.Metrics.NumberOfMeshesCoalesced.Instance.Reset();
					Autodesk.Catalyst.Components.Body.Metrics.NumberOfPayloadsCoalesced.Instance.Reset();
				}

				// We can get away with registering these once, because the behavior defined
				// should not be overridden (changed to something else) in a similar application.
				// If you have a plug-in which needs to change the behavior, you could do it at
				// the point of creation and capture the events / style values at that point.

				// Hook up the appropriate adorners...
				if (mApplication.ServiceManager.ApplicationService.UseMeshAndLineAdorner)
				   {
				      SelectionEvents selectionEvents = mApplication.EventManager.SelectionEvents;

				      // OnDeactivate unhooks these handlers under the same UseMeshAndLineAdorner
				      // check.
				      selectionEvents.OnSelectionEventQueryHighlightAdorner += new SelectionEventQueryAdornerHandler(selectionEvents_OnSelectionEventQueryHighlightAdorner);
				      selectionEvents.OnSelectionEventQuerySelectionAdorner += new SelectionEventQueryAdornerHandler(selectionEvents_OnSelectionEventQuerySelectionAdorner);
				}

				// Create the body events.  It needs the body events so that it can trigger the right events
				gBodyEvents = new BodyEvents(mApplication);
				// The static events are replaced on each activation, and every body shares them.
				mApplication.EventManager.Add(gBodyEvents);

				gBodiesEvents = new BodiesEvents(mApplication);
				mApplication.EventManager.Add(gBodiesEvents);
			}
		}

		void IPlugIn.OnDeactivate()
		{
			if (null != mApplication )
			{
				// Only gBodiesEvents is removed from the event manager here.
				mApplication.EventManager.Remove(gBodiesEvents );

				// Unhook the adorners...
				if (mApplication.ServiceManager.ApplicationService.UseMeshAndLineAdorner)
				   {
				      SelectionEvents selectionEvents = mApplication.EventManager.SelectionEvents;

				      // Removal works with a new delegate because delegates compare equal by
				      // target and method.
				      selectionEvents.OnSelectionEventQueryHighlightAdorner -= new SelectionEventQueryAdornerHandler(selectionEvents_OnSelectionEventQueryHighlightAdorner);
				      selectionEvents.OnSelectionEventQuerySelectionAdorner -= new SelectionEventQueryAdornerHandler(selectionEvents_OnSelectionEventQuerySelectionAdorner);
				   }
			}
		}
		
		void IPlugIn.OnCreateCommands()
		{
		}

		void IPlugIn.OnDestroyCommands()
		{
		}

		void IPlugIn.OnCreateUI()
		{
		}

		void IPlugIn.OnDestroyUI()
		{
		}

		RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
		{
			get
			{
				RegisteredTypeFactories factories = new RegisteredTypeFactories();

				factories.Add(Factory.Instance);

			   return factories;
			}
		}

		void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
		{
		}

		IFrameworkSettings IPlugIn.Settings
		{
			get
			{
				return null;
			}
		}
		// END IPlugIn interface definitions

        // Event handler to return the correct selection adorner
        private void selectionEvents_OnSelectionEventQuerySelectionAdorner(SelectionEventQueryAdornerContext context)
        {
            // An adorner already supplied by another handler is left as it is.
            if (null != context.Adorner)
            {
                return;
            }

            if (null != context.AdornedObject)
            {
                // Mesh is tested before Line, so an object that is both gets the mesh adorner.
                if (context.AdornedObject.Object is Mesh)
                {
                    AggregateMeshAdorner adorner = null;

                    adorner = new AggregateMeshAdorner(context.AdornedObject, MeshAdornerStyles.Selection);

                    // AggregateAdorner Begin called later in nested chain
                    context.Adorner = adorner;
                }
                else if (context.AdornedObject.Object is Line)
                {
                    LineAdorner adorner = null;

                    adorner = new LineAdorner(context.AdornedObject, LineAdornerStyles.Selection);

                    // AggregateAdorner Begin called later in nested chain
                    context.Adorner = adorner;
                }
            }
        }

        // Event handler to return the correct highlight adorner
        private void selectionEvents_OnSelectionEventQueryHighlightAdorner(SelectionEventQueryAdornerContext context)
        {
            // An adorner already supplied by another handler is kept.
            if (null != context.Adorner)
            {
                return;
            }

            if (null != context.AdornedObject)
            {
                if (context.AdornedObject.Object is Mesh)
                {
                    AggregateMeshAdorner adorner = null;

                    // Hover uses the preview style; the selection handler uses Selection.
                    adorner = new AggregateMeshAdorner(context.AdornedObject, MeshAdornerStyles.SelectionPreview);

                    // AggregateAdorner Begin called later in nested chain
                    context.Adorner = adorner;
                }
                else if (context.AdornedObject.Object is Line)
                {
                    LineAdorner adorner = null;

                    adorner = new LineAdorner(context.AdornedObject, LineAdornerStyles.SelectionPreview);

                    // AggregateAdorner Begin called later in nested chain
                    context.Adorner = adorner;
                }
            }

        }

	}
}
