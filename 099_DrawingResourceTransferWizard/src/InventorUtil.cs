/*
 * Runs a hidden Inventor session used to open drawings and copy border, title block and sketched
 * symbol definitions from a source drawing into a target drawing, together with the custom drawing
 * properties those definitions reference. InitInventor must succeed first. It starts a new
 * Inventor process through the Utilities interop object, stores it in InvApp and polls Ready until
 * the instance responds; OpenDrawing and GetThumbnail then work through that instance. Each
 * Copy...To method copies one definition, then scans its sketch text boxes and collects the
 * referenced properties into a Hashtable owned by the caller and keyed by property name.
 * AddCustomDrwPropertiesToDrawing then writes the entries the target's custom property set lacks.
 * Most methods catch every exception and report failure through a null or false result instead of
 * throwing.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Inventor;
using stdole;

namespace Drawing_Resource_Transfer_Wizard
{
    public partial class InventorUtil
    {
        /// <summary>
        /// GUID of the property set this class treats as the custom drawing properties. It is used
        /// to look that set up on a drawing and also to spot text boxes whose formatted text
        /// references one of its properties.
        /// </summary>
        private const string CustomPropSetGUID = "{D5CDD505-2E9C-101B-9397-08002B2CF9AE}";
        /// <summary>
        /// Visibility applied when the instance starts and applied again after every OpenDrawing
        /// call.
        /// </summary>
        private const bool cInventorVisible = false;

        /// <summary>
        /// Inventor instance created by InitInventor. It is null until then, and IsAppActive only
        /// tests whether it is set.
        /// </summary>
        private Inventor.Application InvApp;
        /// <summary>
        /// Utilities interop object. IsInventorRunning creates it on first use in its fallback, and
        /// InitInventor always creates a new one.
        /// </summary>
        private RxInventorUtilitiesInterop.Utilities InvUtility;
        /// <summary>
        /// Seconds to sleep once after start-up before Ready is first checked.
        /// </summary>
        private int InitialWaitTime;
        /// <summary>
        /// Upper limit on the one-second Ready polls before the new instance is closed and start-up
        /// fails.
        /// </summary>
        private int MaxWaitTime;

        //--------------------------------------------------------------------
        public InventorUtil(int iInitialWaitTime, int iMaxWaitTime)
        {
            // InitInventor treats both values as seconds.
            InitialWaitTime = iInitialWaitTime;
            MaxWaitTime = iMaxWaitTime;
        }

        //--------------------------------------------------------------------
        public bool IsInventorRunning()
        {
            try
            {
                // GetActiveObject throws when no instance is registered under this ProgID, so
                // reaching the next line means a session was found.
                object obj = Marshal.GetActiveObject("Inventor.Application");
                obj = null;
                return true;
            }
            catch (Exception exc)
            {
                // If the lookup fails, the answer comes from the Utilities object's
                // IsInventorRunning instead, and that object is created first if needed.
                if (InvUtility == null) InvUtility = new RxInventorUtilitiesInterop.Utilities();
                return InvUtility.IsInventorRunning;
            }
        }

        //--------------------------------------------------------------------
        public bool IsAppActive()
        {
            // True once InitInventor has stored an instance. Ready is not checked here.
            if (this.InvApp == null) return false; else return true;
        }

        //--------------------------------------------------------------------
        public bool InitInventor(bool bInventorLT)
        {
            bool blnReturn = false;

            //Do not allow to start ...
            //1. inventor is already running
            //2. an inventor instance is already initialized
            //If you want to do this, rething your approach...
            if (IsInventorRunning()) return false;
            // Start-up is refused when a session is already running or this object already holds
            // one, so InvApp only ever refers to a process created here.
            if (this.InvApp != null) return false;

            try
            {
                //Always start a NEW Inventor process.
                //We cannot use the existing inventor and set the visible state to false to work invisible.
                //This is not allowed by the Inventor API and the state Invisible cannot be reseted.
                //For this reason we always need a new instance of Inventor creted by RxUtilities
                InvUtility = new RxInventorUtilitiesInterop.Utilities();

                //Inventor Task: if bInventorLT=True then start the Inventor-LT or if Inventor-LT is Master then start Inventor
                //Default:= This code starts always Inventor-LT or Inventor. In this case it is LT because of master-setting by RxInvUtilities
                if (bInventorLT == true)
                {
                    //Start INVENTOR-LT directly without master settting
                    const string strInventorLT = "LT=94315212";
                    // The fixed argument string is passed to CreateApplication unchanged. The
                    // as-cast yields null if the result is not an Inventor.Application.
                    this.InvApp = InvUtility.CreateApplication(strInventorLT) as Inventor.Application;
                }
                else
                {
                    //Master in Registry must be switched to LT if Inventor-LT should be started
                    const string strInventor = "";
                    // With an empty argument string, which edition starts depends on the master
                    // setting described in the comment above.
                    this.InvApp = InvUtility.CreateApplication(strInventor) as Inventor.Application;
                }

                // If creation failed or returned the wrong type, the method ends here with false
                // and InvApp stays null.
                if (this.InvApp == null)
                {
                    blnReturn = false;
                    goto Finish;
                }

                //Control Inventor-Status...
                //Next setting do not work at this time.
                //Inventor instance is not ready.
                //In the next lines I try to finish this iteration step after downtime.
                //Finally setting "SilentOperation" and "Visible" will be applied deferred.
                this.InvApp.SilentOperation = true;
                this.InvApp.Visible = cInventorVisible;//Deferred Setting

                // Success is assumed from here on. Only the Ready timeout below or an exception
                // sets it back to false.
                blnReturn = true;

                //First downtime
                Thread.Sleep(this.InitialWaitTime * 1000);
                // DoEvents processes the calling thread's window messages between the sleeps.
                System.Windows.Forms.Application.DoEvents();

                // Ready is polled once per second. With MaxWaitTime 90 the loop can sleep 90
                // times; on the 91st pass iCount is 91, which exceeds 90, so the instance is
                // closed and false is returned.
                if (this.InvApp.Ready == false)
                {
                    int iCount = 0;
                    do
                    {
                        iCount++;
                        if (iCount > this.MaxWaitTime)
                        {
                            this.CloseInventor();
                            blnReturn = false;
                            goto Finish;
                        }
                        Thread.Sleep(1000);
                        System.Windows.Forms.Application.DoEvents();
                    } while (this.InvApp.Ready == false);
                }
            }
            catch (Exception exc)
            {
                blnReturn = false;
            }
            // Shared exit for the goto jumps above.
            Finish:
            return blnReturn;
        }

        //---------------------------------------------------------------------
        public bool CloseInventor()
        {
            bool blnReturn = false;

            try
            {
                // Shutdown is done by KillInventor, and any exception it raises is reported as
                // false.
                KillInventor();
                blnReturn = true;
            }
            catch (Exception exc)
            {
                blnReturn = false;
            }
            return blnReturn;
        }

        //---------------------------------------------------------------------
        public _DrawingDocument OpenDrawing(string FileName)
        {
            //Liefert eingabe-Drawing = CSrc

            _DrawingDocument OutDrw = null;

            // The file is opened without being shown (second argument false). Only a drawing is
            // returned; a missing file, another document type or any COM error yields null.
            try
            {
                //Öffne das gewünschte Input-Drawing = Quell-Drawing
                OutDrw = InvApp.Documents.Open(FileName, false) as _DrawingDocument;

                // Visibility is applied again after the open.
                InvApp.Visible = cInventorVisible;

                //Überprüfe ob auch ein Drawing-Dokument geöffnet wurde
                if (OutDrw != null)
                {
                    // The document type is checked as well, and anything that is not a drawing is
                    // turned into null.
                    if (((DrawingDocument)OutDrw).DocumentType != DocumentTypeEnum.kDrawingDocumentObject) OutDrw = null;
                }
            }
            catch (Exception exc)
            {
                OutDrw = null;
            }
            return OutDrw;
        }

        //---------------------------------------------------------------------
        public bool CloseDrawing(ref _DrawingDocument InvDrw)
        {
            bool blnReturn = false;
            // Close(true) closes without saving, so unsaved changes are lost. The caller's
            // reference is cleared only when the close succeeds.
            try
            {
                ((DrawingDocument)InvDrw).Close(true);
                InvDrw = null;
                blnReturn = true;
            }
            catch (Exception exc)
            {
                blnReturn = false;
            }

            return blnReturn;
        }

        //---------------------------------------------------------------------
        public bool SaveAndCloseDrawing(ref _DrawingDocument InvDrw)
        {
            bool blnReturn = false;

            // Save and close are attempted separately. If the save fails, the caller's reference
            // is cleared and false is returned without trying to close.
            try
            {
                ((DrawingDocument)InvDrw).Save();
            }
            catch (Exception exc)
            {
                InvDrw = null;
                blnReturn = false;
                return blnReturn;
            }

            try
            {
                ((DrawingDocument)InvDrw).Close(true);
                InvDrw = null;
                blnReturn = true;
            }
            catch (Exception exc)
            {
                blnReturn = true;
                return blnReturn;
            }
            return blnReturn;
        }

        //---------------------------------------------------------------
        public BorderDefinition CopyBorderTo(BorderDefinition SourceDef, ref _DrawingDocument TargetDrawing, bool ReplaceExisting, PropertySet CustomPropSet, ref System.Collections.Hashtable CustomDrwPropsTable)
        {
            BorderDefinition OutBorderDef = null;
            try
            {
                // CopyTo copies the definition into the target drawing, and ReplaceExisting is
                // passed straight through. The properties are then collected from the source
                // definition's sketch, because the property IDs found there belong to the source
                // drawing's set passed in as CustomPropSet.
                OutBorderDef = SourceDef.CopyTo(TargetDrawing, ReplaceExisting);

                //rausfinden und hinzufügen von benutzerdefinierten Eigenschaften in das Ziel-Drawing!!!
                this.TextBoxesPropsToHashTable(SourceDef.Sketch.TextBoxes, CustomPropSet, ref CustomDrwPropsTable);

            }
            catch (Exception exc)
            {
                OutBorderDef = null;
            }
            return OutBorderDef;
        }

        //---------------------------------------------------------------
        public TitleBlockDefinition CopyTitleBlockTo(TitleBlockDefinition SourceDef, ref _DrawingDocument TargetDrawing, bool ReplaceExisting, PropertySet CustomPropSet, ref System.Collections.Hashtable CustomDrwPropsTable)
        {
            TitleBlockDefinition OutTitleBlock = null;
            try
            {
                // Same two steps as CopyBorderTo: copy the title block, then collect the
                // properties its source sketch references.
                OutTitleBlock = SourceDef.CopyTo(TargetDrawing, ReplaceExisting);

                //rausfinden und hinzufügen von benutzerdefinierten Eigenschaften in das Ziel-Drawing!!!
                this.TextBoxesPropsToHashTable(SourceDef.Sketch.TextBoxes, CustomPropSet, ref CustomDrwPropsTable);
            }
            catch (Exception exc)
            {
                OutTitleBlock = null;
            }
            return OutTitleBlock;

        }

        //---------------------------------------------------------------
        public SketchedSymbolDefinition CopySketchedSymbolTo(SketchedSymbolDefinition SourceDef, ref _DrawingDocument TargetDrawing, bool ReplaceExisting, PropertySet CustomPropSet, ref System.Collections.Hashtable CustomDrwPropsTable)
        {
            SketchedSymbolDefinition OutSketchedSymbolDef = null;
            try
            {
                // Same two steps as CopyBorderTo, applied to a sketched symbol definition.
                OutSketchedSymbolDef = SourceDef.CopyTo(TargetDrawing, ReplaceExisting);

                //rausfinden und hinzufügen von benutzerdefinierten Eigenschaften in das Ziel-Drawing!!!
                this.TextBoxesPropsToHashTable(SourceDef.Sketch.TextBoxes, CustomPropSet, ref CustomDrwPropsTable);

            }
            catch (Exception exc)
            {
                OutSketchedSymbolDef = null;
            }
            return OutSketchedSymbolDef;

        }

        //---------------------------------------------------------------
        public PropertySet GetCustomPropertySet(_DrawingDocument SrcDrw)
        {
            // Looks up the set by its GUID. There is no exception handling here, so a failed
            // lookup reaches the caller.
            return ((DrawingDocument)(SrcDrw)).PropertySets[CustomPropSetGUID];
        }

        //---------------------------------------------------------------
        private bool TextBoxesPropsToHashTable(TextBoxes TBoxes, PropertySet CustomPropSet, ref System.Collections.Hashtable CustomDrwPropsTable)
        {
            // Adds to the table each custom drawing property referenced by a text box. An
            // unexpected exception ends the scan with false, and entries already gathered stay in
            // the table.
            bool blnReturn = false;
            try
            {
                // One XmlDocument is reused for all text boxes, and each LoadXml replaces its
                // previous content.
                XmlDocument XDoc = new XmlDocument();
                foreach (Inventor.TextBox TBox in TBoxes)
                {
                    // An ordinal substring test comes before any parsing, so text boxes that do
                    // not mention the GUID are skipped cheaply.
                    if (TBox.FormattedText.IndexOf(CustomPropSetGUID, StringComparison.Ordinal) >= 0)
                    {
                        // Formatted text that is not well-formed XML on its own is skipped without
                        // stopping the scan.
                        try { XDoc.LoadXml(TBox.FormattedText); }
                        catch (XmlException) { continue; }
                        XmlNodeList XNodeList = XDoc.GetElementsByTagName("Property");
                        // Only a text box with exactly one Property element is used. A box with
                        // two or more property fields adds nothing.
                        if (XNodeList.Count == 1)
                        {
                            XmlNode XNode = XNodeList.Item(0);
                            // GetNamedItem gives null for a missing attribute, so reading .Value
                            // then throws and the whole scan ends with false.
                            string strAttr_Document = XNode.Attributes.GetNamedItem("Document").Value;
                            string strAttr_FormatID = XNode.Attributes.GetNamedItem("FormatID").Value;
                            // Only drawing-level references to the custom set are taken. For
                            // example, Document="drawing", FormatID equal to the GUID and
                            // PropertyID="2" look up property ID 2 in CustomPropSet.
                            if (strAttr_Document == "drawing" && strAttr_FormatID == CustomPropSetGUID)
                            {
                                string strPropertyID = XNode.Attributes.GetNamedItem("PropertyID").Value;
                                // A PropertyID that is not numeric makes Convert.ToInt32 throw,
                                // which ends the scan with false.
                                int iPropId = Convert.ToInt32(strPropertyID);
                                Property InvProperty = CustomPropSet.get_ItemByPropId(iPropId);
                                // An ID that does not resolve in the source set is skipped.
                                if (InvProperty == null) continue;
                                // Entries are keyed by property name, so a property referenced
                                // from several text boxes or definitions is stored once, and the
                                // first Property object found is kept.
                                if (CustomDrwPropsTable.ContainsKey(InvProperty.Name) == true) continue;
                                CustomDrwPropsTable.Add(InvProperty.Name, InvProperty);
                            }
                        }
                    }
                }
                blnReturn = true;
            }
            catch (Exception exc)
            {
                blnReturn = false;
            }

            return blnReturn;

        }

        //---------------------------------------------------------------
        public bool AddCustomDrwPropertiesToDrawing(ref System.Collections.Hashtable CustomDrwPropsTable, ref _DrawingDocument Drw)
        {
            bool blnReturn = false;
            try
            {
                // The target's custom set is looked up by the same GUID.
                PropertySet TargetPropSet = ((DrawingDocument)Drw).PropertySets[CustomPropSetGUID];
                // The names already present in the target are recorded first, so existing target
                // properties are never overwritten and only missing names are added.
                System.Collections.Hashtable TargetPropNamesTable = new System.Collections.Hashtable();
                //Erstelle eine Liste aller vorhandenen ("zufällig" gleichen) Properties des Ziel-Drawings
                foreach (Property InvProperty in TargetPropSet)
                {
                    TargetPropNamesTable.Add(InvProperty.Name, 1);
                }
                //Gehe durch die Hashtabelle, die mit den Properties aller Textboxen des Quell-Dokuments bestückt ist
                System.Collections.IDictionaryEnumerator Hasher = CustomDrwPropsTable.GetEnumerator();
                // Properties are added one at a time. If an exception occurs partway, the
                // additions made so far stay in the target.
                while (Hasher.MoveNext())
                {
                    Property InvProperty = (Property)Hasher.Value;
                    // The Hashtable indexer returns null for an absent key, which marks the
                    // property as one to add.
                    object Exists = TargetPropNamesTable[InvProperty.Name];
                    if (Exists == null)
                    {
                        // Creates the property from the source value and name. Missing.Value
                        // leaves out the optional property ID argument.
                        Property InvProp = TargetPropSet.Add(InvProperty.Value, InvProperty.Name, Missing.Value);
                        TargetPropNamesTable.Add(InvProp.Name, 1);
                    }
                }
            }
            catch (Exception exc)
            {

            }
            return blnReturn;
        }

        //---------------------------------------------------------------
        public bool GetThumbnail(ref _DrawingDocument InvDrw, ref IPictureDisp IPic)
        {
            // Both a document and a started session are required; otherwise false is returned and
            // IPic is left unchanged.
            if (InvDrw == null || InvApp == null) return false;

            try
            {
                Inventor.Property InvProp;
                PropertySet InvPropSet;
                // Property set from which the thumbnail is read by its
                // PropertiesForSummaryInformationEnum ID.
                string strPropSetName = "{F29F85E0-4FF9-1068-AB91-08002B27B3D9}";

                InvPropSet = ((DrawingDocument)InvDrw).PropertySets[strPropSetName];
                InvProp = InvPropSet.get_ItemByPropId((int)PropertiesForSummaryInformationEnum.kThumbnailSummaryInformation);

                // The value is cast to IPictureDisp. A missing set, a missing property or a value
                // that is not a picture is caught and returns false.
                IPic = (IPictureDisp)InvProp.Value;
                return true;
            }
            catch (Exception exc)
            {
                return false;
            }
        }
    }
}
