/*
 * Holds filter settings for legacy content data: lists of manufacturers, standards and category
 * content to filter by, plus flags for parts, features, empty categories and invisible categories.
 * Only the parts and features flags depend on each other.
 */
namespace LegacyDataTools.ContentCenterObjects
{
    class DBFilter
    {
        string[] m_filterManufacturers;
        string[] m_filterStandards;
        string[] m_filterCategoriesContent;
        bool m_filterParts;
        bool m_filterFeatures;
        bool m_filterEmptyCategories;
        bool m_filterInvisibleCategories;

        public string[] FilterManufacturers 
        {
            get { return m_filterManufacturers; }
            set { m_filterManufacturers = value; }
        }

        public string[] FilterStandsrds 
        {
            get { return m_filterStandards; }
            set { m_filterStandards = value; }
        }

        public string[] FilterCategoriesContent 
        {
            get { return m_filterCategoriesContent;}
            set { m_filterCategoriesContent = value; }
        }

        /// <summary>
        /// Parts and features are kept opposite: setting either one stores the inverse in the
        /// other, so the last one set wins. Both stay false until one of them is set.
        /// </summary>
        public bool FilterParts          
        {
            get { return m_filterParts; }
            set 
            { 
                m_filterParts = value;
                m_filterFeatures = !m_filterParts;
            }
        }

        public bool FilterFeatures
        {
            get { return m_filterFeatures; }
            set 
            { 
                m_filterFeatures = value;
                m_filterParts = !m_filterFeatures;
            }
        }
        
        public bool FilterEmptyCategories
        {
            get {return m_filterEmptyCategories;}
            set {m_filterEmptyCategories = value;}
        }

        public bool FilterInvisibleCategories
        {
            get { return m_filterInvisibleCategories;}
            set { m_filterInvisibleCategories = value;}
        }

    }
}
