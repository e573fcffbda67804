/*
 * Wraps one Inventor Apprentice server component that all the other methods share: InitApprentice
 * creates it, the query methods open files or read version, edition, help and thumbnails through
 * it, and Close releases it. CheckDrawing screens a file in a fixed order: file type, open,
 * drawing type, modifiable, then saved major version; it closes every document it opens before
 * returning. Several methods use the component without a null check, so InitApprentice should
 * succeed before they run. Exceptions are swallowed through ProjectData and reported as false or a
 * CheckResult value.
 */
using System;
using Microsoft.VisualBasic;
using System.Runtime;
using System.IO;
using Inventor;
using stdole;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace Drawing_Resource_Transfer_Wizard
{
    public class ApprenticeUtil
    {
        private ApprenticeServerComponent InvApprentice;
        /// <summary>
        /// True while the component exists; it stops InitApprentice from creating a second one, and
        /// Close resets it.
        /// </summary>
        private bool InvApprCreated;

        public ApprenticeUtil()
        {
            InvApprCreated = false;

        }
        /// <summary>
        /// Does nothing if no component exists. After a successful close, InitApprentice can create
        /// a new component. If Close throws, the reference and flag stay set.
        /// </summary>
        public void Close()
        {
            if (InvApprentice == null)
            {
                return;
            }
            try
            {
                InvApprentice.Close();
                InvApprentice = null;
                InvApprCreated = false;
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }

        }
        /// <summary>
        /// Does nothing if the component was never created or has no help manager.
        /// </summary>
        public void DisplayHelpTopic(ref string FileName, ref string TopicName)
        {
            if (InvApprentice != null)
            {
                HelpManager HelpMgr = InvApprentice.HelpManager;
                if (HelpMgr != null)
                    HelpMgr.DisplayHelpTopic(FileName, TopicName);
            }
        }

        /// <summary>
        /// Returns true only when this call creates the component. A repeat call after success
        /// returns false even though the component is usable.
        /// </summary>
        public bool InitApprentice()
        {
            if (InvApprCreated == true)
                return false;

            try
            {
                InvApprentice = new ApprenticeServerComponent();
                if (InvApprentice == null)
                    InvApprCreated = false;
                InvApprCreated = true;
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                InvApprCreated = false;
                ProjectData.ClearProjectError();
            }

            return InvApprCreated;
        }
        public enum CheckResult
        {
            eOK = 0,
            eOpenFailed = 1,
            eNotDrawingDocument = 2,
            eNotModifiable = 3,
            eUnsupportedVersion = 4,
            eNotInventorDWG = 5
        }
        /// <summary>
        /// Each check runs only if the one before it passed. For example, "part.ipt" passes the
        /// file-type test and opens, then fails the type check and returns eNotDrawingDocument.
        /// </summary>
        public CheckResult CheckDrawing(ref string DrawingFile)
        {
            if (IsInventorFile(ref DrawingFile) == false)
            {
                return CheckResult.eNotInventorDWG;
            }

            ApprenticeServerDocument InvDWG = null;

            try
            {
                InvDWG = InvApprentice.Open(DrawingFile);
                if (InvDWG == null)
                    return CheckResult.eOpenFailed;
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                ProjectData.ClearProjectError();
                return CheckResult.eOpenFailed;
            }

            try
            {
                if (InvDWG.DocumentType != DocumentTypeEnum.kDrawingDocumentObject)
                {
                    // file is not a drawing
                    InvDWG.Close();
                    InvDWG = null;
                    return CheckResult.eNotDrawingDocument;
                }
                if (InvDWG.IsModifiable != true)
                {
                    // file cannot be edited
                    InvDWG.Close();
                    InvDWG = null;
                    return CheckResult.eNotModifiable;
                }
                // Only the major number is compared, so a drawing saved by another minor release
                // of the same major version still passes.
                int FileVersionMajor = InvDWG.SoftwareVersionSaved.Major;
                if (FileVersionMajor != GetAppreticeVersionMajor())
                {
                    // drawing cannot be edited
                    InvDWG.Close();
                    InvDWG = null;
                    return CheckResult.eUnsupportedVersion;
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // The reference is cleared after closing, so finally does not close it again.
                if (InvDWG != null)
                    InvDWG.Close();
                InvDWG = null;
                ProjectData.ClearProjectError();
                return CheckResult.eOpenFailed;
            }
            finally
            {
                // Runs on every exit from the try; closes only a document that is still held.
                if (InvDWG != null)
                    InvDWG.Close();
                InvDWG = null;
            }

            // Reached only when all checks pass and the finally block has closed the document.
            return CheckResult.eOK;


        }
        /// <summary>
        /// An empty extension returns false. A ".dwg" path passes only if the file manager reports
        /// an Inventor DWG. Any other extension, such as ".txt", returns true. The ordinal
        /// comparison is case-sensitive, so ".DWG" skips the DWG test.
        /// </summary>
        public bool IsInventorFile(ref string filePath)
        {
            string sExt;

            sExt = System.IO.Path.GetExtension(filePath);

            if (sExt.Length == 0)
                return false;
            else if (string.CompareOrdinal(sExt, ".dwg") == 0 && InvApprentice.FileManager.IsInventorDWG(filePath) == false)
                return false;

            return true;
        }
        public int GetAppreticeVersionMajor()
        {
            return InvApprentice.SoftwareVersion.Major;
        }
        public int GetAppreticeVersionMinor()
        {
            return InvApprentice.SoftwareVersion.Minor;
        }
        /// <summary>
        /// Assumes the file is a drawing; a failed open or cast is swallowed and returns false. The
        /// document is closed in finally after the thumbnail has been read into IPic.
        /// </summary>
        public bool GetThumbnail(string Filename, ref IPictureDisp IPic)

        {
            ApprenticeServerDrawingDocument InvDocA = null;
            try
            {
                InvDocA = (ApprenticeServerDrawingDocument)InvApprentice.Open(Filename);

                if (InvDocA == null)
                    return false;

                IPic = InvDocA.Thumbnail;

                return true;
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
                return false;
            }
            finally
            {
                if (InvDocA != null)
                    InvDocA.Close();
                InvDocA = null;
            }
        }
        /// <summary>
        /// True only when the server reports the LT product edition.
        /// </summary>
        public bool IsInventorLT()
        {
            ProductEditionEnum InvLVers = InvApprentice.SoftwareVersion.ProductEdition;
            if (InvLVers == ProductEditionEnum.kLTEdition)
                return true;

            return false;
        }
    }

}
