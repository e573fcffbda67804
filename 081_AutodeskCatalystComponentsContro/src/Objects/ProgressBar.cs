/*
 * Wraps a progress indicator whose state lives entirely in a support layer. Every property and
 * method casts Support to ISupportForProgressBar and forwards the call. Nothing is stored locally,
 * so while no such support is attached, reads return zero or false and writes and calls are
 * dropped.
 */
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Support;

namespace Autodesk.Catalyst.Components.Controls.Objects
{
    public class ProgressBar : Control, IProgressBar
    {
        public ProgressBar(string uniqueIdentifier) : base(uniqueIdentifier) 
        {

        }

        /// <summary>
        /// Visible reports false whenever the support is missing or of another type, whatever value
        /// was set earlier.
        /// </summary>
        public override bool Visible
        {
            get
            {
                ISupportForProgressBar support = Support as ISupportForProgressBar;
                return (support != null) && support.Visible;
            }
            set
            {
                ISupportForProgressBar support = Support as ISupportForProgressBar;
                if (support != null)
                {
                    support.Visible = value;
                }
            }
        }


        #region IProgressBar Members

        /// <summary>
        /// Count and Current are not checked against each other here. A Count of 50 set before
        /// support is attached is lost, and reads give 0 until a support layer answers.
        /// </summary>
        public int Count 
        {
            get
            {
                ISupportForProgressBar support = Support as ISupportForProgressBar;
                if (support != null)
                {
                    return support.Count;
                }
                return 0;
            }
            set
            {
                ISupportForProgressBar support = Support as ISupportForProgressBar;
                if (support != null)
                {
                    support.Count = value;
                }
            }
        }

        public int Current 
        {
            get
            {
                ISupportForProgressBar support = Support as ISupportForProgressBar;
                if (support != null)
                {
                    return support.Current;
                }
                return 0;
            }
            set
            {
                ISupportForProgressBar support = Support as ISupportForProgressBar;
                if (support != null)
                {
                    support.Current = value;
                }
            }
        }

        public bool Cancelable
        {
            get
            {
                ISupportForProgressBar support = Support as ISupportForProgressBar;
                return ((support != null) && support.Cancelable);

            }
            set
            {
                ISupportForProgressBar support = Support as ISupportForProgressBar;
                if (support != null)
                {
                    support.Cancelable = value;
                }
            }
        }

        /// <summary>
        /// The step goes to the support unchanged. How Current moves, and whether it is clamped, is
        /// decided there.
        /// </summary>
        public void StepIt(int step)
        {
            ISupportForProgressBar support = Support as ISupportForProgressBar;
            if (support != null)
            {
                support.StepIt(step);
            }
        }

        /// <summary>
        /// Reset has no local effect. With no support attached it does nothing.
        /// </summary>
        public void Reset()
        {
            ISupportForProgressBar support = Support as ISupportForProgressBar;

            if (support != null)
            {
                support.Reset();
            }
        }
        #endregion
    }
}
