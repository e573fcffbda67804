/*
 * Event arguments holding one value of type T, set in the constructor and read-only afterwards.
 */
using System;

namespace PriveRo.Syvotro.Common
{
    public class ValueEventArgs<T> : EventArgs
    {
        private T val;

        public T Value
        {
            get { return val; }
        }

        public ValueEventArgs(T val)
        {
            this.val = val;
        }
    }
}
