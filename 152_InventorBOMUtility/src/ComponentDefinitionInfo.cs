/*
 * Plain holder for one property: its property set id, the name used to identify it, a display name
 * and its value, all set in the constructor and changeable through the matching properties.
 */
using InventorBOMUtility.Properties;

namespace InventorBOMUtility
{
    public class ComponentDefinitionInfo
    {
        PropertySetIdEnum m_propertySetId;
        string m_propertyIdName;
        string m_propertyDisplayName;
        /// <summary>
        /// Typed as object, so any value type is boxed.
        /// </summary>
        object m_propertyValue;


        public ComponentDefinitionInfo(PropertySetIdEnum propertySetId, string propertyIdName, string propertyDisplayName, object propertyValue)
        {
            m_propertySetId = propertySetId;
            m_propertyIdName = propertyIdName;
            m_propertyDisplayName = propertyDisplayName;
            m_propertyValue = propertyValue;

        }

        public PropertySetIdEnum PropertySetId
        {
            get { return m_propertySetId; }
            set { m_propertySetId = value; }
        }


        public string PropertyIdName
        {
            get { return m_propertyIdName; }
            set { m_propertyIdName = value; }
        }


        public string PropertyDisplayName
        {
            get { return m_propertyDisplayName; }
            set { m_propertyDisplayName = value; }
        }


        public object PropertyValue
        {
            get { return m_propertyValue; }
            set { m_propertyValue = value; }
        }


    }
}
