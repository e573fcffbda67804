/*
 * Holds a theme string and a timestamp, defaulting to an empty string and DateTime.MinValue, and
 * raises Changed when either is set through its property.
 */
using System;
using System.Runtime.CompilerServices;

namespace PriveRo.Syvotro.Common
{
    [Serializable]
    public class ThemeParameters
    {
        private string themeString = string.Empty;
        private DateTime themeDateTime = DateTime.MinValue;

        public event EventHandler<EventArgs> Changed;

        public string ThemeString
        {
            get { return themeString; }
            set
            {
                // Changed fires on every assignment, even of the same string, unlike
                // ThemeDateTime, which fires only on a real difference.
                themeString = value;
                if (Changed != null)
                {
                    Changed(this, EventArgs.Empty);
                }
            }
        }

        public DateTime ThemeDateTime
        {
            get { return this.themeDateTime; }
            set
            {
                bool valuesAreNotEqual = this.themeDateTime != value;
                if (valuesAreNotEqual)
                {
                    this.themeDateTime = value;
                    if (Changed != null)
                    {
                        Changed(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Constructors write the fields directly, so no Changed is raised; a null themeString is
        /// stored as given.
        /// </summary>
        public ThemeParameters(string themeString)
        {
            this.themeString = themeString;
        }

        public ThemeParameters(string themeString, DateTime themeDateTime)
        {
            this.themeDateTime = themeDateTime;
            this.themeString = themeString;
        }

        public ThemeParameters()
        {
        }
    }
}
