/*
 * Registers the work plane, work axis and work point commands with the application's command
 * manager, and owns a control context named after the plug-in. OnActivate must run before
 * OnCreateCommands and OnCreateUI, because both read the stored application. OnDestroyUI deletes
 * the context that OnCreateUI created.
 */
using System;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Command = Autodesk.Catalyst.Components.Framework.Objects.Command;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
	public class
	WorkGeometryCommandPlugIn : IPlugIn
	{
		Application                   mApplication;
		/// <summary>
		/// The field is static, so it is shared by all instances, and the most recent OnCreateUI
		/// call decides which context OnDestroyUI deletes.
		/// </summary>
		static ControlContext         mControlContext;

		string IPlugIn.UniqueIdentifier
		{
			get { return ("FreewayWorkGeometryCommandPlugIn"); }
		}
		PlugInFlags IPlugIn.Flags
		{
			get { return (PlugInFlags.SupportsInSession); }
		}

		void IPlugIn.OnActivate(IApplication application)
		{
			// The cast uses as, so an application that is not an Application leaves the field
			// null.
			mApplication = application as Application;
		}

		void IPlugIn.OnDeactivate()
		{
		}

		void
		IPlugIn.OnCreateCommands ()
		{
			// Each command is built with the stored application and added in this order.
			// OnDestroyCommands is empty, so nothing added here is removed by this plug-in.
			Commands commands = mApplication.CommandManager.Commands;

			// Definning Work Planes commands
			commands.Add ((Command) new FreewayOffsetFaceWorkPlaneCommand (mApplication));
			commands.Add ((Command) new FreewayTangentFaceWorkPlaneCommand (mApplication));
			commands.Add ((Command) new FreewayThreePointsWorkPlaneCommand (mApplication));
			commands.Add ((Command) new FreewayTwoPlanesWorkPlaneCommand (mApplication));
			commands.Add ((Command) new FreewayPointAxisWorkPlaneCommand (mApplication));
			commands.Add ((Command) new FreewayAngularWorkPlaneCommand (mApplication));
			commands.Add ((Command) new FreewayOnPathWorkPlaneCommand (mApplication));

			// Definning Work Axis commands
			commands.Add ((Command) new FreewayTwoAxisWorkPlaneCommand (mApplication));
			commands.Add ((Command) new FreewayCylindricalFaceWorkAxisCommand (mApplication));
			commands.Add ((Command) new FreewayTwoPlanesWorkAxisCommand (mApplication));
			commands.Add ((Command) new FreewayNormalToFaceWorkAxisCommand (mApplication));
			commands.Add ((Command) new FreewayTwoPointsWorkAxisCommand (mApplication));
			commands.Add ((Command) new FreewayNormalAxisPointWorkAxisCommand (mApplication));
			commands.Add ((Command) new FreewayEdgeWorkAxisCommand (mApplication));

			// Definning Work Point commands
			commands.Add ((Command) new FreewayTwoEdgesWorkPointCommand (mApplication));
			commands.Add ((Command) new FreewayThreePlanesWorkPointCommand (mApplication));
			commands.Add ((Command) new FreewayCenterPointWorkPointCommand (mApplication));
			commands.Add ((Command) new FreewayFaceAxisWorkPointCommand (mApplication));
		}

		void
		IPlugIn.OnDestroyCommands ()
		{
		}

		void
		IPlugIn.OnCreateUI ()
		{
			mControlContext = mApplication.ControlManager.ControlContexts.Create ("FreewayWorkGeometryCommandPlugIn");

			ControlDefinitions controlDefinitions = mControlContext.ControlDefinitions;
		}

		void
		IPlugIn.OnDestroyUI ()
		{
			mApplication.ControlManager.ControlContexts.Delete (mControlContext);
		}

		RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
		{
			get
			{
				// A new, empty factory collection is created on every read, so the plug-in
				// registers no type factories.
				RegisteredTypeFactories factories = new RegisteredTypeFactories();
				
				return (factories);
			}
		}

		void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
		{
		}

		IFrameworkSettings IPlugIn.Settings
		{
			// Returns null, so the plug-in supplies no settings.
			get	{ return (null); }
		}
	}
}
