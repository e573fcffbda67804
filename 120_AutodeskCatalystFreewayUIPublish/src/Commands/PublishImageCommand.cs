/*
 * Implements the image publish command. On execute it shows a save dialog with an image option
 * panel, adjusts the extension of the chosen file name, and publishes through an ImagePublisher,
 * reporting failures through the outcome manager. Two NUL-separated filter lists and two static
 * extension-to-index maps describe the formats offered with and without a transparent background,
 * and the transparency option picks which pair is used. The extension from the last accepted
 * dialog is kept, so the next dialog opens with that extension and filter selected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Autodesk.Catalyst.Components.Framework.Enumerations;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Outcomes;
using Autodesk.Catalyst.UI.Controls.Dialog;

using UIPublishCommands = Autodesk.Catalyst.Freeway.UI.PublishCommands;
using UIPublishCommandsObjects = Autodesk.Catalyst.Freeway.UI.PublishCommands.Objects;
using UIPublishCommandsPlugIn = Autodesk.Catalyst.Freeway.UI.PublishCommands.PlugIn;
using UIPublishCommandsProperties = Autodesk.Catalyst.Freeway.UI.PublishCommands.Properties;
using UIPublishCommandsResource = Autodesk.Catalyst.Freeway.UI.PublishCommands.Resource;

namespace Autodesk.Catalyst.Freeway.UI.PublishCommands.Commands
{
    public class PublishImageCommand : PublishCommand
    {
        #region Constructors
        /// <summary>
        /// Creates the publisher, settings cache and options once per command instance. The same
        /// options and settings objects are handed to every dialog this command shows.
        /// </summary>
        public PublishImageCommand(Autodesk.Catalyst.Components.Framework.Objects.Application application)
            : base(application)
        {
            mImagePublisher = new UIPublishCommandsObjects.ImagePublisher(this.Application);
            mSettings = new UIPublishCommandsObjects.CachedSettings();
            mOptions = new UIPublishCommandsObjects.ImagePublishOptions();

            InitializeFilters();
        }
        #endregion

        #region Overridden Properties
        #pragma warning disable 108

        #region ACObjects::ICommandProvider/Public Properties

        public override string UniqueIdentifier
        {
            get { return UIPublishCommandsPlugIn.Globals.PublishImageCommand; }
        }
 
        #endregion
        #pragma warning restore 108
        
        #region UIPublishCommandsResource::PublishCommand/Public Properties
        /// <summary>
        /// Feeds the base DoPublish with the image publisher created in the constructor.
        /// </summary>
        public override UIPublishCommandsObjects.Publisher Publisher
        {
            get { return mImagePublisher; }
        }
        #endregion
        #endregion

        #region Overridden Methods

        protected override void OnExecute()
        {
            // Outcomes are cleared first so that the error check after publishing sees only this
            // run's outcomes.
            OutcomeManager outcomeMgr = OutcomeManager.Instance;
            outcomeMgr.ClearOutcomes();

            OutcomeDialog outDlg = new OutcomeDialog();

            // Save Image dialog.
            var pnlSaveImage = new UIPublishCommandsResource.ImageOptionPanel(this.Application.ActiveDocument.MDIChild.Size, mOptions, mSettings);

            // The panel is sized from the active document's MDI child. The filter list and
            // starting index come from the current transparency option and the last used
            // extension.
            var saveImageDialog = new UIPublishCommandsResource.PublishDialog(UIPublishCommandsProperties.Resources.PublishDialogTitle,
                GetDefaultFilename(), GetDefaultFileExetension(), GetFilter(), GetFilterIndex());
            saveImageDialog.OptionPanel = pnlSaveImage;

            DialogResult result = saveImageDialog.ShowDialog();

            // Cancelling ends the command without publishing and without changing the remembered
            // extension.
            if (result != DialogResult.OK)
            {
                return;
            }

            mOptions.FileName = saveImageDialog.FileName;

            // Reverse lookup: the first key in the active map, in enumeration order, whose index
            // equals the chosen filter gives the extension to append. For TIF/TIFF or JPG/JPEG,
            // which share an index, either key may be picked. If no key matches, the extension
            // stays empty.
            int filter_index = saveImageDialog.FilterIndex;
            string extension = string.Empty;
            IDictionary<string, int> extensionTest = (mOptions.TransparentBackgroud) ? mTransparentExtensionToFilterIndex : mNontransparentExtensionToFilterIndex;

            foreach (KeyValuePair<string, int> pair in extensionTest)
            {
                if (filter_index == pair.Value)
                {
                    extension = pair.Key;
                    break;
                }
            }

            int typedFilterIndex;
            // The typed name keeps its extension only when that extension, lowercased, maps to the
            // selected filter index. Otherwise the filter's extension is appended. For example,
            // with the non-transparent list and filter 3 chosen, a name whose extension maps to 1,
            // or to nothing, gets index 3's extension added after it.
            if (!(extensionTest.TryGetValue(Path.GetExtension(mOptions.FileName).ToLower(), out typedFilterIndex) && typedFilterIndex == filter_index))
                mOptions.FileName += extension;

            // This is recorded before publishing, so the next dialog defaults to this extension
            // even if the publish fails.
            mIsTransparentLastTime = mOptions.TransparentBackgroud;
            mExtensionLastTime = Path.GetExtension(mOptions.FileName);

            // Exceptions from publishing are recorded as outcomes instead of propagating. The
            // error check below then handles them together with any error outcomes added during
            // the run.
            try
            {
                DoPublish(mOptions);

            }
            catch (Exception ex)
            {
                outcomeMgr.AddExceptioin(ex);
            }

            if (outcomeMgr.HasErrorOutcomes())
            {
                // Pushes a summary failure outcome naming the publisher type and shows it in the
                // outcome dialog.
                FailedToPublishOutcome failedToPublishOutcome = new FailedToPublishOutcome(UIPublishCommandsProperties.Resources.PublisherType);

                outcomeMgr.PushOutcome(failedToPublishOutcome);
                outDlg.ShowDialog(failedToPublishOutcome);
            }
        }

        /// <summary>
        /// The command is available only while a document is active.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return (null != this.Application.ActiveDocument);
            }
        }
        #endregion

        #region Private Methods/Eveters
        /// <summary>
        /// Asks the online help service to show the image publishing topic.
        /// </summary>
        private void mCommonPublishDialog_OnShowHelp(object sender, EventArgs e)
        {
            Application.ServiceManager.OnlineHelpService.ShowHelp(@"LINK_ID_PUBLISHIMAGE.htm");
        }

        /// <summary>
        /// Both filter strings are rebuilt on every construction, but the static maps are filled
        /// only once. They are shared by all instances, and Dictionary.Add would throw on the
        /// duplicate keys a second fill would add.
        /// </summary>
        private void InitializeFilters()
        {
            // Filter string for transparent image.
            mTransparentFilterString = UIPublishCommandsPlugIn.Statics.PNGFileFilterDescription + "\0" +
                UIPublishCommandsPlugIn.Statics.PNGFileFilterExtension + "\0" +
                UIPublishCommandsPlugIn.Statics.TIFFFileFilterDescription + "\0" +
                UIPublishCommandsPlugIn.Statics.TIFFFileFilterExtension + "\0" +
                UIPublishCommandsPlugIn.Statics.EMFFileFilterDescription + "\0" +
                UIPublishCommandsPlugIn.Statics.EMFFileFilterExtension + "\0" +
                UIPublishCommandsPlugIn.Statics.EXIFFileFilterDescription + "\0" +
                UIPublishCommandsPlugIn.Statics.EXIFFileFilterExtension + "\0" +
                UIPublishCommandsPlugIn.Statics.WMFFileFilterDescription + "\0" +
                UIPublishCommandsPlugIn.Statics.WMFFileFilterExtension + "\0" +
                UIPublishCommandsPlugIn.Statics.BMPFileFilterDescription + "\0" +
                UIPublishCommandsPlugIn.Statics.BMPFileFilterExtension;

            // Filter string for nontransparent image.
            mNontransparentFilterString = UIPublishCommandsPlugIn.Statics.PNGFileFilterDescription + "\0" +
                UIPublishCommandsPlugIn.Statics.PNGFileFilterExtension + "\0" +
                UIPublishCommandsPlugIn.Statics.JPGFileFilterDescription + "\0" +
                UIPublishCommandsPlugIn.Statics.JPGFileFilterExtension + "\0" +
                UIPublishCommandsPlugIn.Statics.GIFFileFilterDescription + "\0" +
                UIPublishCommandsPlugIn.Statics.GIFFileFilterExtension + "\0" +
                UIPublishCommandsPlugIn.Statics.BMPFileFilterDescription + "\0" +
                UIPublishCommandsPlugIn.Statics.BMPFileFilterExtension + "\0" +
                UIPublishCommandsPlugIn.Statics.TIFFFileFilterDescription + "\0" +
                UIPublishCommandsPlugIn.Statics.TIFFFileFilterExtension + "\0" +
                UIPublishCommandsPlugIn.Statics.EMFFileFilterDescription + "\0" +
                UIPublishCommandsPlugIn.Statics.EMFFileFilterExtension + "\0" +
                UIPublishCommandsPlugIn.Statics.EXIFFileFilterDescription + "\0" +
                UIPublishCommandsPlugIn.Statics.EXIFFileFilterExtension + "\0" +
                UIPublishCommandsPlugIn.Statics.WMFFileFilterDescription + "\0" +
                UIPublishCommandsPlugIn.Statics.WMFFileFilterExtension;

            // Extension To Filter Index Mapping.
            if (mTransparentExtensionToFilterIndex == null)
            {
                // Values are the 1-based positions of the description/pattern pairs in
                // mTransparentFilterString: PNG 1, TIFF 2, EMF 3, EXIF 4, WMF 5, BMP 6. Changing
                // the order in one without the other breaks the extension handling in OnExecute.
                mTransparentExtensionToFilterIndex = new Dictionary<string, int>();
                mTransparentExtensionToFilterIndex.Add(UIPublishCommandsPlugIn.Statics.PNG, 1);
                mTransparentExtensionToFilterIndex.Add(UIPublishCommandsPlugIn.Statics.TIF, 2);
                mTransparentExtensionToFilterIndex.Add(UIPublishCommandsPlugIn.Statics.TIFF, 2);
                mTransparentExtensionToFilterIndex.Add(UIPublishCommandsPlugIn.Statics.EMF, 3);
                mTransparentExtensionToFilterIndex.Add(UIPublishCommandsPlugIn.Statics.EXIF, 4);
                mTransparentExtensionToFilterIndex.Add(UIPublishCommandsPlugIn.Statics.WMF, 5);
                mTransparentExtensionToFilterIndex.Add(UIPublishCommandsPlugIn.Statics.BMP, 6);
            }

            if (mNontransparentExtensionToFilterIndex == null)
            {
                // The same rule applies to mNontransparentFilterString: PNG 1, JPG 2, GIF 3, BMP
                // 4, TIFF 5, EMF 6, EXIF 7, WMF 8. Where one filter covers two spellings, both
                // keys map to that index.
                mNontransparentExtensionToFilterIndex = new Dictionary<string, int>();
                mNontransparentExtensionToFilterIndex.Add(UIPublishCommandsPlugIn.Statics.PNG, 1);
                mNontransparentExtensionToFilterIndex.Add(UIPublishCommandsPlugIn.Statics.JPG, 2);
                mNontransparentExtensionToFilterIndex.Add(UIPublishCommandsPlugIn.Statics.JPEG, 2);
                mNontransparentExtensionToFilterIndex.Add(UIPublishCommandsPlugIn.Statics.GIF, 3);
                mNontransparentExtensionToFilterIndex.Add(UIPublishCommandsPlugIn.Statics.BMP, 4);
                mNontransparentExtensionToFilterIndex.Add(UIPublishCommandsPlugIn.Statics.TIF, 5);
                mNontransparentExtensionToFilterIndex.Add(UIPublishCommandsPlugIn.Statics.TIFF, 5);
                mNontransparentExtensionToFilterIndex.Add(UIPublishCommandsPlugIn.Statics.EMF, 6);
                mNontransparentExtensionToFilterIndex.Add(UIPublishCommandsPlugIn.Statics.EXIF, 7);
                mNontransparentExtensionToFilterIndex.Add(UIPublishCommandsPlugIn.Statics.WMF, 8);
            }
        }

        /// <summary>
        /// Starts from an empty name, so the dialog opens with no default file name.
        /// </summary>
        private string GetDefaultFilename()
        {
            string filename = String.Empty;
            filename = StringUtil.RemoveSpecialCharacters(filename);

            return filename;
        }

        /// <summary>
        /// Returns the extension remembered from the last accepted dialog, or the PNG key before
        /// any dialog has been accepted.
        /// </summary>
        private string GetDefaultFileExetension()
        {
            string defaultFileExtention = UIPublishCommandsPlugIn.Statics.PNG;    // Make png the default.

            if (mExtensionLastTime != string.Empty)
            {
                return mExtensionLastTime;
            }

            return defaultFileExtention;
        }

        /// <summary>
        /// Picks the filter list for the current transparency option. It must agree with the map
        /// that GetFilterIndex and OnExecute choose.
        /// </summary>
        private string GetFilter()
        {
            if (!mOptions.TransparentBackgroud)
            {
                return mNontransparentFilterString;
            }
            return mTransparentFilterString;
        }

        /// <summary>
        /// Defaults to 1, the PNG entry in both lists. On the transparent path the remembered
        /// extension is looked up exactly as stored, and a miss leaves filterIndex at 0 because
        /// TryGetValue writes the default.
        /// </summary>
        private int GetFilterIndex()
        {
            int filterIndex = 1;

            if (mExtensionLastTime != string.Empty)
            {
                if (mOptions.TransparentBackgroud)
                {
                    mTransparentExtensionToFilterIndex.TryGetValue(mExtensionLastTime, out filterIndex);
                }
                else
                {
                    // The indexer throws KeyNotFoundException for an extension outside the map.
                    filterIndex = mNontransparentExtensionToFilterIndex[mExtensionLastTime.ToLower()];
                }
            }

            return filterIndex;
        }
        #endregion

        #region Private Fields
        private string mImageFilter = string.Empty;
        private string mTransparentFilterString = string.Empty;
        private string mNontransparentFilterString = string.Empty;

        private UIPublishCommandsObjects.ImagePublisher mImagePublisher;
        private UIPublishCommandsObjects.CachedSettings mSettings;
        private UIPublishCommandsObjects.ImagePublishOptions mOptions;
        /// <summary>
        /// Stays empty until the first accepted dialog. GetDefaultFileExetension and GetFilterIndex
        /// treat empty as meaning there was no earlier choice.
        /// </summary>
        private string mExtensionLastTime = string.Empty;
        private bool mIsTransparentLastTime = false;
        /// <summary>
        /// Static, so the map is built once and shared by every PublishImageCommand. Lookups use
        /// the lowercased extension of the chosen file name.
        /// </summary>
        private static Dictionary<string, int> mTransparentExtensionToFilterIndex;
        private static Dictionary<string, int> mNontransparentExtensionToFilterIndex;
        #endregion
    }
}
