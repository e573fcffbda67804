/*
 * Generic event arguments wrapping one payload, set at construction and read through Data.
 */
using System;

namespace PriveRo.Syvotro.Common
{
    public class EventArg<T> : EventArgs
    {
        private T eventData;

        public EventArg(T data)
        {
            eventData = data;
        }

        public T Data
        {
            get { return eventData; }
        }
    }
}
