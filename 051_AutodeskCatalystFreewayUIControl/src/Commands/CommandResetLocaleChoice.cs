namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Commands
{
    using Autodesk.Catalyst.Components.Core.Localization;
    using Autodesk.Catalyst.Components.Controls.Objects;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Freeway.Components.Application.Objects;
    using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
    using Commands = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands;
    using Autodesk.Catalyst.Freeway.UI.Controls.Common.Properties;
    using System;

    class CommandResetLocaleChoice : Command
    {
        public CommandResetLocaleChoice(Autodesk.Catalyst.Components.Framework.Objects.Application application) : base(application) { }
        ~CommandResetLocaleChoice() { }
        public override string UniqueIdentifier { get { return Commands.CommandResetLocale; } }

        /// <summary>
        /// Rebuilds the language entries of the menu item that holds the executing item
        /// </summary>
        protected override void OnExecute()
        {
            // Runs only when invoked from a menu item whose Tag holds the parent menu to rebuild;
            // otherwise it does nothing.
            var ribbonControlExecutor = this.ExecuteContext as RibbonControlMenuItem;
            if (ribbonControlExecutor == null)  
                return;

            var ribbonControlLoadingThis = ribbonControlExecutor.Tag as RibbonControlMenuItem;
            if (ribbonControlLoadingThis == null)
                return;

            Autodesk.Catalyst.Freeway.Components.Application.Objects.Application fwApplication = this.Application as Autodesk.Catalyst.Freeway.Components.Application.Objects.Application;
            if (fwApplication == null)
            {
                return;
            }

            // remove children
            ribbonControlLoadingThis.Items.Clear();

            // Update LANGUAGE
            LanguageSetting.UpdateLocale(LocalizationUtils.CurrentUICulture.Name);

            ControlDefinitions controlDefinitions = fwApplication.ApplicationContext.ControlDefinitions;

            // dynamically create a RibbonControlMenuItem for each language
            foreach (var supportedLanguage in LanguageSetting.SupportedLanguages)
            {
                // Each supported language entry is "display text|locale name"; entries without
                // exactly one '|' are skipped.
                var entries = supportedLanguage.Split(new char[] { '|' });
                if (entries.Length == 2)
                {
                    // create the ribbon control
                    RibbonControlMenuItem ribbonControlMenuItem = controlDefinitions.CreateRibbonControlMenuItem("ID_LanguageSelection_" + entries[1]);
                    ribbonControlMenuItem.Text = entries[0];
                    ribbonControlMenuItem.ToolTipContentText = string.Format(CommonRes.STR_Set_Locale_Tip, entries[1]);

                    // Set tag property to the locale name of this item
                    ribbonControlMenuItem.Tag = entries[1];

                    // the set-locale command handles this item
                    ribbonControlMenuItem.Handler = this.Application.CommandManager.Commands[Commands.CommandSetLocale];

                    // add the child to this item
                    ribbonControlLoadingThis.Items.Add(ribbonControlMenuItem);
                }
            }

            // Add separator
            ribbonControlLoadingThis.Items.Add(controlDefinitions.CreateRibbonControlSeparator());

            // Add reset ribbon control to the end of the list
            ribbonControlLoadingThis.Items.Add(ribbonControlExecutor);
        }
    }
}
