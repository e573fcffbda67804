/*
 * Carries a Cancel flag that a step handler sets, as StepLogin.OnNext does after a handled sign-in
 * failure.
 */
using System;

namespace TransferUtility.UI
{
    public class StepEventArgs : EventArgs
    {
        private bool cancel;

        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }

        public StepEventArgs()
        {
        }
    }
}
