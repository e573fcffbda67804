/*
 * Holds category parameters: CategoryParameters is an ordered list with lookup by InternalName,
 * and CategoryParameter describes one parameter's data type, flags, localized names, attributes
 * and nested sub-parameters. A parameter is either a definition, whose values come straight from
 * its schema entry, or a link that names a definition. A link finds its definition by InternalName
 * through its category's GetParameter, copies the definition's values, then overlays its own
 * settings. Schema loading flows from the list constructor into each parameter's
 * LoadFromSchemaParameter, which recurses into sub-parameters. Units, custom flag, key weight and
 * default value are kept under reserved keys in the attribute dictionary rather than in fields.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using CCServerProxies.Content;
using Connectivity.Content.SchemaObjects.Categories;


namespace Connectivity.Library.Common.ContentCenter.Objects
{
    /// <summary>
    /// Typed wrapper over CollectionBase. Entries keep insertion order and duplicates are allowed,
    /// so name lookups return the first match.
    /// </summary>
    public class CategoryParameters : CollectionBase
    {
        public CategoryParameters()
        : base()
        {
        }

        /// <summary>
        /// The category argument is not stored; the parent link lives on each parameter instead.
        /// </summary>
        public CategoryParameters(Category parentCat)
            : base()
        {
        }

        /// <summary>
        /// Reads parentCatParam.ParentCategory, so a null argument throws NullReferenceException.
        /// </summary>
        public CategoryParameters(CategoryParameter parentCatParam)
            : this(parentCatParam.ParentCategory)
        { }

        public CategoryParameters(CategoryParameterType[] schemaParams, Category parentCat)
            : this()
        {
            LoadFromSchemaParameters(schemaParams, parentCat);
        }
        
        public  int Length
        {
            get
            {
                // Same value as Count.
                return base.Count;
            }
        }

        public CategoryParameter this[int i]
        {
            get
            {
                return (CategoryParameter)base.List[i];
            }
            set
            {
                base.List[i] = value;
            }
        }

        public CategoryParameter this[Guid name]
        {
            get
            {
                // Linear scan in list order over direct entries only. Returns the first parameter
                // with a matching InternalName, or null; FindByInternalName also searches
                // sub-parameters.
                IEnumerator enumerator = GetEnumerator();

                CategoryParameter catParam;

                while (enumerator.MoveNext())
                {
                    catParam = (CategoryParameter)enumerator.Current;

                    if (catParam.InternalName == name)
                    {
                        return catParam;
                    }
                }

                return null;
            }
        }


        public int Add(CategoryParameter value)
        {
            // CollectionBase rejects a null value with ArgumentNullException.
            return base.List.Add(value);
        }

        public void Add(CategoryParameter[] values)
        {
            // A null array is ignored; elements are added one by one in array order.
            if (values == null)
                return;

            foreach (CategoryParameter param in values)
                Add(param);
        }

        public bool Contains(CategoryParameter value)
        {
            return base.List.Contains(value);
        }

        public CategoryParameter FindByInternalName(Guid internalName)
        {
            return FindByInternalName(internalName, true);
        }

        /// <summary>
        /// Checks every direct entry first, then descends depth-first into each entry's
        /// sub-parameters in list order. For entries A (with sub-parameter A1) and B, when B
        /// matches it is returned without visiting A1; when only A1 matches, it is found on the
        /// second pass.
        /// </summary>
        public CategoryParameter FindByInternalName(Guid internalName, bool bDeep)
        {
            CategoryParameters subCatParams;
            CategoryParameter foundSubParam;

            foreach (CategoryParameter catParam in this.List)
            {
                if (catParam.InternalName == internalName)
                    return catParam;
            }

            if (bDeep)
            {
                foreach (CategoryParameter catParam in this.List)
                {
                    subCatParams = catParam.SubParameters;

                    if (subCatParams != null)
                    {
                        foundSubParam = subCatParams.FindByInternalName(internalName, true);
                        if (foundSubParam != null)
                        {
                            return foundSubParam;
                        }                       
                    }
                }
            }

            return null;
        }

        public CategoryParameter[] ToArray()
        {
            // Copies entries in list order into a new array sized to Count; an empty list gives an
            // empty array.
            CategoryParameter[] outputArray = new CategoryParameter[this.Count];

            int counter = 0;
            IEnumerator catParamEnumerator = this.GetEnumerator();
            while (catParamEnumerator.MoveNext())
            {
                outputArray[counter++] = (CategoryParameter)catParamEnumerator.Current;
            }
            return outputArray;
        }

        /// <summary>
        /// Each parameter is built with the category as its parent and resolves its definition link
        /// as it is constructed, in schema order, through that category and its ancestors.
        /// </summary>
        private void LoadFromSchemaParameters(CategoryParameterType[] schemaParams, Category parentCat)
        {
            if (schemaParams == null)
                return;

            foreach (Connectivity.Content.SchemaObjects.Categories.CategoryParameterType param in schemaParams)
                Add(new CategoryParameter(param, parentCat));
        }


    }

    public class CategoryParameter
    {
        /// <summary>
        /// Reserved attribute keys. Because StringDictionary keys are case-insensitive, schema
        /// attributes with these names in any casing collide with them.
        /// </summary>
        public const string UnitsAttributeName = "_Units";
        public const string IsCustomAttributeName = "_IsCustom";
        public const string KeyWeightAttributeName = "_KeyWeight";
        public const string DefaultValueAttributeName = "_DefaultValue";

        Guid m_internalName;
        string m_type;
        LocalizedNameDictionary m_displayNames = new LocalizedNameDictionary();
        StringDictionary m_attributes = new StringDictionary();
        Guid m_displayNameId;
        string m_displayName;
        Category m_parent;
        /// <summary>
        /// The definition this parameter was copied from. Null for definitions, and for links whose
        /// definition was not found.
        /// </summary>
        CategoryParameter m_baseParam;
        Guid m_baseParamName = Guid.Empty;
        /// <summary>
        /// Set by AddSubParameter on each child; null for top-level parameters.
        /// </summary>
        CategoryParameter m_parentCatParam;
        CategoryParameters m_subCatParams;
        bool m_isLocalizable = false;
        bool m_isModifier = false;
        bool m_isOptional = false;
        bool m_isDefOnly = false;
        bool m_noIndex = false;
        

        public CategoryParameter()
        {
        }

        public CategoryParameter(Category parentCat)
            : this()
        {
            m_parent = parentCat;
        }

        public CategoryParameter(CategoryParameterType schemaParam, Category parentCat)
            :this(parentCat)
        {
            LoadFromSchemaParameter(schemaParam);
        }
        
        public Guid ServerInternalName
        {
            get
            {
                return m_internalName;
            }
            set
            {
                m_internalName = value;
            }
        }


        public Guid InternalName
        {
            get
            {
                return ServerInternalName;
            }
            set
            {
                ServerInternalName = value;
            }
        }

        
        /// <summary>
        /// DataType and Type are two names for the same m_type field.
        /// </summary>
        public string DataType
        {
            get
            {
                return m_type;
            }
            set
            {
                m_type = value;
            }
        }

        public StringDictionary Attributes
        {
            get
            {
                return m_attributes;
            }
            set
            {
                m_attributes = value;
            }
        }

        public string Units
        {
            get
            {
                // Read directly from the attribute dictionary, so null when the key is absent.
                return m_attributes[UnitsAttributeName];
            }
            set
            {
                // Removed first because StringDictionary.Add throws when the key already exists.
                if (m_attributes.ContainsKey(UnitsAttributeName))
                {
                    m_attributes.Remove(UnitsAttributeName);
                }

                m_attributes.Add(UnitsAttributeName, value);
            }
        }

        public bool NoIndex
        {
            get
            {
                return m_noIndex;
            }
            set
            {
                m_noIndex = value;
            }
        }

        public bool IsCustom
        {
            get
            {
                if (m_attributes.ContainsKey(IsCustomAttributeName))
                {
                    string strIsCustom = m_attributes[IsCustomAttributeName];

                    // Case-insensitive, so both "true" and the "True" written by bool.ToString
                    // count. A missing key or any other text gives false.
                    if (string.Compare(strIsCustom, "true", true) == 0)
                        return true;
                }

                return false;
            }
        }

        public bool IsDefinitionOnly
        {
            get
            {
                return m_isDefOnly;
            }
            set
            {
                m_isDefOnly = value;
            }
        }

        public string DisplayNameIdStr
        {
            get
            {
                // Unlike Category.DisplayNameIdStr, an empty id is not turned into null here, so
                // ObjectMarshaler always sends a string for parameters.
                return m_displayNameId.ToString();
            }
            set
            {
                m_displayNameId = value == null ? Guid.Empty : new Guid(value);
            }
        }

        public Guid DisplayNameId
        {
            get
            {
                return m_displayNameId;
            }
            set
            {
                m_displayNameId = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return m_displayName;
            }
            set
            {
                m_displayName = value;
            }
        }

        public string Type
        {
            get
            {
                return m_type;
            }
            set
            {
                m_type = value;
            }
        }

        public bool IsLocalizable
        {
            get
            {
                return m_isLocalizable;
            }
            set
            {
                m_isLocalizable = value;
            }
        }

        public bool IsModifier
        {
            get
            {
                return m_isModifier;
            }
            set
            {
                m_isModifier = value;
            }
        }

        public bool IsOptional
        {
            get
            {
                return m_isOptional;
            }
            set
            {
                m_isOptional = value;
            }
        }

        public bool Required
        {
            get
            {
                // The inverse of IsOptional; there is no separate setter.
                return !this.IsOptional;
            }
        }

        public CategoryParameter BaseCategoryParameter
        {
            get
            {
                return m_baseParam;
            }
            set
            {
                m_baseParam = value;
            }
        }

        public Guid BaseCategoryParameterName
        {
            get
            {
                return m_baseParamName;
            }
            set
            {
                m_baseParamName = value;
            }
        }

        public bool HasSubParameters
        {
            get
            {
                return m_subCatParams != null && m_subCatParams.Count > 0;
            }
        }

        public CategoryParameters SubParameters
        {
            get
            {
                return m_subCatParams;
            }
            set
            {
                m_subCatParams = value;
            }
        }

        /// <summary>
        /// Read-only alias of SubParameters.
        /// </summary>
        public CategoryParameters Parameters
        {
            get
            {
                return this.SubParameters;
            }
        }

        public Category ParentCategory
        {
            get
            {
                return m_parent;
            }
            set
            {
                m_parent = value;
            }
        }

        public CategoryParameter ParentCategoryParameter
        {
            get
            {
                return m_parentCatParam;
            }
            set
            {
                m_parentCatParam = value;
            }
        }

        public LocalizedNameDictionary DisplayNames
        {
            get
            {
                return m_displayNames;
            }
            set
            {
                m_displayNames = value;
            }
        }

        public string GetDisplayName(string lang)
        {
            // Null once DisplayNames has been set to null, which ObjectMarshaler does when the
            // proxy carries no names.
            if (m_displayNames != null)
                return m_displayNames[lang];

            return null;
        }

        /// <summary>
        /// There is no null check, so a null subParam is rejected by the collection's Add. The
        /// child is given this parameter's category as its ParentCategory, not this parameter.
        /// </summary>
        public void AddSubParameter(CategoryParameter subParam)
        {

            if (m_subCatParams == null)
            {
                m_subCatParams = new CategoryParameters(this);
            }

            m_subCatParams.Add(subParam);
            subParam.ParentCategoryParameter = this;
            subParam.ParentCategory = this.ParentCategory;
        }

        /// <summary>
        /// Starts a link from its definition by copying the type and flags, forcing NoIndex to true
        /// and IsDefinitionOnly to false. The display-name dictionary is shared by reference, so a
        /// name added through either parameter shows in both, while attributes are copied entry by
        /// entry into this parameter's own dictionary.
        /// </summary>
        private void CopyValues(CategoryParameter baseParam)
        {
            m_isDefOnly = false;
            m_noIndex = true;
            m_type = baseParam.m_type;
            m_isLocalizable = baseParam.m_isLocalizable;
            m_isModifier = baseParam.m_isModifier;
            m_isOptional = baseParam.m_isOptional;

            // template parameter always retains its identity
            m_displayNameId = baseParam.m_displayNameId;
            m_displayNames = baseParam.m_displayNames;

            foreach (DictionaryEntry de in baseParam.m_attributes)
            {
                // Add throws on an existing key, but at this point in schema loading m_attributes
                // is still empty.
                m_attributes.Add((string)de.Key, (string)de.Value);
            }
        }


        private void LoadFromSchemaParameter(CategoryParameterType schemaParam)
        {
            // The schema InternalName must parse as a Guid, or the constructor throws.
            this.InternalName = new Guid(schemaParam.InternalName);
            
            if (schemaParam.DefinitionInternalName != null)
            {
                Guid defLink = new Guid(schemaParam.DefinitionInternalName);
                // Searches the owning category's parameters, then its ancestors. Needs
                // ParentCategory, which the schema constructor sets before calling this method.
                m_baseParam = ParentCategory.GetParameter(defLink, true);
                if (m_baseParam == null)
                    return; // cannot find definion link
                CopyValues(m_baseParam);
                if (schemaParam.IsCustomSpecified == true)
                    m_attributes[IsCustomAttributeName] = schemaParam.IsCustom.ToString();
                if (schemaParam.DefaultValue != null)
                    m_attributes[DefaultValueAttributeName] = schemaParam.DefaultValue;
                if (schemaParam.KeyWeightSpecified == true)
                    m_attributes[KeyWeightAttributeName] = schemaParam.KeyWeight.ToString();
            }
            else 
            {
                this.IsDefinitionOnly = schemaParam.IsDefinitionOnly;
                this.IsLocalizable = schemaParam.IsLocalizable;
                this.NoIndex = schemaParam.NoIndex;
                // The schema data type is kept in its string form.
                this.Type = schemaParam.DataType.ToString();

                if (schemaParam.Units != null)
                    m_attributes[UnitsAttributeName] = schemaParam.Units;

                if (schemaParam.DisplayName != null)
                {
                    foreach (Connectivity.Content.SchemaObjects.Categories.LocalString localDispName in schemaParam.DisplayName)
                    {
                        m_displayNames.Add(localDispName.lang, localDispName.Value);
                    }
                }

                if (schemaParam.Attributes != null)
                {
                    foreach (Connectivity.Content.SchemaObjects.Categories.AttributeType attrib in schemaParam.Attributes)
                    {
                        // Add runs after the Units indexer, so a schema attribute named _Units in
                        // any casing throws ArgumentException.
                        m_attributes.Add(attrib.Name, attrib.Value);
                    }
                }
            }

            // These apply to both definitions and links. The Specified flags tell an absent value
            // apart from false or zero.
            if (schemaParam.IsOptionalSpecified == true)
                m_isOptional = schemaParam.IsOptional;

            if (schemaParam.IsCustomSpecified == true)
                m_attributes[IsCustomAttributeName] = schemaParam.IsCustom.ToString();

            if (schemaParam.KeyWeightSpecified == true)
                m_attributes[KeyWeightAttributeName] = schemaParam.KeyWeight.ToString();

            if (schemaParam.DefaultValue != null)
                m_attributes[DefaultValueAttributeName] = schemaParam.DefaultValue;


            if (schemaParam.CategoryParameter != null)
            {
                foreach (CategoryParameterType subParamType in schemaParam.CategoryParameter)
                {
                    // Sub-parameters are built with this parameter's category, so their own
                    // definition links resolve through category-level parameters rather than
                    // sibling sub-parameters. AddSubParameter then sets their parent parameter.
                    AddSubParameter(new CategoryParameter(subParamType, this.m_parent));
                }
            }

        }

    }
}
