using System;
using Autodesk.Catalyst.Components.Controls;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;
using Autodesk.Catalyst.Freeway.UI.RelationshipCommands;
using Autodesk.Catalyst.Freeway.UI.RelationshipCommands.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
using Autodesk.Catalyst.Freeway.CommandFramework.Measure;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.UI.CommandFramework.Measure;
using Autodesk.Catalyst.Freeway.UI.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
namespace Autodesk.Catalyst.Freeway.PlugIns.PlugIn
{
    /// <summary>
    /// Freeway relationship commands plug-in.
    /// </summary>
    public class RelationshipCommandsPlugIn : IPlugIn
    {
        #region Variable Declarations
        /// <summary>
        /// The desktop application context.
        /// </summary>
        private Application mApplication;
        /// <summary>
        /// Static, so every plug-in instance shares the last context created.
        /// </summary>
        private static ControlContext mControlContext;
        #endregion

        #region Constructors

        public RelationshipCommandsPlugIn()
        {
        }
        #endregion

        #region IPlugin Members

        /// <summary>
        /// Unique Identifier.
        /// </summary>
        string IPlugIn.UniqueIdentifier
        {
            // This string must stay the same as the control context name used in OnCreateUI.
            get { return "FreewayRelationshipCommandPlugIn"; }
        }

        /// <summary>
        /// Gets the plug-in flags.
        /// </summary>
        PlugInFlags IPlugIn.Flags
        {
            get { return PlugInFlags.eActivateWithProductFlags; }
        }

        /// <summary>
        /// Defines what action to take when the desktop application
        /// activates this plug-in.
        /// </summary>
        /// <param name="application">The <see cref="Application"/></param> object.
        void IPlugIn.OnActivate(IApplication application)
        {
            // If application is not an Application, the cast gives null and the next line throws.
            mApplication = application as Application;

            DocumentEvents _DocEvents = mApplication.EventManager.DocumentEvents;
            _DocEvents.OnDocumentEventOpened +=
                new DocumentOpenEventContextHandler(documentEvents_OnDocumentEventOpened);
        }
        /// <summary>
        /// Defines what action to take when the desktop application
        /// deactivates this plug-in.
        /// </summary>
        void IPlugIn.OnDeactivate()
        {
            DocumentEvents _DocEvents = mApplication.EventManager.DocumentEvents;
            // Unsubscribing with a new delegate works because delegates over the same method and
            // target compare equal.
            _DocEvents.OnDocumentEventOpened -=
                new DocumentOpenEventContextHandler(documentEvents_OnDocumentEventOpened);
        }

        /// <summary>
        /// Create/register plug-in commands.
        /// </summary>
        void IPlugIn.OnCreateCommands()
        {
            // Create and add commands to the desktop application.
            Commands _Commands = mApplication.CommandManager.Commands;
            // Registration order decides only the order in which the commands appear in the
            // collection.
            _Commands.Add(new FreewayBodyConstraintCommand(mApplication));
            _Commands.Add(new FreewaySimpleMeasureCommand(mApplication));
        }

        /// <summary>
        /// Destroy/unregister plug-in commands.
        /// </summary>
        void IPlugIn.OnDestroyCommands()
        {
        }
        /// <summary>
        /// Create user interface (internal builds only).
        /// </summary>
        void IPlugIn.OnCreateUI()
        {
            // The control context is created only in internal builds, so on other builds
            // mControlContext is still null when OnDestroyUI deletes it.
            if (Configuration.BuildType == Configuration.BuildTypeEnum.Internal)
            {
                mControlContext = mApplication.ControlManager.ControlContexts.Create("FreewayRelationshipCommandPlugIn");
            }
        }
        /// <summary>
        /// Destroy user interface.
        /// </summary>
        void IPlugIn.OnDestroyUI()
        {
            mApplication.ControlManager.ControlContexts.Delete(mControlContext);
        }
        /// <summary>
        /// Register plug-in created types.
        /// </summary>
        RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            get
            {
                RegisteredTypeFactories _Result = new RegisteredTypeFactories();
                
                return _Result;
            }
        }
        /// <summary>
        /// Create/register plug-in properties.
        /// </summary>
        /// <param name="propUI">The <see cref="IPropertyUI"/></param> object.
        void IPlugIn.OnCreatePropertiesUI(
            IPropertyUI propUI)
        {
        }
        /// <summary>
        /// Settings dialog box.
        /// </summary>
        IFrameworkSettings IPlugIn.Settings
        {
            get { return null; }
        }

        #endregion
        private void documentEvents_OnDocumentEventOpened(DocumentOpenEventContext context)
        {
            FreewayDocument _FRWYDoc = context.Document as FreewayDocument;
            if (_FRWYDoc != null)
            {
                // Acts only after the open has completed, once the document is ready to be drawn.
                if (context.Timing == EventContextTiming.eAfter)
                {
                    // Some hosts do not provide toolbox panel support, so the null check guards
                    // against that.
                    if (mApplication.MDIParent.ControlSupport.SupportForToolboxPanels != null)
                    {
                        mApplication.MDIParent.ControlSupport.SupportForToolboxPanels.Visible = true;
                    }
                    _FRWYDoc.Draw();
                }
            }
        }


    }
}
