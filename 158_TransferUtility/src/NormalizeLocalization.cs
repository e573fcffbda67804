/*
 * Fills gaps in localized strings so that each of a fixed set of nineteen culture codes has a
 * value. The static constructor builds the shared languages list. NormalizeLanguageSet picks a
 * default value and writes it into every missing or null language of a Hashtable. The category,
 * category-parameter and family-index normalizers copy their value arrays into such a table,
 * normalize it, and rebuild the arrays, and the first two recurse through nested parameters and
 * subcategories.
 */
using System;
using System.Collections;
using FamilyIndex = Connectivity.Content.SchemaObjects.FamilyIndex;

namespace TransferUtility
{
    public class NormalizeLocalization
    {
        #region Members        

        public static readonly string LANGUAGE_CS_CZ = "cs-cz";
        public static readonly string LANGUAGE_DA_DK = "da-dk";
        public static readonly string LANGUAGE_DE_DE = "de-de";
        public static readonly string LANGUAGE_EN_US = "en-us";
        public static readonly string LANGUAGE_ES_ES = "es-es";
        public static readonly string LANGUAGE_FI_FI = "fi-fi";
        public static readonly string LANGUAGE_FR_FR = "fr-fr";
        public static readonly string LANGUAGE_HU_HU = "hu-hu";
        public static readonly string LANGUAGE_IT_IT = "it-it";
        public static readonly string LANGUAGE_JA_JP = "ja-jp";
        public static readonly string LANGUAGE_KO_KR = "ko-kr";
        public static readonly string LANGUAGE_PL_PL = "pl-pl";
        public static readonly string LANGUAGE_PT_BR = "pt-br";
        public static readonly string LANGUAGE_PT_PT = "pt-pt";
        public static readonly string LANGUAGE_RU_RU = "ru-ru";
        public static readonly string LANGUAGE_SL_SI = "sl-si";
        public static readonly string LANGUAGE_SV_SE = "sv-se";
        public static readonly string LANGUAGE_ZH_CN = "zh-cn";
        public static readonly string LANGUAGE_ZH_TW = "zh-tw";

        /// <summary>
        /// Must match the number of entries added to languages; the normalizers treat an array of
        /// exactly this length as already complete.
        /// </summary>
        public static readonly int LANGUAGES_COUNT = 19;
        
        /// <summary>
        /// Filled once by the static constructor in the constants' order; NormalizeLanguageSet
        /// walks it to decide which keys to fill.
        /// </summary>
        public static ArrayList languages;
        
        static NormalizeLocalization()
        {
            languages = new ArrayList(LANGUAGES_COUNT);
            languages.Add(LANGUAGE_CS_CZ);
            languages.Add(LANGUAGE_DA_DK);
            languages.Add(LANGUAGE_DE_DE);
            languages.Add(LANGUAGE_EN_US);
            languages.Add(LANGUAGE_ES_ES);
            languages.Add(LANGUAGE_FI_FI);
            languages.Add(LANGUAGE_FR_FR);
            languages.Add(LANGUAGE_HU_HU);
            languages.Add(LANGUAGE_IT_IT);
            languages.Add(LANGUAGE_JA_JP);
            languages.Add(LANGUAGE_KO_KR);
            languages.Add(LANGUAGE_PL_PL);
            languages.Add(LANGUAGE_PT_BR);
            languages.Add(LANGUAGE_PT_PT);
            languages.Add(LANGUAGE_RU_RU);
            languages.Add(LANGUAGE_SL_SI);
            languages.Add(LANGUAGE_SV_SE);
            languages.Add(LANGUAGE_ZH_CN);
            languages.Add(LANGUAGE_ZH_TW);
        }
        #endregion
        #region Public methods

        /// <summary>
        /// Works in place on the given table. For example, {"en-us":"Door","fr-fr":null} yields the
        /// default "Door", which replaces fr-fr's null and is added for the other 17 codes, ending
        /// with 19 entries. Keys outside the list are kept, so the count can exceed 19. If no
        /// non-null value exists, the default stays String.Empty.
        /// </summary>
        public static void NormalizeLanguageSet(ref Hashtable allLanguages)
        {
            string value = String.Empty;
            //first, we retrieve a value using 'en-us' and if there no such localization we 
            // use first locale from the list and this value will be use as default value
            //(i.e something very common)
            if (allLanguages.ContainsKey(LANGUAGE_EN_US))
            {
                if (allLanguages[LANGUAGE_EN_US] != null)
                    value = Convert.ToString(allLanguages[LANGUAGE_EN_US]);
            }
            else
            {
                // Hashtable enumeration order is not insertion order, so "first" here means
                // whichever non-null value the table yields first.
                IEnumerator enValues = allLanguages.Values.GetEnumerator();
                while (enValues.MoveNext())
                {
                    if (enValues.Current != null)
                    {
                        value = (string)enValues.Current;
                        break;
                    }
                }
            }

            //fill the localized values using this default value
            foreach (string lang in languages)
            {
                if (!allLanguages.ContainsKey(lang) || (allLanguages[lang] == null))
                    allLanguages[lang] = value;
            }
        }


        #endregion //public methods

        #region Private methods
        /// <summary>
        /// Skips arrays that already hold LANGUAGES_COUNT entries, without checking which languages
        /// they contain. Codes are lower-cased so mixed-case input matches the list. Two entries
        /// with the same code after lower-casing make Hashtable.Add throw ArgumentException.
        /// </summary>
        private static void NormalizeLocalizedValues(ref ProxyContent.Content.Value[] vals)
        {
            if (vals.Length != LANGUAGES_COUNT)
            {
                Hashtable lstValues = new Hashtable();
                foreach (ProxyContent.Content.Value val in vals)
                    lstValues.Add(val.lang.ToLower(), val.Value1);

                NormalizeLanguageSet(ref lstValues);
                // The rebuilt array follows Hashtable enumeration order, not the order of the
                // languages list.
                vals = new ProxyContent.Content.Value[lstValues.Count];
                int i = 0;
                foreach (DictionaryEntry entry in lstValues)
                {
                    vals[i] = new ProxyContent.Content.Value();
                    vals[i].lang = (string)entry.Key;
                    vals[i++].Value1 = (string)entry.Value;
                }
            }
        }

        #endregion //private methods

        #region Public methods
        /// <summary>
        /// Recursive: normalizes the category's own names in place, then each parameter, then each
        /// subcategory.
        /// </summary>
        public static void NormalizeCategoryLocalization(ref ProxyContent.Content.Category cat)
        {
            // An empty array has fewer than 19 entries, so it is expanded to all 19 codes filled
            // with String.Empty. This guarantees that DisplayName[0] exists below.
            if (cat.DisplayName == null)
                cat.DisplayName = new ProxyContent.Content.Value[0];
            NormalizeLocalizedValues(ref cat.DisplayName);
            // The single display name is derived only when it is absent. The en-us entry is
            // preferred, else the first array entry. The match against "en-us" is case-sensitive.
            if (cat.DisplayName1 == null)
            {
                foreach (ProxyContent.Content.Value val in cat.DisplayName)
                {
                    if (val.lang == LANGUAGE_EN_US)
                    {
                        cat.DisplayName1 = val.Value1;
                        break;
                    }
                }
                if (cat.DisplayName1 == null)
                    cat.DisplayName1 = cat.DisplayName[0].Value1;
            }

            if (cat.CategoryParameter != null)
            {
                for (int i = 0; i < cat.CategoryParameter.Length; i++)
                    NormalizeCategoryParameterLocalization(ref cat.CategoryParameter[i]);
            }
            
            if (cat.Subcategories != null)
            {
                for (int i = 0; i < cat.Subcategories.Length; i++)
                    NormalizeCategoryLocalization(ref cat.Subcategories[i]);
            }
        }

        /// <summary>
        /// Follows the same steps as the category method, then recurses through nested parameters
        /// in CategoryParameter1.
        /// </summary>
        public static void NormalizeCategoryParameterLocalization(ref ProxyContent.Content.CategoryParameter catParameter)
        {           
            NormalizeLocalizedValues(ref catParameter.DisplayName);
            if (catParameter.DisplayName1 == null)
            {
                foreach (ProxyContent.Content.Value val in catParameter.DisplayName)
                {
                    if (val.lang == LANGUAGE_EN_US)
                    {
                        catParameter.DisplayName1 = val.Value1;
                        break;
                    }
                }
                if (catParameter.DisplayName1 == null)
                    catParameter.DisplayName1 = catParameter.DisplayName[0].Value1;
            }

            if (catParameter.CategoryParameter1 != null)
            {
                for (int i = 0; i < catParameter.CategoryParameter1.Length; i++)
                    NormalizeCategoryParameterLocalization(ref catParameter.CategoryParameter1[i]);
            }
        }

        /// <summary>
        /// Language codes are used as given here, with no lower-casing, so they must already be in
        /// the list's lower-case form to count as present.
        /// </summary>
        public static void NormalizeFamilyIndexLocalization(ref FamilyIndex.@string strs)
        {
            if (strs.value == null)
                strs.value = new FamilyIndex.value[0];
            if (strs.value.Length == LANGUAGES_COUNT)
                return;  //all localized - already done

            Hashtable lstValues = new Hashtable();
            foreach (FamilyIndex.value val in strs.value)
                lstValues.Add(val.lang, val.Value);

            NormalizeLanguageSet(ref lstValues);
            strs.value = new FamilyIndex.value[lstValues.Count];            
            int i = 0;
            foreach (DictionaryEntry entry in lstValues)
            {
                strs.value[i] = new FamilyIndex.value();
                strs.value[i].lang = (string)entry.Key;
                strs.value[i++].Value = (string)entry.Value;
            }
        }

        #endregion //public methods
    }
}
