/*
 * Models one node of a content category tree: identity fields, localized display names, an
 * attribute dictionary, optional icon bytes, its own parameters and its child categories, plus a
 * link to its parent. A tree is built either from schema objects through the three-argument
 * constructor, which recursively loads parameters and subcategories, or by ObjectMarshaler setting
 * properties one at a time. Parent links drive every upward operation: CategoryPath, Path,
 * VisitParents and the ancestor search in GetParameter all follow m_parentCategory until it is
 * null. AddParameter and AddSubcategory create their collections on first use and set the
 * back-reference on the item they add.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Xml;
using CCServerProxies.Content;
using Connectivity.Content.SchemaObjects.Categories;


namespace Connectivity.Library.Common.ContentCenter.Objects
{
	/// <summary>
	/// Content - Object for Content Center.
	/// </summary>

	public class Category 
	{
        
        #region Public Structs And Delegates
        /// <summary>
        /// Utility data structure for convinient passing of attributes with parameters
        /// </summary>
        public class CategoryAttribute
        {
            public string Name;
            public string Value;
            
            public CategoryAttribute() { }

            public CategoryAttribute(string name, string value)
            {
                Name = name;
                Value = value;
            }
        }

        /// <summary>
        /// Called by VisitParents once per ancestor. The category passed in is always an ancestor,
        /// never the category on which VisitParents was called.
        /// </summary>
        public delegate void CategoryVisitor(Category category);

        #endregion

        #region Public Constants
        
        /// <summary>
        /// A special category attribute that's host dependent. It's purpose
        /// is to serve as a storage area for host specific metadata that's
        /// only known by a particular host and is critical for the proper 
        /// functioning of the host authoring process.
        /// 
        /// Currently, only one Inventor specific metadata block is known:
        ///     "PartsList" - property sheet path for IPM Native part lists
        /// 
        /// This section may evolve to be a mixture of XML and other serialized
        /// data structures
        /// </summary>	
        public const string SpecialAuthoringAttributeName = "_SpecialAuthoring";

		#endregion

        #region Private Members
        /// <summary>
        /// VisitParents stores its visitor here, both on the category it is called on and, through
        /// its recursion, on each ancestor.
        /// </summary>
        private CategoryVisitor m_catVisitor = null;
        
        private long m_id;
        private string m_domainName;
        private Guid m_internalName;
        private bool m_isDomainCategory = false;
        /// <summary>
        /// Raw icon file bytes. Icon, IconDataString and IconData are three views of this one
        /// field, so setting any of them replaces what the other two return.
        /// </summary>
        private byte[] m_iconBytes = null;

        /// <summary>
        /// StringDictionary compares keys case-insensitively, and its Add throws ArgumentException
        /// on a key that already exists, which matters when schema attributes are loaded.
        /// </summary>
        private StringDictionary m_attributes = new StringDictionary();
        
        /// <summary>
        /// Null until a parameter is added or loaded. HasParameters and ParametersArray treat null
        /// as having no parameters.
        /// </summary>
        private CategoryParameters m_catParams;

        private Categories m_subcategories;
        private Category m_parentCategory;
        
        private LocalizedNameDictionary m_displayNames = new LocalizedNameDictionary();
        private Guid m_displayNameId;

        private string m_displayName;
        

        Guid m_revisionGuid = Guid.Empty;

        #endregion

        public Category() : base()
        {
        }

        public Category(Category parent) : this()
        {
            m_parentCategory = parent;
        }

        /// <summary>
        /// The chained constructor sets the parent before loading starts, so definition-link
        /// lookups made during loading can already climb to ancestors.
        /// </summary>
        public Category(CategoryType schemaCat, Category parent,IPathResolver iconPathResolver) : this(parent)
        {
            LoadFromSchemaCategory(schemaCat, iconPathResolver);
        }
        
        /// <summary>
        /// id of this category. this will be used in logical image.
        /// <remarks>name already used in classificaiton</remarks>
        /// </summary>
        public long Id
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        public Category Parent
        {
            get { return m_parentCategory; }
            set { m_parentCategory = value; }
        }

        public string DomainName
        {
            get
            {
                return m_domainName;
            }
            set
            {
                m_domainName = value;
            }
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


        /// <summary>
        /// Alias of ServerInternalName; both read and write m_internalName.
        /// </summary>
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


        public string DisplayNameIdStr
        {
            get
            {
                // An unset id (Guid.Empty) is reported as null. Setting null stores Guid.Empty,
                // and a malformed string makes the Guid constructor throw FormatException.
                if (m_displayNameId == Guid.Empty)
                    return null;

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

        public Guid Revision
        {
            get
            {
                return m_revisionGuid;
            }
            set
            {
                m_revisionGuid = value;
            }
        }

        public bool IsDomainCategory
        {
            get
            {
                return m_isDomainCategory;
            }
            set
            {
                m_isDomainCategory = value;
            }
        }

        public bool HasParameters
        {
            get
            {
                // False both when no collection exists and when the collection is empty.
                return m_catParams != null && m_catParams.Count > 0;
            }
        }

        /// <summary>
        /// Utility array access property to the category parameters.
        /// Normally this property is to be used by code that wants to access the parameters
        /// directly for a faster performance.
        /// </summary>
        public CategoryParameter[] ParametersArray
        {
            get
            {
                if (m_catParams != null)
                {
                    // Returns a new array, so changing the array does not change the collection.
                    return m_catParams.ToArray();
                }

                return null;
            }
            set
            {
                // Null clears all parameters. A non-null array is appended to any existing
                // parameters rather than replacing them, and the ParentCategory of the added items
                // is left as it was.
                if (value == null)
                {
                    m_catParams = null;
                    return;
                }

                if (m_catParams == null)
                {
                    m_catParams = new CategoryParameters(this);
                }

                m_catParams.Add(value);
            }
        }

        public CategoryParameters Parameters
        {
            get
            {
                return this.m_catParams;
            }
            set
            {
                m_catParams = value;
            }
        }

        /// <summary>
        /// Icon for this category.
        /// </summary>
        public System.Drawing.Icon Icon
        {
            get
            {
                if (m_iconBytes == null)
                    return null;

                // Builds a new Icon from the stored bytes on every read. If the bytes are not a
                // valid icon, the exception is swallowed and null is returned.
                MemoryStream iconStream = new MemoryStream(m_iconBytes);
                Icon iconToReturn = null;
                try
                {
                    iconToReturn = new Icon(iconStream);
                }
                catch (Exception)
                {
                }

                return iconToReturn;
            }
            set
            {
                if (value == null)
                {
                    m_iconBytes = null;
                    return;
                }

                // m_iconBytes is assigned only after Icon.Save succeeds, so a failed save keeps
                // the previous bytes.
                MemoryStream iconStream = null;
                try
                {
                    iconStream = new MemoryStream();
                    value.Save(iconStream);

                    m_iconBytes = iconStream.ToArray();
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (iconStream != null)
                        iconStream.Close();
                }
            }
        }

        /// <summary>
        /// This is a temporary property to make new COAs work with old Data Base schema. 
        /// </summary>
        public string IconDataString
        {
            get
            {
                if (m_iconBytes == null)
                    return null;

                // The Base64 form of the same bytes, which ObjectMarshaler sends as the proxy
                // Icon. On set, a malformed string makes Convert.FromBase64String throw
                // FormatException.
                return Convert.ToBase64String(m_iconBytes);
            }
            set
            {
                m_iconBytes = 
                    (value == null) ? null : 
                        (Convert.FromBase64String(value));
            }
        }

        public byte[] IconData
        {
            get
            {
                return m_iconBytes;
            }
            set
            {
                m_iconBytes = value;
            }
        }

        /// <summary>
        /// Access to the categories within a category.  
        /// 
        /// Within a category this property provides access to any child 
        /// categories.  Within a COAs file this property supplies the root
        /// set of categories. 
        /// </summary>
        public Categories SubCategories
        {
            get
            {
                return this.m_subcategories;
            }
            set
            {
                m_subcategories = value;
            }
        }

        /// <summary>
        /// Read-only alias of SubCategories.
        /// </summary>
        public Categories Categories
        {
            get
            {
                return this.SubCategories;
            }
        }


		/// <summary>
		/// Contains the category hierarchy that leads up to this category.  
        /// 
		/// The first entry in the collection is the root category (or domain)
		/// with each subsequent category containing one less coordinate that
		/// the current category.  The last entry is equal to this category.  
		/// </summary>
		public Category[] CategoryPath
		{
			get
			{
                // AddToPath pushes this category first and each ancestor after it, so the root
                // ends up on top, and Stack.CopyTo copies from the top down. For root R, child A
                // and grandchild B, B pushes B, A, R and the result is [R, A, B].
                Stack path = new Stack();

                this.AddToPath(path);

                Category[] catPath = new Category[path.Count];
                path.CopyTo(catPath, 0);

                return catPath;
			}
		}


        /// <summary>
        /// Pushes this category, then recurses into the parent until it reaches a category with no
        /// parent.
        /// </summary>
        private void AddToPath(Stack path)
        {
            path.Push(this);

            if (m_parentCategory != null )
                m_parentCategory.AddToPath(path);
        }


        public void AddParameter(CategoryParameter param)
        {
            // Null is ignored. Unlike ParametersArray and SetParameters, this method also points
            // the parameter's ParentCategory at this category.
            if (param == null)
                return;

            if (m_catParams == null)
            {
                m_catParams = new CategoryParameters(this);
            }

            this.m_catParams.Add(param);
            param.ParentCategory = this;

        }

        public void AddSubcategory(Category subcat)
        {
            if (subcat == null)
                return;

            if (m_subcategories == null)
            {
                m_subcategories = new Categories(this);
            }

            this.SubCategories.Add(subcat);
            // Setting Parent makes the child's path, visits and ancestor parameter search climb
            // through this category. The child is not taken out of any earlier parent's
            // collection.
            subcat.Parent = this;

        }

        /// <summary>
        /// Clears the child's Parent link and removes the child from SubCategories, which must
        /// already exist.
        /// </summary>
        public void RemoveSubcategory(Category subcat)
        {
            if (subcat == null)
                return;

            subcat.Parent = null;
            this.SubCategories.Remove(subcat);
        }

        public void RemoveFromParent()
        {
            if (this.Parent != null)
            {
                this.Parent.RemoveSubcategory(this);
            }
        }

        public string[] Path
        {
            get
            {
                Category[] path = this.CategoryPath;

                string[] pathToReturn = new string[path.Length];

                for( int i = 0; i < path.Length; i++ )
                {
                    // Same order as CategoryPath, root first, holding each category's DisplayName.
                    // Schema loading fills DisplayNames but not DisplayName, so these entries stay
                    // null for categories loaded that way.
                    pathToReturn[i] = path[i].DisplayName;
                }

                return pathToReturn;
            }
        }

        /// <summary>
        /// Visits ancestors only. With bTopDown true, the recursion reaches the root before any
        /// call, so the visitor sees the root first and the direct parent last; with false, the
        /// order is reversed. For R &gt; A &gt; B, B.VisitParents(true, v) calls v(R) then v(A),
        /// and false calls v(A) then v(R).
        /// </summary>
        public void VisitParents(bool bTopDown, CategoryVisitor visitor)
        {
            this.m_catVisitor = visitor;

            if (bTopDown)
            {
                if (m_parentCategory != null)
                {
                    m_parentCategory.VisitParents(bTopDown, visitor);

                    visitor(m_parentCategory);
                }
            }
            else
            {
                if (m_parentCategory != null)
                {
                    visitor(m_parentCategory);

                    m_parentCategory.VisitParents(bTopDown, visitor);
                }
            }
        }

        public string GetDisplayName(string lang)
        {
             // Looks up one language in DisplayNames. What a missing language returns is decided
             // by LocalizedNameDictionary.
             return m_displayNames[lang];
        }

        public void SetParameters(CategoryParameter[] catParams)
        {
            // The collection is created even when catParams is null, so HasParameters still
            // reports false but Parameters is no longer null.
            if (m_catParams == null)
            {
                m_catParams = new CategoryParameters(this);
            }

            // Appends to any existing parameters, and does not change the items' ParentCategory.
            this.m_catParams.Add(catParams);
        }

        /// <summary>
        /// Matches by InternalName among this category's top-level parameters only, not their
        /// sub-parameters. If requested, it repeats the search on each ancestor in turn, so the
        /// nearest match wins and a parameter here hides one with the same name higher up.
        /// </summary>
        public CategoryParameter GetParameter(Guid parameterName, bool searchAncestors)
        {
            // first search own params
            if (m_catParams != null)
            {
                CategoryParameter param = m_catParams[parameterName];

                if (param != null)
                {
                    return param;
                }
            }

            // if not found and the flag is set - search ancestors
            if (searchAncestors && m_parentCategory != null)
            {
                return m_parentCategory.GetParameter(parameterName, true);
            }

            // else param is not found
            return null;
        }

        /// <summary>
        /// Order matters: m_catParams is assigned before the subcategories are built, so any
        /// GetParameter call made while they load already sees these parameters. Parameters of this
        /// same block are built into a collection that is not yet assigned, so a definition link
        /// between two of them resolves only against ancestors.
        /// </summary>
        private void LoadFromSchemaCategory(CategoryType schemaCat, IPathResolver iconPathResolver)
        {
            // The schema InternalName must parse as a Guid, or the constructor throws and loading
            // stops.
            this.InternalName = new Guid(schemaCat.InternalName);

            if (schemaCat.DisplayName != null)
            {
                foreach (Connectivity.Content.SchemaObjects.Categories.LocalString displayName in schemaCat.DisplayName)
                {
                    m_displayNames.Add(displayName.lang, displayName.Value);
                }
            }

            this.m_isDomainCategory = schemaCat.IsDomain;

            if (schemaCat.Icon != null && schemaCat.Icon.Length > 0 && iconPathResolver != null)
            {
                string iconPath = iconPathResolver.ResolvePath(schemaCat.Icon);

                // A resolved path that does not exist leaves the icon unset. An existing file that
                // is not a valid icon makes the Icon constructor throw.
                if (File.Exists(iconPath))
                {
                    this.Icon = new Icon(iconPath);
                }
            }

            if (schemaCat.SpecialAuthoringSpecified)
            {
                // Stored lower-cased, so the boolean's "True" and "False" are kept as "true" and
                // "false".
                m_attributes.Add(SpecialAuthoringAttributeName, schemaCat.SpecialAuthoring.ToString().ToLower());
            }

            // Schema attributes and then any extra XML attributes go into the same dictionary
            // through Add. A name repeated across these sources, or equal to the special authoring
            // key in any casing, throws ArgumentException.
            if (schemaCat.Attributes != null)
            {
                foreach (Connectivity.Content.SchemaObjects.Categories.AttributeType attrib in schemaCat.Attributes)
                {
                    m_attributes.Add(attrib.Name, attrib.Value);
                }
            }

            if (schemaCat.AnyAttr != null)
            {
                foreach (XmlAttribute attrib in schemaCat.AnyAttr)
                {
                    m_attributes.Add(attrib.Name, attrib.Value);
                }
            }

            if (schemaCat.CategoryParameter != null)
            {
                m_catParams = new CategoryParameters(schemaCat.CategoryParameter, this);
            }

            if (schemaCat.Category != null)
            {
                m_subcategories = new Categories(schemaCat.Category, this, iconPathResolver);
            }
        }
		
		}

}
