/*
 * Holds one text per locale and chooses which one to show. The constructor records eight locale
 * ids: the Locale of Utilities.oApprentice, the current UI culture, the current culture and the
 * installed UI culture, each with its neutral parent. GetString with InvalidLocale runs
 * FindBestMatch, which tries those ids in order, then US English, then English, and finally the
 * first entry. The choice is cached in _bestMatch, and Add and Remove clear that cache so the next
 * lookup searches again.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic.CompilerServices;

namespace Autodesk.JalbeMex.StyleManager {
    public class GlobalizedString {
        /// <summary>
        /// Zero is the "no locale" sentinel. GetString treats it as a request for the best match,
        /// and Remove rejects it.
        /// </summary>
        public const int InvalidLocale = 0;
        /// <summary>
        /// The invariant culture's id. NeutralLocale treats a parent with this id as meaning there
        /// is no neutral parent. The locale fields also start at this value.
        /// </summary>
        private const int InvariantLocale = 127;
        private const int EnglishUsLocale = 1033;
        private const int EnglishLocale = 9;
        /// <summary>
        /// Add and Remove clear the cached best match, but edits made directly to this list do not.
        /// </summary>
        public ArrayList LocalizedStrings
        {
            get { return _localizedStrings; }
        }

        /// <summary>
        /// Each neutral id is derived right after its specific id is read. If the cast fails or
        /// CultureInfo rejects an id, the exception is rethrown and no object is built.
        /// </summary>
        public GlobalizedString() {
            _localizedStrings = new ArrayList();
            try {
                _inventorLocale = ((Inventor.ApprenticeServer)Utilities.oApprentice).Locale;
                _inventorNeutralLocale = this.NeutralLocale(ref _inventorLocale);
                _currentUiLocale = CultureInfo.CurrentUICulture.LCID;
                _currentUiNeutralLocale = NeutralLocale(ref _currentUiLocale);
                _currentLocale = CultureInfo.CurrentCulture.LCID;
                _currentNeutralLocale = NeutralLocale(ref _currentLocale);
                _installedUiLocale = CultureInfo.InstalledUICulture.LCID;
                _installedUiNeutralLocale = NeutralLocale(ref _installedUiLocale);
            } catch (Exception ex) {
                ProjectData.SetProjectError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns false without replacing anything when an entry with the same locale already
        /// exists, so locales stay unique. A null argument throws.
        /// </summary>
        public bool Add(ref LocalizedString localizedString) {
            if (localizedString == null) {
                throw new ArgumentNullException();
            }
            // The cache is cleared before the duplicate check, so even a rejected Add forces the
            // next best-match search to run again.
            _bestMatch = null;
            int locale = localizedString.Locale;
            if (this.FindExact(ref locale) == null) {
                _localizedStrings.Add(localizedString);
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Removes the entry with this exact locale and returns false if there is none. Passing
        /// InvalidLocale throws.
        /// </summary>
        public bool Remove(ref int locale) {
            if (locale == GlobalizedString.InvalidLocale) {
                throw new ArgumentNullException();
            }
            _bestMatch = null;
            LocalizedString localizedString = this.FindExact(ref locale);
            if ((localizedString != null)) {
                _localizedStrings.Remove(localizedString);
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// A nonzero locale does only an exact lookup, returning null if absent and never falling
        /// back. Zero, the default, selects the best match.
        /// </summary>
        public LocalizedString GetString([Optional][DefaultParameterValue(GlobalizedString.InvalidLocale)] ref int locale) {
            if (locale == GlobalizedString.InvalidLocale) {
                return this.FindBestMatch();
            } else {
                return this.FindExact(ref locale);
            }
        }

        public void Dump() {
            foreach (LocalizedString localizedString in _localizedStrings) {
                localizedString.Dump();
            }
        }

        /// <summary>
        /// Maps a specific culture to its parent. For example, 1033 (en-US) has parent 9 (en), so
        /// the result is 9. For 9 itself the parent is the invariant culture (127), so the input 9
        /// is kept. An id that CultureInfo rejects makes this method throw.
        /// </summary>
        private int NeutralLocale(ref int specificLocale) {
            int neutralLocale = specificLocale;
            try {
                CultureInfo cultureInfo = new CultureInfo(specificLocale);
                if ((cultureInfo.Parent.LCID != InvariantLocale)) {
                    neutralLocale = cultureInfo.Parent.LCID;
                }
            } catch (Exception ex) {
                ProjectData.SetProjectError(ex);
                throw ex;
            }
            return neutralLocale;
        }

        /// <summary>
        /// A linear scan that returns the first entry with this locale or null. Because Add keeps
        /// locales unique, there is at most one match.
        /// </summary>
        private LocalizedString FindExact(ref int locale) {
            foreach (LocalizedString localizedString in _localizedStrings) {
                if (localizedString.Locale == locale) {
                    return localizedString;
                }
            }
            return null;
        }

        /// <summary>
        /// With an empty list this returns null and leaves the cache null, so later calls search
        /// again. When two recorded ids are equal, the same lookup simply repeats.
        /// </summary>
        private LocalizedString FindBestMatch() {
            if (_bestMatch != null) {
                return _bestMatch;
            }
            // Find the Inventor locale
            _bestMatch = this.FindExact(ref _inventorLocale);
            if (_bestMatch != null) {
                return _bestMatch;
            }
            // Find the Inventor neutral locale
            _bestMatch = this.FindExact(ref _inventorNeutralLocale);
            if (_bestMatch != null) {
                return _bestMatch;
            }
            // Find the user interface locale
            _bestMatch = this.FindExact(ref _currentUiLocale);
            if (_bestMatch != null) {
                return _bestMatch;
            }
            // Find the user interface neutral locale
            _bestMatch = this.FindExact(ref _currentUiNeutralLocale);
            if (_bestMatch != null) {
                return _bestMatch;
            }
            // Find the current locale
            _bestMatch = this.FindExact(ref _currentLocale);
            if (_bestMatch != null) {
                return _bestMatch;
            }
            // Find the current neutral locale
            _bestMatch = this.FindExact(ref _currentNeutralLocale);
            if (_bestMatch != null) {
                return _bestMatch;
            }
            // Find the installed user interface locale
            _bestMatch = this.FindExact(ref _installedUiLocale);
            if (_bestMatch != null) {
                return _bestMatch;
            }
            // Find the installed user interface neutral locale
            _bestMatch = this.FindExact(ref _installedUiNeutralLocale);
            if (_bestMatch != null) {
                return _bestMatch;
            }
            // Find US English
            int locale = EnglishUsLocale;
            _bestMatch = this.FindExact(ref locale);
            if (_bestMatch != null) {
                return _bestMatch;
            }
            // Find the English locale
            locale = EnglishLocale;
            _bestMatch = this.FindExact(ref locale);
            if (_bestMatch != null) {
                return _bestMatch;
            }
            // The last fallback is the earliest entry still in the list.
            if (_localizedStrings.Count > 0) {
                _bestMatch = (LocalizedString)_localizedStrings[0];
            }
            return _bestMatch;
        }

        private int _inventorLocale = GlobalizedString.InvariantLocale;
        private int _inventorNeutralLocale = GlobalizedString.InvariantLocale;
        private int _currentUiLocale = GlobalizedString.InvariantLocale;
        private int _currentUiNeutralLocale = GlobalizedString.InvariantLocale;
        private int _currentLocale = GlobalizedString.InvariantLocale;
        private int _currentNeutralLocale = GlobalizedString.InvariantLocale;
        private int _installedUiLocale = GlobalizedString.InvariantLocale;
        private int _installedUiNeutralLocale = GlobalizedString.InvariantLocale;
        private ArrayList _localizedStrings;
        private LocalizedString _bestMatch;
    }
}
