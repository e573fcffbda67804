/*
 * Exposes the wizard form's labels, two radio buttons, a summary picture box and an image list as
 * overridable internal properties over private backing fields. Each getter returns its field
 * directly and takes no lock. Each setter is marked Synchronized, so the runtime locks on the form
 * object itself while the assignment runs, and writes to any of these properties on one form never
 * overlap. The two radio button setters also move the form's CheckedChanged handlers from the old
 * control to the new one, so only the control currently held in the field reports its state
 * changes to RadioButtonYes_CheckedChanged or RadioButtonNo_CheckedChanged.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Drawing_Resource_Transfer_Wizard
{
    public partial class DRTransferWizard : Form
    {
        /// <summary>
        /// The label properties carry no event wiring: the setter only stores the reference, and
        /// assigning null is accepted, after which the getter returns null.
        /// </summary>
        internal virtual Label LabelWelcomeSubtitle
        {
            get
            {
                return _LabelWelcomeSubtitle;
            }
            // On an instance member this attribute locks on the form object, which is the same
            // lock every other setter here takes, so any outside code that locks on the form will
            // also wait for these assignments.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelWelcomeSubtitle = value;
            }
        }
        internal virtual Label LabelWelcomeText
        {
            get
            {
                return _LabelWelcomeText;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelWelcomeText = value;
            }
        }
        internal virtual Label LabelProcessCompleteSubtitle
        {
            get
            {
                return _LabelProcessCompleteSubtitle;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelProcessCompleteSubtitle = value;
            }
        }
        internal virtual Label LabelFinalResults
        {
            get
            {
                return _LabelFinalResults;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelFinalResults = value;
            }
        }
        /// <summary>
        /// Like the other labels, this getter reads the field without the setter's lock, so a read
        /// made while another thread is setting the property returns either the old or the new
        /// reference.
        /// </summary>
        internal virtual Label LabelProgressOverall
        {
            get
            {
                return _LabelProgressOverall;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelProgressOverall = value;
            }
        }
        internal virtual Label LabelProgressStatus
        {
            get
            {
                return _LabelProgressStatus;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelProgressStatus = value;
            }
        }
        internal virtual Label LabelFileProcessedText
        {
            get
            {
                return _LabelFileProcessedText;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelFileProcessedText = value;
            }
        }
        internal virtual Label LabelFileSkippedText
        {
            get
            {
                return _LabelFileSkippedText;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelFileSkippedText = value;
            }
        }
        internal virtual Label LabelCurrentFileText
        {
            get
            {
                return _LabelCurrentFileText;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelCurrentFileText = value;
            }
        }
        internal virtual Label LabelLog
        {
            get
            {
                return _LabelLog;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelLog = value;
            }
        }
        internal virtual Label LabelOptionsComment
        {
            get
            {
                return _LabelOptionsComment;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelOptionsComment = value;
            }
        }
        internal virtual Label LabelOptionsNote
        {
            get
            {
                return _LabelOptionsNote;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelOptionsNote = value;
            }
        }
        internal virtual Label LabelSourceResource
        {
            get
            {
                return _LabelSourceResource;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelSourceResource = value;
            }
        }
        internal virtual Label LabelStartSubtitle
        {
            get
            {
                return _LabelStartSubtitle;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelStartSubtitle = value;
            }
        }
        internal virtual Label LabelStartComment
        {
            get
            {
                return _LabelStartComment;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelStartComment = value;
            }
        }
        /// <summary>
        /// The name is used as it stands; the accessor stores and returns the reference and gives
        /// no meaning to the label itself.
        /// </summary>
        internal virtual Label LabelNumSSymbols
        {
            get
            {
                return _LabelNumSSymbols;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelNumSSymbols = value;
            }
        }
        internal virtual Label LabelNumTBlocks
        {
            get
            {
                return _LabelNumTBlocks;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelNumTBlocks = value;
            }
        }
        internal virtual Label LabelNumBorders
        {
            get
            {
                return _LabelNumBorders;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelNumBorders = value;
            }
        }
        internal virtual Label LabelNumTargetDrawings
        {
            get
            {
                return _LabelNumTargetDrawings;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelNumTargetDrawings = value;
            }
        }
        internal virtual Label LabelReplaceExistingResource
        {
            get
            {
                return _LabelReplaceExistingResource;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelReplaceExistingResource = value;
            }
        }
        /// <summary>
        /// Unlike the labels, assigning this property changes which control raises the Yes handler,
        /// so the form should reassign it rather than write the backing field directly.
        /// </summary>
        internal virtual RadioButton RadioButtonYes
        {
            get
            {
                return _RadioButtonYes;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // A delegate built from the same method and the same form compares equal to the
                // one added earlier, so this fresh instance can still remove the earlier
                // subscription.
                EventHandler onCheckedChanged = RadioButtonYes_CheckedChanged;
                // On the first assignment the field is still null and there is nothing to detach;
                // assigning null later detaches the old control and leaves nothing subscribed.
                if (_RadioButtonYes != null)
                {
                    _RadioButtonYes.CheckedChanged -= onCheckedChanged;
                }

                // The field is updated before the new subscription is made, so a handler that
                // reads the property sees the new control.
                _RadioButtonYes = value;
                // Assigning the same control twice removes and then re-adds the handler, leaving
                // exactly one subscription, so one check change runs the handler once and not
                // twice.
                if (_RadioButtonYes != null)
                {
                    _RadioButtonYes.CheckedChanged += onCheckedChanged;
                }
            }
        }
        /// <summary>
        /// Mirrors RadioButtonYes, but routes CheckedChanged to RadioButtonNo_CheckedChanged; both
        /// controls are wired separately, so a change between them can raise both handlers.
        /// </summary>
        internal virtual RadioButton RadioButtonNo
        {
            get
            {
                return _RadioButtonNo;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Removal relies on delegate equality, as in the Yes setter, so each swap of
                // control leaves at most one handler attached to the current control.
                EventHandler onCheckedChanged = RadioButtonNo_CheckedChanged;
                if (_RadioButtonNo != null)
                {
                    _RadioButtonNo.CheckedChanged -= onCheckedChanged;
                }

                _RadioButtonNo = value;
                // A null value stops here with no handler attached, and the earlier removal has
                // already released the previous control.
                if (_RadioButtonNo != null)
                {
                    _RadioButtonNo.CheckedChanged += onCheckedChanged;
                }
            }
        }
        /// <summary>
        /// The setter only stores the reference under the form lock and does not touch the image or
        /// any other setting of the picture box.
        /// </summary>
        internal virtual PictureBox PictureBoxSummary
        {
            get
            {
                return _PictureBoxSummary;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _PictureBoxSummary = value;
            }
        }
        /// <summary>
        /// An ImageList is a component, not a control, but it follows the same pattern: the getter
        /// returns the field unlocked and the setter only replaces the reference under the lock.
        /// </summary>
        internal virtual ImageList ImageListTreeStates
        {
            get
            {
                return _ImageListTreeStates;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ImageListTreeStates = value;
            }
        }
    }
}
