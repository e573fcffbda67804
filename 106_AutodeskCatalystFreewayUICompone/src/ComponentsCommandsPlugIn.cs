/*
 * Registers the component commands with the application and adds one keyboard shortcut. OnActivate
 * stores the application and subscribes a key-down handler, and OnDeactivate removes that handler.
 * OnCreateCommands adds seventeen commands, each built on the stored application. When H is
 * pressed with an active Freeway document and a non-empty selection, the handler runs the
 * visibility-toggle command by name. OnActivate must run first, because every other member that
 * touches the framework reads the stored application.
 */
using System;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.Freeway.FreewayResources.Color;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    public class ComponentsCommandsPlugIn : IPlugIn
    {
        /// <summary>
        /// Set in OnActivate and read by OnDeactivate, OnCreateCommands and the key handler, so
        /// none of them can work before activation.
        /// </summary>
        Application mApplication;

        public ComponentsCommandsPlugIn()
        {
        }
        #region IPlugin Members

        string IPlugIn.UniqueIdentifier
        {
            get
            {
                return "ComponentsCommandsPlugIn";
            }
        }
        PlugInFlags IPlugIn.Flags
        {
            get
            {
                return PlugInFlags.Preloads;
            }
        }

        void IPlugIn.OnActivate ( Autodesk . Catalyst . Components . Interfaces . Framework . IApplication application )
        {
            // The cast gives null when the passed object is not the framework Application type,
            // and the next line dereferences the result, so callers must pass that concrete type.
            mApplication = application as Application ;
            // 키보드 이벤트를 등록합니다.
            Autodesk . Catalyst . Components . Framework . Events . KeyboardEvents keyboardEvents = mApplication.EventManager.KeyboardEvents;
            keyboardEvents.OnKeyboardEventKeyDown += new Autodesk . Catalyst . Components . Framework . Events . KeyboardEventContextHandler ( keyboardEvents_OnKeyboardEventKeyDown ) ;
        }

        void IPlugIn.OnDeactivate()
        {
            // 키보드 이벤트를 이벤트를 제거합니다.
			Autodesk.Catalyst.Components.Framework.Events.KeyboardEvents keyboardEvents = mApplication.EventManager.KeyboardEvents;
			// A fresh delegate still removes the earlier subscription, because C# compares
			// delegates by target object and method. Without this removal the handler would keep
			// firing after deactivation.
			keyboardEvents.OnKeyboardEventKeyDown -= new Autodesk.Catalyst.Components.Framework.Events.KeyboardEventContextHandler ( keyboardEvents_OnKeyboardEventKeyDown ) ;
		}

        void IPlugIn.OnCreateCommands()
        {
            // Each command gets the same application instance; the key handler below finds the
            // visibility toggle among them by its registered name.
            Autodesk.Catalyst.Components.Framework.Objects.Commands commands = mApplication.CommandManager.Commands;
            commands.Add(new NewComponentCommand(mApplication));
            commands.Add(new IsolateComponentCommand(mApplication));
            commands.Add(new UnIsolateComponentCommand(mApplication));
            commands.Add(new ToggleVisibilityCommand(mApplication));
            commands.Add(new ActivateObjectCommand(mApplication));
            commands.Add(new RenameObjectCommand(mApplication));
            commands.Add(new ConstraintCommand(mApplication));
            commands.Add(new AssyAddConstraintCommand(mApplication));
            commands.Add(new AssyEditConstraintCommand(mApplication));
            commands.Add(new AssySuppressConstraintCommand(mApplication));
            commands.Add(new GroundComponentCommand(mApplication));
            commands.Add(new FreewayAssembleComponentCommand(mApplication));
            commands.Add(new ComponentSaveAsCommand(mApplication));   
            commands.Add(new InsertComponentMoveCommand(mApplication));
    	    commands.Add(new VisibleAllComponentCommand(mApplication));
            commands.Add(new DragComponentsCommand(mApplication));
            commands.Add(new InterferenceDetectionCommand(mApplication));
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

        Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            get
            {
                // No type factories are supplied, and the Settings getter below likewise returns
                // null.
                return null;
            }
        }

        void IPlugIn.OnCreatePropertiesUI(Autodesk.Catalyst.Components.Interfaces.Framework.IPropertyUI propUI)
        {
		}

        Autodesk.Catalyst.Components.Interfaces.Framework.IFrameworkSettings IPlugIn.Settings
        {
            get
            {
                return null;
            }
        }

        #endregion

        #region KeyboardEvent
        private void keyboardEvents_OnKeyboardEventKeyDown ( Autodesk . Catalyst . Components . Framework . Events . KeyboardEventContext context )
        {
            // H 단축키 추가 FTK-1974
            // 선택되어 있는 부품이 보이는 상태면 부품을 숨기고 숨김상태면 부품을 보입니다.
            // SketchSpace에서 H단축키를 사용 하지 않기 때문에 예외처리하지 않습니다.
            if (context.KeyEventArgs.KeyCode == Keys.H)
			{
				FreewayDocument document = mApplication.ActiveDocument as FreewayDocument;
				// The cast gives null for any document that is not a FreewayDocument; that case
				// and an empty selection both return early, so the command never runs with nothing
				// selected.
				if (document == null || document.SelectionSet.Count == 0)
				{
					return;
				}
				// Looks up the command registered under the toggle-visibility name and runs it
				// with no arguments.
				Autodesk.Catalyst.Components.Framework.Objects.Command cmd = mApplication.CommandManager.Commands[Names.Commands.ToggleVisibilityCommand];
				cmd.Execute();

			}
        }
        #endregion
    }
}
