/*
 * Converts category trees and domains between the local object model and the
 * CCServerProxies.Content proxy types, in both directions. Each ToProxyObject overload copies
 * scalar fields and recurses through display names, parameters, attributes and subcategories. Each
 * FromProxyObject overload rebuilds objects and passes the new category down, so parameters and
 * subcategories get their parent links. Null collections map to null, except proxy attributes,
 * which always become a dictionary, possibly empty. All members are static, and the private
 * constructor prevents instances.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using CCServerProxies.Content;


namespace Connectivity.Library.Common.ContentCenter.Objects
{
    public class ObjectMarshaler
    {
        private ObjectMarshaler()
        {
        }

        /// <summary>
        /// Proxy object from the list of the Connectivity objects
        /// </summary>
        public static CCServerProxies.Content.Category[] ToProxyObject(Categories catList)
        {
            // A category with no subcategories holds null here, so the proxy's Subcategories is
            // also null and the recursion stops.
            if (catList == null)
                return null;

            CCServerProxies.Content.Category[] catArr = new CCServerProxies.Content.Category[catList.Count];

            int counter = 0;
            CCServerProxies.Content.Category proxyCat;
            foreach (Category cat in catList)
            {
                proxyCat = ToProxyObject(cat);

                catArr[counter++] = proxyCat;
            }

            return catArr;
        }


        /// <summary>
        /// Proxy object from the Connectivity Object
        /// </summary>
        public static CCServerProxies.Content.Category ToProxyObject(Category cat)
        {
            // No null check is made, so cat must not be null.
            CCServerProxies.Content.Category retCat = new CCServerProxies.Content.Category();

            retCat.Id = cat.Id;
            retCat.DomainName = cat.DomainName;
            retCat.InternalName = cat.InternalName;
            retCat.DisplayName1 = cat.DisplayName;
            retCat.Revision = cat.Revision;
            retCat.IsDomain = cat.IsDomainCategory;
            // The icon travels as the Base64 text of the raw icon bytes.
            retCat.Icon = cat.IconDataString;
            // Null when the category's display name id is Guid.Empty.
            retCat.DisplayNameId = cat.DisplayNameIdStr;
            retCat.DisplayName = ToProxyObject(cat.DisplayNames);
            retCat.CategoryParameter = ToProxyObject(cat.Parameters);
            retCat.Attributes = ToProxyAttributes(cat.Attributes);
            retCat.Subcategories = ToProxyObject(cat.SubCategories);

            return retCat;
        }

        /// <summary>
        /// Proxy object from the pairs of data
        /// </summary>
        public static CategoryAttribute[] ToProxyAttributes(StringDictionary dict)
        {
            if (dict == null)
                return null;

            // StringDictionary enumerates keys in lower case, so attribute names reach the proxy
            // lower-cased; for example, _SpecialAuthoring arrives as _specialauthoring.
            CategoryAttribute[] outAttrs = new CategoryAttribute[dict.Keys.Count];

            int counter = 0;
            CategoryAttribute proxyAttr;
            foreach (DictionaryEntry entry in dict)
            {
                proxyAttr = new CategoryAttribute();
                proxyAttr.Name = (string)entry.Key;
                proxyAttr.Value = (string)entry.Value;

                outAttrs[counter++] = proxyAttr;
            }

            return outAttrs;
        }

        /// <summary>
        /// Proxy object from the pairs of data
        /// </summary>
        public static Value[] ToProxyObject(LocalizedNameDictionary dict)
        {
            if (dict == null)
                return null;

            Value[] outNames = new Value[dict.Count];

            int counter = 0;

            IDictionaryEnumerator enumer= dict.GetEnumerator();
            while (enumer.MoveNext())
            {
                Value proxyName;
                // Each dictionary entry becomes one Value, with the key as lang and the name as
                // Value1.
                outNames[counter++]= proxyName = new Value();
                proxyName.lang = (string)enumer.Key;
                proxyName.Value1 = (string)enumer.Value;
            }
            return outNames;
        }

        /// <summary>
        /// Proxy object from the list of the Connectivity objects
        /// </summary>
        public static CCServerProxies.Content.CategoryParameter[] ToProxyObject(CategoryParameters catParams)
        {
            if (catParams == null)
                return null;

            CCServerProxies.Content.CategoryParameter[] proxyParams = new CCServerProxies.Content.CategoryParameter[catParams.Count];

            int counter = 0;
            CCServerProxies.Content.CategoryParameter proxyParam;
            foreach (CategoryParameter catParam in catParams)
            {
                proxyParam = ToProxyObject(catParam);

                proxyParams[counter++] = proxyParam;
            }

            return proxyParams;
        }

        /// <summary>
        /// Proxy object from the Connectivity Object
        /// </summary>
        public static CCServerProxies.Content.CategoryParameter ToProxyObject(CategoryParameter param)
        {
            CCServerProxies.Content.CategoryParameter retParam = new CCServerProxies.Content.CategoryParameter();

            retParam.InternalName = param.InternalName;
            retParam.UnitType = param.Type;
            retParam.isLocalizable = param.IsLocalizable;
            retParam.isModifier = param.IsModifier;
            retParam.isOptional = param.IsOptional;
            retParam.isDefOnly = param.IsDefinitionOnly;
            retParam.NoIndex = param.NoIndex;

            // Only a resolved base parameter produces BaseParamName. A link whose definition was
            // not found leaves BaseParamName unset.
            if (param.BaseCategoryParameter != null)
            {
                retParam.BaseParamName = param.BaseCategoryParameter.InternalName;
            }

            retParam.DisplayNameId = param.DisplayNameIdStr;
            retParam.DisplayName = ToProxyObject(param.DisplayNames);
            retParam.DisplayName1 = param.DisplayName;
            // Sub-parameters go to CategoryParameter1, while a category's top-level list goes to
            // CategoryParameter.
            retParam.CategoryParameter1 = ToProxyObject(param.SubParameters);
            retParam.Attributes = ToProxyAttributes(param.Attributes);

            return retParam;
        }

        public static CCServerProxies.Content.Domain[] ToProxyObject(Domain[] domains)
        {
            if (domains == null)
                return null;

            CCServerProxies.Content.Domain[] retDomains = new CCServerProxies.Content.Domain[domains.Length];

            int counter =0;
            foreach (Domain domain in domains)
            {
                retDomains[counter++] = ToProxyObject(domain);
            }

            return retDomains;

        }

        public static CCServerProxies.Content.Domain ToProxyObject(Domain domain)
        {
            CCServerProxies.Content.Domain pxyDomain = new CCServerProxies.Content.Domain();

            pxyDomain.Id = domain.Id;
            pxyDomain.Name = domain.Name;
            pxyDomain.IsVisible = domain.IsVisible;
            pxyDomain.Version = domain.Version;

            return pxyDomain;
        }

        /// <summary>
        /// Same shape as the LocalizedNameDictionary overload, but because the source is a
        /// StringDictionary the keys come out lower-cased.
        /// </summary>
        public static CCServerProxies.Content.Value[] ToProxyObject(StringDictionary strDict)
        {
            if (strDict == null)
                return null;

            CCServerProxies.Content.Value[] proxyVal= new CCServerProxies.Content.Value[strDict.Count];

            int counter =0;
            CCServerProxies.Content.Value val;
            foreach (DictionaryEntry entry in strDict)
            {
                val = new CCServerProxies.Content.Value();
                val.lang = (string)entry.Key;
                val.Value1 = (string)entry.Value;

                proxyVal[counter++] = val;
            }

            return proxyVal;
        }


        /// <summary>
        /// Top-level list of categories from the list of IDataView proxies
        /// </summary>
        public static Categories FromProxyObject(CCServerProxies.Content.Category[] proxyCats, Category parentCat)
        {
            if (proxyCats == null)
                return null;

            // The new list and every category in it get parentCat as their parent.
            Categories catList = new Categories(parentCat);

            Category cat;
            foreach (CCServerProxies.Content.Category proxyCat in proxyCats)
            {
                cat = FromProxyObject(proxyCat, parentCat);
                catList.Add(cat);
            }

            return catList;
        }

        /// <summary>
        /// Top-level list of categories from the list of IDataViewProxies
        /// </summary>
        public static Category FromProxyObject(CCServerProxies.Content.Category proxyCat, Category parentCat)
        {
            // Parameters are assigned before subcategories, so that while the subcategories are
            // rebuilt their parameters' base links can resolve through GetParameter on this new
            // category.
            Category newCat = new Category(parentCat);

            newCat.Id = proxyCat.Id;
            newCat.DomainName = proxyCat.DomainName;
            newCat.InternalName = proxyCat.InternalName;
            newCat.DisplayName = proxyCat.DisplayName1;
            newCat.Revision = proxyCat.Revision;
            newCat.IsDomainCategory = proxyCat.IsDomain;
            newCat.IconDataString = proxyCat.Icon;
            // Null when the proxy carries no display names.
            newCat.DisplayNames = FromProxyObject(proxyCat.DisplayName);
            newCat.DisplayNameIdStr = proxyCat.DisplayNameId;
            // This list is built before being assigned to newCat, so a base link between two
            // parameters of the same category resolves only against ancestors.
            newCat.Parameters = FromProxyObject(proxyCat.CategoryParameter, newCat);
            newCat.Attributes = FromProxyObject(proxyCat.Attributes);
            newCat.SubCategories = FromProxyObject(proxyCat.Subcategories, newCat);


            return newCat;
        }

        /// <summary>
        /// Attribute pairs from the list of proxy attributes
        /// </summary>
        public static StringDictionary FromProxyObject(CategoryAttribute[] proxyAttrs)
        {
            // Unlike the other list conversions, null input gives an empty dictionary rather than
            // null. A duplicate or null attribute name makes Add throw.
            StringDictionary newAttrs = new StringDictionary();

            if (proxyAttrs != null)
            {
                foreach (CategoryAttribute attr in proxyAttrs)
                {
                    newAttrs.Add(attr.Name, attr.Value);
                }
            }

            return newAttrs;
        }

        /// <summary>
        /// Attribute pairs from the list of proxy attributes
        /// </summary>
        public static LocalizedNameDictionary FromProxyObject(Value[] proxyList)
        {
            if (proxyList == null)
                return null;

            LocalizedNameDictionary newList = new LocalizedNameDictionary();

            foreach (Value prop in proxyList)
                newList.Add(prop.lang, prop.Value1);

            return newList;
        }


        /// <summary>
        /// List of category parameters from the list of proxy category parameters
        /// </summary>
        public static CategoryParameters FromProxyObject(CCServerProxies.Content.CategoryParameter[] proxyCatParams, Category parentCat)
        {
            if (proxyCatParams == null)
                return null;

            CategoryParameters newParams = new CategoryParameters(parentCat);

            CategoryParameter newParam;
            foreach (CCServerProxies.Content.CategoryParameter proxyParam in proxyCatParams)
            {
                newParam = FromProxyObject(proxyParam, parentCat);
                newParams.Add(newParam);
            }

            return newParams;
        }

        /// <summary>
        /// Category parameter from the proxy Category Parameter and the parent category
        /// </summary>
        public static CategoryParameter FromProxyObject(CCServerProxies.Content.CategoryParameter proxyCatParam, Category parentCat)
        {
            CategoryParameter catParam = new CategoryParameter(parentCat);

            catParam.InternalName= proxyCatParam.InternalName;
            catParam.Type = proxyCatParam.UnitType;
            catParam.IsLocalizable = proxyCatParam.isLocalizable;
            catParam.IsModifier = proxyCatParam.isModifier;
            catParam.IsOptional = proxyCatParam.isOptional;
            catParam.IsDefinitionOnly =  proxyCatParam.isDefOnly;
            catParam.NoIndex = proxyCatParam.NoIndex;

            if (proxyCatParam.BaseParamName != Guid.Empty)
            {
                // Base parameters are looked up by name through the category and its ancestors; if
                // none is found, BaseCategoryParameter stays null.
                CategoryParameter baseParam = parentCat.GetParameter(proxyCatParam.BaseParamName, true);
                catParam.BaseCategoryParameter = baseParam;
            }

            catParam.DisplayNames = FromProxyObject(proxyCatParam.DisplayName);
            catParam.DisplayNameIdStr = proxyCatParam.DisplayNameId;
            catParam.DisplayName = proxyCatParam.DisplayName1;
            catParam.Attributes = FromProxyObject(proxyCatParam.Attributes);
            // Sub-parameters are rebuilt with the same category and without
            // ParentCategoryParameter being set, unlike parameters added through AddSubParameter.
            catParam.SubParameters = FromProxyObject(proxyCatParam.CategoryParameter1, parentCat);

            return catParam;
        }
        
        public static Domain[] FromProxyObject(CCServerProxies.Content.Domain[] proxyDomains)
        {
            if (proxyDomains == null)
                return null;

            Domain[] connDomains = new Domain[proxyDomains.Length];

            int counter = 0;
            foreach (CCServerProxies.Content.Domain proxyDomain in proxyDomains)
            {
                connDomains[counter++] = FromProxyObject(proxyDomain);
            }

            return connDomains;
        }
        
        
        public static Domain FromProxyObject(CCServerProxies.Content.Domain proxyDomain)
        {
            // Straight field copy; there is no null check on the proxy.
            Domain connDomain = new Domain();

            connDomain.Id = proxyDomain.Id;
            connDomain.Name = proxyDomain.Name;
            connDomain.IsVisible = proxyDomain.IsVisible;
            connDomain.Version = proxyDomain.Version;


            return connDomain;
        }


        /// <summary>
        /// Needs its own name because the FromProxyObject overload taking Value[] already returns
        /// LocalizedNameDictionary, and C# overloads cannot differ only by return type. A repeated
        /// lang makes StringDictionary.Add throw.
        /// </summary>
        public static StringDictionary FromProxyObject2(Value[] proxyValues)
        {
            if (proxyValues == null)
                return null;

            StringDictionary outDict = new StringDictionary();

            for (int i = 0; i < proxyValues.Length; i++)
            {
                outDict.Add(proxyValues[i].lang, proxyValues[i].Value1);
            }

            return outDict;
        }
    }
}
