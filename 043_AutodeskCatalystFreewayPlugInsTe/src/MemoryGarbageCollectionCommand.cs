/*
 * Forces a full garbage collection and confirms it in a message box; the work happens directly in
 * OnExecute, with no interactor, and the command is always enabled.
 */
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using System;

namespace Autodesk.Catalyst.Freeway.PlugIns.TestCommands
{
    internal class MemoryGarbageCollectionCommand : FreewayCommand
    {
        public MemoryGarbageCollectionCommand(Application application) : base(application) { }

        public override string UniqueIdentifier {
            get {
                return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.MemoryGarbageCollectionCommand;
            }
        }

        protected override void OnExecute() {
            // The sequence is collect, wait for finalizers, then collect again. Objects whose
            // finalizers ran after the first pass can only be reclaimed by the second collection.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            System.Windows.Forms.MessageBox.Show("memory garbage collection forced!");
        }

        public override bool Enabled {
            get {
                return true;
            }
        }

        protected override void SetCommandType() {
            this.mCommandType = CommandType.COMMAND_TYPE_DIRECT;
        }
    }
}
