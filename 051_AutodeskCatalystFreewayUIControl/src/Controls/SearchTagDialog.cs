/*
 * Builds and drives a tag-search dialog. Besides the base name/value field, it lays out two
 * condition rows, each holding a tag-name combo, a comparison combo (=, !=, <, >) and a value box,
 * joined by AND/OR check boxes. Compose creates the controls once and records their starting
 * sizes, and Show rebinds the dialog to the active document, refreshes the tag and feature-name
 * lists and places it at the cursor. ResetData restores the defaults and the recorded sizes, and
 * GetSearchCriteria reads every field into a FreewayTagSearchCriteria, with the Tag1/Tag2 getters
 * deciding whether each value is parsed as a length or as an angle.
 */
using System;
using System.Drawing;

using System.Collections.Generic;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Display;
using static Autodesk.Catalyst.Components.Display.Geometry.Text;
using Autodesk.Catalyst.Components.OverlayControls;
using Autodesk.Catalyst.Components.OverlayControls.Controls;

using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

using Autodesk.Catalyst.Freeway.Components.Application;

using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
using FreewayObjects = Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;

using Autodesk.Catalyst.Freeway.UI.Controls.Common.Plugin;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Behaviors;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Properties;

using System.Windows.Forms;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{

    public class SearchTagDialog : BaseUserTagDialog
    {
        /// <summary>
        /// Controls of the three condition rows; they are created in Compose and stay null until it
        /// runs with a control view.
        /// </summary>
        private FwComboBox mTagComboBox1 = null;
        private FwComboBox mTagComboBox2 = null;
        private FwComboBox mQualComboBox1 = null;
        private FwComboBox mQualComboBox2 = null;
        private FwEditControl mValueEditControl1 = null;
        private FwEditControl mValueEditControl2 = null;
        private FwCheckBox mAndCheckBox = null;
        private FwCheckBox mOrCheckBox = null;
        private RowContainer mTagRow1 = null;
        private RowContainer mTagRow2 = null;
        private RowContainer mQualifiersRow = null;

        private SimpleText mAndText = null;
        private SimpleText mOrText = null;

        /// <summary>
        /// Length is the default unit for both conditions; the Tag1/Tag2 getters switch it to Angle
        /// when the revolve angle tag is chosen, and back to Length for any other tag.
        /// </summary>
        private UnitType mTagValueUnitType1 = UnitType.Length;
        private UnitType mTagValueUnitType2 = UnitType.Length;

        /// <summary>
        /// Sizes of the first tag row and the first value box, captured in Compose right after
        /// those controls are built; ResetData sizes the rows and value boxes back to them.
        /// </summary>
        private System.Drawing.Size mTagRowSize = new System.Drawing.Size();
        private System.Drawing.Size mVECSize = new System.Drawing.Size();
        /// <summary>
        /// ResetData restores both tag combos to this 50 by 20 size.
        /// </summary>
        private System.Drawing.Size mComboBoxInitialSize = new System.Drawing.Size(50,20);
        /// <summary>
        /// Label sizes recorded in Compose once their text is set, so ResetData can restore them.
        /// </summary>
        private System.Drawing.Size mAndTextInitialSize = new System.Drawing.Size();
        private System.Drawing.Size mOrTextInitialSize = new System.Drawing.Size();
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="application"></param>
        /// <param name="document"></param>
        public SearchTagDialog(Autodesk.Catalyst.Components.Framework.Objects.Application application,
                            Autodesk.Catalyst.Components.Framework.Objects.Document document)
            :
            base(application, document)
        {            
        }

        protected override void Compose()
        {
            // Without a control view nothing is composed, and every control field below stays
            // null.
            if (mControlView == null)
                return;

            // This is set before base.Compose runs. UpdateTagComboList and Hide only act on
            // mTagNameValueEditControl when it is an FwEditControlWithDropDown.
            mbUseDropDownEditControl = true;
            base.Compose();

            // The main view is one column of up to six rows, all of them visible at once.
            mControlView.MaximumTotalColumns = 1;
            mControlView.MaximumTotalRows = 6;
            mControlView.MaximumVisibleRows = 6;
            mTagNameValueEditControl.UniqueIdentifier = DialogItemNames.UserTagSrchKeyValuePairItem;

            CreateExpandButton();
            if (ExpandButton != null)
            {
                // The expand button goes into the main view only if CreateExpandButton produced
                // one.
                mControlView.Add(ExpandButton);
            }

            // A second view holds the three condition rows built below.
            mExpControlView = new ControlView(this);

            //row 1
            mTagRow1 = new RowContainer(this);
            mTagComboBox1 = new FwComboBox(this);
            mTagComboBox1.UniqueIdentifier = DialogItemNames.UserTagSrchComboBoxItem1;
            // The document's recent tag names seed both tag combos; each Show replaces these
            // entries through UpdateTagComboList.
            Stack<string> stackOfPrevTagNames = (Document as FreewayDocument).RecentUserTags;
            if (stackOfPrevTagNames.Count == 0)
            {
                // With no recent tags, an entry of five spaces is added so the combo still has one
                // item.
                mTagComboBox1.Add("     ");
            }
            else
            {
                foreach (string name in stackOfPrevTagNames)
                {
                    mTagComboBox1.Add(name);
                }
            }

            mTagRow1.Add(mTagComboBox1);
            // This single 10 by 20 filler is added as the spacer between neighbouring controls in
            // all three rows.
            FillerControl fillerControl1 = new FillerControl(this);
            fillerControl1.Extents = new Rectangle(0, 0, 10, 20);
            mTagRow1.Add(fillerControl1);

            mQualComboBox1 = new FwComboBox(this);
            mQualComboBox1.UniqueIdentifier = DialogItemNames.UserTagSrchQualComboItem1;
            // These four strings must match the cases in Comparison1, because any other text maps
            // to Equal.
            mQualComboBox1.Add("=", TextAlignment.Center);
            mQualComboBox1.Add("!=", TextAlignment.Center);
            mQualComboBox1.Add("<", TextAlignment.Center);
            mQualComboBox1.Add(">", TextAlignment.Center);
            mTagRow1.Add(mQualComboBox1);

            mTagRow1.Add(fillerControl1);
            mValueEditControl1 = new FwEditControl(this);
            mValueEditControl1.UniqueIdentifier = DialogItemNames.UserTagSrchValueItem1;
            mValueEditControl1.Actived = true;
            mValueEditControl1.Text = string.Empty;
            mValueEditControl1.Readonly = false;
            mValueEditControl1.Alignment = TextAlignment.Left;
            mValueEditControl1.Multiline = false;
            // The value box is fixed at 80 by 20 and marked SizeFixed so the row layout keeps that
            // size.
            mValueEditControl1.Extents = new Rectangle(mValueEditControl1.Extents.Location, new Size(80, 20));
            mValueEditControl1.SizeFixed = true;
            mTagRow1.Add(mValueEditControl1);
            // Captured after sizing so ResetData can put both value boxes back to it.
            mVECSize = mValueEditControl1.Extents.Size;

            mExpControlView.Add(mTagRow1);
            // Taken after all the row's controls are added; ResetData applies this size to all
            // three rows.
            mTagRowSize = mTagRow1.Extents.Size;

            //row 2
            mQualifiersRow = new RowContainer(this);
            mAndCheckBox = new FwCheckBox(this);
            // AND starts checked and OR unchecked. LogicalOperator reads only the AND box.
            mAndCheckBox.SetCheckState(CheckState.Checked);
            mQualifiersRow.Add(mAndCheckBox);
            mAndText = new SimpleText(this);
            mAndText.Text = CommonRes.IDS_Label_AND;
            mQualifiersRow.Add(mAndText);
            mAndTextInitialSize = mAndText.Extents.Size;

            mQualifiersRow.Add(fillerControl1);
            mOrCheckBox = new FwCheckBox(this);
            mOrCheckBox.SetCheckState(CheckState.Unchecked);
            mQualifiersRow.Add(mOrCheckBox);
            mOrText = new SimpleText(this);
            mOrText.Text = CommonRes.IDS_Label_OR;
            mQualifiersRow.Add(mOrText);
            mOrTextInitialSize = mOrText.Extents.Size;

            mExpControlView.Add(mQualifiersRow);

            //row 3
            mTagRow2 = new RowContainer(this);
            
            mTagComboBox2 = new FwComboBox(this);
            mTagComboBox2.UniqueIdentifier = DialogItemNames.UserTagSrchComboBoxItem2;
            // The second tag combo gets the same seed list as the first.
            if (stackOfPrevTagNames.Count == 0)
            {
                mTagComboBox2.Add("     ");
            }
            else
            {
                foreach (string name in stackOfPrevTagNames)
                {
                    mTagComboBox2.Add(name);
                }
            }
            mTagRow2.Add(mTagComboBox2);

            mTagRow2.Add(fillerControl1);
            mQualComboBox2 = new FwComboBox(this);
            mQualComboBox2.UniqueIdentifier = DialogItemNames.UserTagSrchQualComboItem2;
            mQualComboBox2.Add("=", TextAlignment.Center);
            mQualComboBox2.Add("!=", TextAlignment.Center);
            mQualComboBox2.Add("<", TextAlignment.Center);
            mQualComboBox2.Add(">", TextAlignment.Center);
            mTagRow2.Add(mQualComboBox2);

            mTagRow2.Add(fillerControl1);
            mValueEditControl2 = new FwEditControl(this);
            mValueEditControl2.UniqueIdentifier = DialogItemNames.UserTagSrchValueItem2;
            mValueEditControl2.Actived = true;
            mValueEditControl2.Text = string.Empty;
            mValueEditControl2.Readonly = false;
            mValueEditControl2.Alignment = TextAlignment.Left;
            mValueEditControl2.Multiline = false;
            // The second value box gets the same 80 by 20 fixed size as the first.
            mValueEditControl2.Extents = new Rectangle(mValueEditControl1.Extents.Location, new Size(80, 20));
            mValueEditControl2.SizeFixed = true;
            mTagRow2.Add(mValueEditControl2);

            mExpControlView.Add(mTagRow2);

            // Each tag combo is registered with the other, in both directions.
            mTagComboBox1.RegisterPair(mTagComboBox2);
            mTagComboBox2.RegisterPair(mTagComboBox1);
        }

        /// <summary>
        /// Rebuilds the lists on each Show. The drop-down name field is reset, then filled with the
        /// recent tag names followed by fourteen feature-type names. Both tag combos are reset and
        /// refilled with the same fixed list of ten dimension tags, in place of the recent tags
        /// added in Compose.
        /// </summary>
        private void UpdateTagComboList()
        {
            Stack<string> stackOfPrevTagNames = (Document as FreewayDocument).RecentUserTags;

            FwEditControlWithDropDown edit = mTagNameValueEditControl as FwEditControlWithDropDown;
            if (edit != null)
            {
                edit.Reset();
                foreach (string name in stackOfPrevTagNames)
                {
                    edit.AddSearchString(name);
                }

                //search feature type name
                edit.AddSearchString(FreewayObjects.Properties.Resources.ExtrudeFeatureName);
                edit.AddSearchString(FreewayObjects.Properties.Resources.ProtrusionFeatureName);
                edit.AddSearchString(FreewayObjects.Properties.Resources.DepressionFeatureName);
                edit.AddSearchString(FreewayObjects.Properties.Resources.RevolveFeatureName);
                edit.AddSearchString(FreewayObjects.Properties.Resources.HoleFeatureName);
                edit.AddSearchString(FreewayObjects.Properties.Resources.FilletFeatureName);
                edit.AddSearchString(FreewayObjects.Properties.Resources.ChamferFeatureName);
                edit.AddSearchString(FreewayObjects.Properties.Resources.DraftFeatureName);
                edit.AddSearchString(FreewayObjects.Properties.Resources.ShellFeatureName);
                edit.AddSearchString(FreewayObjects.Properties.Resources.SweepFeatureName);
                edit.AddSearchString(FreewayObjects.Properties.Resources.RectangularPatternFeatureName);
                edit.AddSearchString(FreewayObjects.Properties.Resources.CircularPatternFeatureName);
                edit.AddSearchString(FreewayObjects.Properties.Resources.MirrorPatternFeatureName);
                edit.AddSearchString(FreewayObjects.Properties.Resources.LoftFeatureName);
            }

            #region tag name combobox 1
            if (mTagComboBox1 != null)
            {
                mTagComboBox1.Reset();
                mTagComboBox1.Add(CommonRes.IDS_Tag_Fillet_Rad);
                mTagComboBox1.Add(CommonRes.IDS_Tag_Hole_Dia);
                mTagComboBox1.Add(CommonRes.IDS_Tag_Hole_Type);
                mTagComboBox1.Add(CommonRes.IDS_Tag_CB_Dia);
                mTagComboBox1.Add(CommonRes.IDS_Tag_CS_Dia);
                mTagComboBox1.Add(CommonRes.IDS_Tag_Hole_Depth);
                mTagComboBox1.Add(CommonRes.IDS_Tag_CB_Depth);
                mTagComboBox1.Add(CommonRes.IDS_Tag_CS_Angle);
                mTagComboBox1.Add(CommonRes.IDS_Tag_Extrude_Dist);
                // The revolve angle is the only entry that the Tag1/Tag2 getters map to angle
                // units; every other entry is parsed as a length.
                mTagComboBox1.Add(CommonRes.IDS_Tag_Revolve_Angle);
            }
            #endregion

            #region tag name combobox 2
            if (mTagComboBox2 != null)
            {
                mTagComboBox2.Reset();
                mTagComboBox2.Add(CommonRes.IDS_Tag_Fillet_Rad);
                mTagComboBox2.Add(CommonRes.IDS_Tag_Hole_Dia);
                mTagComboBox2.Add(CommonRes.IDS_Tag_Hole_Type);
                mTagComboBox2.Add(CommonRes.IDS_Tag_CB_Dia);
                mTagComboBox2.Add(CommonRes.IDS_Tag_CS_Dia);
                mTagComboBox2.Add(CommonRes.IDS_Tag_Hole_Depth);
                mTagComboBox2.Add(CommonRes.IDS_Tag_CB_Depth);
                mTagComboBox2.Add(CommonRes.IDS_Tag_CS_Angle);
                mTagComboBox2.Add(CommonRes.IDS_Tag_Extrude_Dist);
                mTagComboBox2.Add(CommonRes.IDS_Tag_Revolve_Angle);
            }
            #endregion

            // The list contents have changed, so a layout refresh is flagged.
            RefreshLayout = true;
        }

        public override void Show()
        {
            // Calling Show while the dialog is already visible does nothing, so the dialog is
            // neither rebound nor moved.
            if (!IsShowing())
            {
                // The dialog rebinds to whichever document is active now, so the recent tags and
                // the units used for parsing come from it.
                base.Document = base.Application.ActiveDocument;
                base.Window = Document.DefaultWindow;                

                UpdateTagComboList();

                // Cursor.Position is in screen coordinates. It is converted to the client
                // coordinates of the active window, becomes the dialog's top-left corner, and the
                // current size is kept.
                System.Drawing.Point pt = System.Windows.Forms.Cursor.Position;
                Point ptClient = base.Application.ActiveDocument.DefaultWindow.MDIChild.PointToClientWindow(pt);
                Bounds = new Rectangle(ptClient, Bounds.Size);
                base.Show();
            }
        }

        /// <summary>
        /// Hide the dialog and collapse the drop-down edit control
        /// </summary>
        public override void Hide()
        {
            // Only the drop-down variant of the name field has an expanded state; any other edit
            // control is left unchanged.
            base.Hide();
            FwEditControlWithDropDown edit = mTagNameValueEditControl as FwEditControlWithDropDown;
            if (edit != null)
            {
                edit.ExpandedState = false;
            }
        }

        /// <summary>
        /// reset all data
        /// </summary>
        protected override void ResetData()
        {
            // Restores the same defaults that Compose sets up: AND checked, OR unchecked,
            // qualifier combos reset and both value boxes emptied. The tag combos keep their
            // current text.
            base.ResetData();
            mAndCheckBox.SetCheckState(CheckState.Checked);
            mOrCheckBox.SetCheckState(CheckState.Unchecked);


            mQualComboBox1.ResetActiveItem();
            mQualComboBox2.ResetActiveItem();
            mValueEditControl1.Text = string.Empty;
            mValueEditControl2.Text = string.Empty;

            //row 1
            mTagRow1.Extents = new Rectangle(mTagRow1.Extents.Location, mTagRowSize);          

            //row 3
            mTagRow2.Extents = new Rectangle(mTagRow2.Extents.Location, mTagRowSize);

            //Qualifiers row
            mQualifiersRow.Extents = new Rectangle(mQualifiersRow.Extents.Location, mTagRowSize);

            //combobox
            mTagComboBox1.Extents = new Rectangle(mTagComboBox1.Extents.Location, mComboBoxInitialSize);
            // Each control keeps its location but goes back to the size recorded in Compose; the
            // qualifiers row also takes the tag-row size.
            mTagComboBox2.Extents = new Rectangle(mTagComboBox2.Extents.Location, mComboBoxInitialSize);

            //edit box
            mValueEditControl1.Extents = new Rectangle(mValueEditControl1.Extents.Location, mVECSize);
            mValueEditControl2.Extents = new Rectangle(mValueEditControl2.Extents.Location, mVECSize);
            mAndText.Extents = new Rectangle(mAndText.Extents.Location, mAndTextInitialSize);
            mOrText.Extents = new Rectangle(mOrText.Extents.Location, mOrTextInitialSize);
        }

        /// <summary>
        /// Fills the caller's criteria object in place: first the base name/value pair, then
        /// condition 1, the AND/OR choice and condition 2.
        /// </summary>
        public void GetSearchCriteria(ref FreewayTagSearchCriteria criteria)
        {            
            // With a null criteria there is nothing to fill, so the call returns without reading
            // any control.
            if (criteria == null)
                return;

            string sTagName, sTagValue;
            GetNameValue(out sTagName, out sTagValue);
            criteria.TagName = sTagName;
            criteria.TagValue = sTagValue;

            // Tag1 must be read before Value1, because the getter sets mTagValueUnitType1 and
            // Value1 parses with it. Tag2 and Value2 below follow the same order.
            criteria.TagName1 = Tag1;
            double tagvalue1 = 0.0;
            bool emptyFieldName;
            criteria.bValidCheck1 = Value1(out tagvalue1, out emptyFieldName);
            // The value is stored even when invalid: negative infinity for an empty field, 0 for
            // text that did not parse.
            criteria.SetTagValue1(tagvalue1, mTagValueUnitType1);
            // Text that is present but does not parse as a number, such as a hole type name, is
            // kept raw in TagValueStr1, and the condition is then marked valid. An empty field
            // stays invalid.
            if (!criteria.bValidCheck1 && !emptyFieldName)
            {
                criteria.TagValueStr1 = mValueEditControl1.Text;
                criteria.bValidCheck1 = true;
            }

            criteria.ComparisonOperator1 = Comparison1;
            criteria.LogicalOperator = LogicalOperator;
            criteria.TagName2 = Tag2;
            // The same local is reused for the second value.
            tagvalue1 = 0.0;
            criteria.bValidCheck2 = Value2(out tagvalue1, out emptyFieldName);
            criteria.SetTagValue2(tagvalue1, mTagValueUnitType2);
            if (!criteria.bValidCheck2 && !emptyFieldName)
            {
                criteria.TagValueStr2 = mValueEditControl2.Text;
                criteria.bValidCheck2 = true;
            }

            criteria.ComparisonOperator2 = Comparison2;
        }

        /// <summary>
        /// Reading Tag1 has a side effect. An exact match of the combo text with the revolve angle
        /// label sets condition 1 to angle units, and any other text sets it to length. The name
        /// returned is passed through TrimString.
        /// </summary>
        public string Tag1
        {
            get
            {
                if (mTagComboBox1.Text == CommonRes.IDS_Tag_Revolve_Angle)
                {
                    mTagValueUnitType1 = Autodesk.Catalyst.Components.Framework.Objects.UnitType.Angle;
                }
                else
                {
                    mTagValueUnitType1 = Autodesk.Catalyst.Components.Framework.Objects.UnitType.Length;
                }
                return TrimString(mTagComboBox1.Text);
            }
        }

        /// <summary>
        /// Same as Tag1, but for the second combo and mTagValueUnitType2.
        /// </summary>
        public string Tag2
        {
            get
            {
                if (mTagComboBox2.Text == CommonRes.IDS_Tag_Revolve_Angle)
                {
                    mTagValueUnitType2 = Autodesk.Catalyst.Components.Framework.Objects.UnitType.Angle;
                }
                else
                {
                    mTagValueUnitType2 = Autodesk.Catalyst.Components.Framework.Objects.UnitType.Length;
                }
                return TrimString(mTagComboBox2.Text);
            }
        }

        /// <summary>
        /// Returns true only when the box holds text that parses in condition 1's current unit
        /// type. Null, empty or a single space gives false, with bEmptyField true and val at
        /// negative infinity. Unparseable text gives false, with bEmptyField false and val at 0. If
        /// parsing throws, bEmptyField is still true, so GetSearchCriteria treats the field as
        /// empty.
        /// </summary>
        public bool Value1(out double val, out bool bEmptyField)
        {            
            bool bret = false;
            bEmptyField = true;
            val = Double.NegativeInfinity;

            try
            {
                if ((mValueEditControl1 != null) &&
                (mValueEditControl1.Text != null) &&
                (mValueEditControl1.Text != string.Empty) &&
                (mValueEditControl1.Text != " "))
                {
                    bret = ParseStringToDocumentUnitValue(mValueEditControl1.Text, mTagValueUnitType1, out val);
                    bEmptyField = false;
                }
            }
            catch
            {
                bret = false;
            }

            return bret;
        }

        /// <summary>
        /// Same rules as Value1, applied to the second value box and mTagValueUnitType2.
        /// </summary>
        public bool Value2(out double val, out bool bEmptyField)
        {
            bool bret = false;
            bEmptyField = true;
            val = Double.NegativeInfinity;
            
            try
            {
                if ((mValueEditControl2 != null) &&
                (mValueEditControl2.Text != null) &&
                (mValueEditControl2.Text != string.Empty) &&
                (mValueEditControl2.Text != " "))
                {
                    bret = ParseStringToDocumentUnitValue(mValueEditControl2.Text, mTagValueUnitType2, out val);
                    bEmptyField = false;
                }
            }
            catch
            {
                bret = false;
            }

            return bret;
        }

        /// <summary>
        /// Parses str with the document's unit settings for unitType. A length is then converted
        /// from the internal unit to the length display unit, and an angle from the default angle
        /// unit to the angle display unit. outValue stays 0 when parsing fails or when unitType is
        /// neither of the two, and the return value is the parser's result alone.
        /// </summary>
        private bool ParseStringToDocumentUnitValue(string str, Autodesk.Catalyst.Components.Framework.Objects.UnitType unitType, out double outValue)
        {
            bool bret = false;
            outValue = 0.0;
            double tempTagValue = 0.0;

            bret = Document.Units.GetValueFromString(str, unitType, ref tempTagValue);
            if (bret)
            {
                if (unitType == Autodesk.Catalyst.Components.Framework.Objects.UnitType.Length)
                {
                    outValue = Document.Units.ConvertLengthUnit(tempTagValue, Autodesk.Catalyst.Components.Framework.Objects.LengthUnit.InternalUnit, Document.Units.LengthDisplayUnit);
                }
                else if (unitType == Autodesk.Catalyst.Components.Framework.Objects.UnitType.Angle)
                {
                    outValue = Document.Units.ConvertAngleUnit(tempTagValue, Autodesk.Catalyst.Components.Framework.Objects.AngleUnit.Default, Document.Units.AngleDisplayUnit);
                }
            }

            return bret;
        }

        /// <summary>
        /// Maps the first qualifier combo's text to an operator. Any text other than the four added
        /// in Compose, such as an empty selection, falls back to Equal.
        /// </summary>
        public Autodesk.Catalyst.Freeway.PlugIns.Utils.FreewayTagSearchCriteria.ComparisonOperator Comparison1
        {
            get
            {
                Autodesk.Catalyst.Freeway.PlugIns.Utils.FreewayTagSearchCriteria.ComparisonOperator op = Autodesk.Catalyst.Freeway.PlugIns.Utils.FreewayTagSearchCriteria.ComparisonOperator.Equal;
                switch (mQualComboBox1.Text)
                {
                    case "=":
                        op = Autodesk.Catalyst.Freeway.PlugIns.Utils.FreewayTagSearchCriteria.ComparisonOperator.Equal;
                        break;
                    case "!=":
                        op = Autodesk.Catalyst.Freeway.PlugIns.Utils.FreewayTagSearchCriteria.ComparisonOperator.NotEqual;
                        break;
                    case "<":
                        op = Autodesk.Catalyst.Freeway.PlugIns.Utils.FreewayTagSearchCriteria.ComparisonOperator.LessThan;
                        break;
                    case ">":
                        op = Autodesk.Catalyst.Freeway.PlugIns.Utils.FreewayTagSearchCriteria.ComparisonOperator.GreaterThan;
                        break;
                    default:
                        break;
                }

                return op;
            }
        }

        /// <summary>
        /// Same mapping as Comparison1, for the second qualifier combo.
        /// </summary>
        public Autodesk.Catalyst.Freeway.PlugIns.Utils.FreewayTagSearchCriteria.ComparisonOperator Comparison2
        {
            get
            {
                Autodesk.Catalyst.Freeway.PlugIns.Utils.FreewayTagSearchCriteria.ComparisonOperator op = Autodesk.Catalyst.Freeway.PlugIns.Utils.FreewayTagSearchCriteria.ComparisonOperator.Equal;
                switch (mQualComboBox2.Text)
                {
                    case "=":
                        op = Autodesk.Catalyst.Freeway.PlugIns.Utils.FreewayTagSearchCriteria.ComparisonOperator.Equal;
                        break;
                    case "!=":
                        op = Autodesk.Catalyst.Freeway.PlugIns.Utils.FreewayTagSearchCriteria.ComparisonOperator.NotEqual;
                        break;
                    case "<":
                        op = Autodesk.Catalyst.Freeway.PlugIns.Utils.FreewayTagSearchCriteria.ComparisonOperator.LessThan;
                        break;
                    case ">":
                        op = Autodesk.Catalyst.Freeway.PlugIns.Utils.FreewayTagSearchCriteria.ComparisonOperator.GreaterThan;
                        break;
                    default:
                        break;
                }

                return op;
            }
        }


        /// <summary>
        /// Gives AND when the AND box is checked and OR otherwise, whatever the OR box shows; with
        /// both boxes unchecked the result is OR.
        /// </summary>
        public Autodesk.Catalyst.Freeway.PlugIns.Utils.FreewayTagSearchCriteria.LogicalOprator LogicalOperator
        {
            get
            {
                Autodesk.Catalyst.Freeway.PlugIns.Utils.FreewayTagSearchCriteria.LogicalOprator op =
                    mAndCheckBox.CheckState == CheckState.Checked ? Autodesk.Catalyst.Freeway.PlugIns.Utils.FreewayTagSearchCriteria.LogicalOprator.AND 
                                                                  : Autodesk.Catalyst.Freeway.PlugIns.Utils.FreewayTagSearchCriteria.LogicalOprator.OR;
                return op;
            }
        }

    }
}
