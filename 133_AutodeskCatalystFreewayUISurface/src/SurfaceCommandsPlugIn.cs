namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
	using Autodesk.Catalyst.Components.Controls.Objects;
	using Autodesk.Catalyst.Components.Framework.Objects;
	using Autodesk.Catalyst.Components.Interfaces.Framework;
	using Autodesk.Catalyst.Components.Interfaces.Types;
	using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

	/// <summary>
	/// Represents the Surface Commands Plug In
	/// </summary>
	public class SurfaceCommandsPlugIn : IPlugIn
	{
		#region Attributes

		private Application mApplication = null;
		/// <summary>
		/// Static, so it is shared by every instance. OnDestroyUI deletes whichever context was
		/// created last.
		/// </summary>
		private static ControlContext mControlContext = null;
		#endregion

		#region Constructors

		/// <summary>
		/// Constructs the Surface Commands Plug In
		/// </summary>
		public SurfaceCommandsPlugIn()
		{
		}

		#endregion

		#region IPlugIn Members

		/// <summary>
		/// Gets the unique ID.
		/// </summary>
		/// <value>The unique ID.</value>
		string IPlugIn.UniqueIdentifier
		{
			get { return "SurfaceCommandsPlugIn"; }
		}

		/// <summary>
		/// Gets the plug in flags.
		/// </summary>
		/// <value>The flags.</value>
		PlugInFlags IPlugIn.Flags
		{
			get { return PlugInFlags.GlobalLoaded; }
		}

		/// <summary>
		/// Performs additional operations when the plug-in is activated.
		/// </summary>
		/// <param name="application">The application used to activate the plug-in</param>
		void IPlugIn.OnActivate(IApplication application)
		{
			// With "as", this is null when the application is not an Application. OnCreateCommands
			// and OnCreateUI then throw on first use.
			mApplication = application as Application;
		}

		/// <summary>
		/// Performs additional operations when the plug-in is deactivated.
		/// </summary>
		void IPlugIn.OnDeactivate()
		{
		}

		/// <summary>
		/// Performs additional operations when the plug-in commands are created.
		/// </summary>
		void IPlugIn.OnCreateCommands()
		{
			// Relies on OnActivate having run first.
			Autodesk.Catalyst.Components.Framework.Objects.Commands cmds = mApplication.CommandManager.Commands;

            // One instance per surface command, all built on the same application.
            cmds.Add(new ThickenCommand(mApplication));
            cmds.Add(new ModelSimplificationCommand(mApplication));
            cmds.Add(new PatchCommand(mApplication));			
			cmds.Add(new ReplaceFaceCommand(mApplication));
            cmds.Add(new SurfaceOffsetCommand(mApplication));
			cmds.Add(new ExtendCommand(mApplication));
			cmds.Add(new DeleteFaceCommand(mApplication));
			cmds.Add(new StitchCommand(mApplication));
			cmds.Add(new SurfaceRevolveCommand(mApplication));
			cmds.Add(new SurfaceSweepCommand(mApplication));
			cmds.Add(new SurfaceExtrudeCommand(mApplication));
			cmds.Add(new SurfaceLoftCommand(mApplication));
			cmds.Add(new ReverseNormalCommand(mApplication));
			cmds.Add(new UnstitchCommand(mApplication));
			cmds.Add(new ValidateCommand(mApplication));
			cmds.Add(new SurfaceTrimCommand(mApplication));
			cmds.Add(new NewGroupCommand(mApplication));
			cmds.Add(new SculptCommand(mApplication));
		}

		/// <summary>
		/// Performs additional operations when the plug-in commands are destroyed.
		/// </summary>
		void IPlugIn.OnDestroyCommands()
		{

		}

		/// <summary>
		/// Performs additional operations when the plug-in UI is created.
		/// </summary>
		void IPlugIn.OnCreateUI()
		{
			// The context name matches UniqueIdentifier.
			mControlContext = mApplication.ControlManager.ControlContexts.Create("SurfaceCommandsPlugIn");
			// The value is discarded. The property is read only for the effect of its getter.
			_ = mControlContext.ControlDefinitions;
		}

		/// <summary>
		/// Performs additional operations when the plug-in UI is destroyed.
		/// </summary>
		void IPlugIn.OnDestroyUI()
		{
			// Assumes OnCreateUI has run, otherwise mControlContext is still null.
			mApplication.ControlManager.ControlContexts.Delete(mControlContext);
		}

		/// <summary>
		/// Performs additional operations when the plug-in type factories are registered.
		/// </summary>
		RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
		{
			get
			{
				// Each read returns a new, empty registry, so this plug-in registers no type
				// factories.
				RegisteredTypeFactories registry = new RegisteredTypeFactories();

				return registry;
			}
		}

		/// <summary>
		/// Performs additional operations when the properties panel UI is created.
		/// </summary>
		/// <param name="propUI">The property panel UI interface.</param>
		void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
		{
		}

		IFrameworkSettings IPlugIn.Settings
		{
			// The plug-in exposes no settings.
			get { return null; }
		}

		#endregion
	}
}
