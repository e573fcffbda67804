/*
 * Pairs a locale id with its text. The constructor checks the id by building a CultureInfo from it
 * and rejects null text. After construction the locale cannot change, while Text can be reassigned
 * to anything except null.
 */
using System;
using System.Globalization;
using Microsoft.VisualBasic.CompilerServices;

namespace Autodesk.JalbeMex.StyleManager {
    public class LocalizedString {
        private int _locale;
        private string _text;

        public int Locale
        {
            get { return _locale; }
        }

        public string Text
        {
            get { return _text; }
            set {
                if (value == null) {
                    throw new ArgumentNullException();
                }
                _text = value;
            }
        }

        public LocalizedString(ref int locale, ref string text) {
            try {
                // The CultureInfo is built only for validation. An id it does not accept is
                // rethrown before any field is set.
                CultureInfo cultureInfo = new CultureInfo(locale);
            } catch (Exception ex) {
                ProjectData.SetProjectError(ex);
                throw ex;
            }
            if (text == null) {
                throw new ArgumentNullException();
            }
            _locale = locale;
            _text = text;
        }

        public void Dump() {
        }
    }
}
