/*
 * Declares the rename command. It is enabled whenever a document is active, reports that it does
 * not use the selection, and hands each run to a new RenameObjectCommandInteractor, which reads
 * its target from the execute context.
 */
using Autodesk.Catalyst . Components . Framework . Objects;
using Autodesk.Catalyst . Freeway . CommandFramework;
using Autodesk.Catalyst . Freeway . Components . ChangeRequestNameSpace . Requests;
using Autodesk.Catalyst . Freeway . Components . FreewayFramework;
using Autodesk.Catalyst . Freeway . Components . Requests;
using Autodesk.Catalyst . Freeway . PlugIns . Events;
using Autodesk.Catalyst . Freeway . PlugIns . Objects;
using Autodesk . Catalyst . Freeway . Components . FreewayInterfaces;
using Autodesk . Catalyst . Components . Controls . TreeView ;
using Autodesk . Catalyst . Components . Model . Objects ;
using Autodesk . Catalyst . Freeway . Components . FreewayInterfaces.Browser;
using FIAssemblyRequests = Autodesk . Catalyst . Freeway . Components . FIAssemblyRequests . ComponentRequests . Requests;
using Autodesk . Catalyst . Freeway . Components . FIBodyModificationRequests . Requests;
using Autodesk . Catalyst . Components . Display . Geometry ;
using Autodesk . Catalyst . Freeway . UI . CommandFramework . UserTagCmdStates ;
using Autodesk . Catalyst . Freeway . PlugIns . Entities . Text . Requests;

namespace Autodesk . Catalyst . Freeway . UI . ComponentsCommands
{
	/// <summary>
	/// Command for Rename a component
	/// </summary>
	/// <remarks>since 2013-10-20</remarks> 
	public class RenameObjectCommand : FreewayCommand
    {
		public RenameObjectCommand(Application application)
			: base(application)
		{
		}

		~RenameObjectCommand()
		{
		}

        public override string UniqueIdentifier
		{
			get
			{
				return (Names.Commands.RenameObjectCommand);
			}
		}

        public override bool Enabled
		{
			get
			{
				// Only an active document is required; no object check happens here, because the
				// target comes through the execute context that the interactor reads.
				return (null != Application.ActiveDocument);
			}
		}

		/// <summary>
		/// The object to rename comes from the execute context, not from the current selection.
		/// </summary>
		public override bool IsSelectionUsed()
        {
            return false;
        }

        protected override void SetCommandType()
		{
			mCommandType = CommandType.RenameObjectCommand;
		}

		protected override FreewayCmdInteractor CreateCommandInteractor()
		{
            // The cast gives null when the active document is not a FreewayDocument. The
            // interactor's ExecuteRequest reads the active document again on its own.
            return new RenameObjectCommandInteractor(Application, Application.ActiveDocument as FreewayDocument, this);
		}
	}
}
