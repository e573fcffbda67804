namespace Autodesk.Catalyst.Freeway.UI.ApplicationCommands
{
    using System.Collections.Generic;

    using Autodesk.Catalyst.Components.Framework.Objects;

    using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

    /// <summary>
    /// Closes the active document and all other open documents, each as the close command does.
    /// </summary>
    public class FileCloseAllCommand : Command
    {
        public FileCloseAllCommand(Application application)
            : base(application)
        {
        }

        ~FileCloseAllCommand()
        {
        }

        public override string UniqueIdentifier
        {
            get
            {
                return "FreewayFileCloseAllCommand";
            }
        }

        protected override void OnExecute()
        {
            Command close = Application.CommandManager.Commands[Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandFileClose];
            foreach (Document document in new List<Document>(Application.Documents))
            {
                document.Activate();
                close.Execute();
            }
        }

        public override bool Enabled
        {
            get
            {
                return Application.Documents.Count > 0;
            }
        }
    }
}
