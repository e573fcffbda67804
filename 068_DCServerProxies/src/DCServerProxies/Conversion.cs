/*
 * Converts data between the server's Connectivity objects and the proxy content types that cross
 * the transfer interface, in both directions; GetUtil passes each service result through here
 * before returning it. ServerToClient overloads build proxy objects and ClientToServer overloads
 * build server objects. Collection overloads size an array or container from the input and hand
 * each element to a single-object overload, which recurses for nested categories, parameters and
 * TOC entries. Most null inputs give null, but a few give empty containers or strings. Images and
 * icons travel as Base64 text, timestamps as invariant UTC strings, optional values with companion
 * Specified flags, and family aspect bytes in separate parallel arrays.
 */
namespace DCServerProxies
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.Drawing;
    using Conn_Content = Connectivity.Content.Objects;
    using Proxy_Content = ProxyContent.Content;
    using Proxy_Kn = ProxyContent.KnowledgeLibrary;

    /// <summary>
    /// All members are static, so no state is kept between calls. Overloads are picked by parameter
    /// type, and the methods taking an untyped ArrayList carry a suffix naming the element type,
    /// since several ArrayList overloads could not be told apart.
    /// </summary>
    public class Conversion
    {
        // KnowledgeLibrary
        public static Proxy_Kn.KnowledgeLibrary ServerToClient(Connectivity.Core.Objects.KnowledgeLibrary lib)
        {
            // A null server library gives a null proxy rather than an empty one.
            if (lib == null)
            {
                return null;
            }

            Proxy_Kn.KnowledgeLibrary kna = new Proxy_Kn.KnowledgeLibrary();

            kna.Id = lib.Id;
            kna.Name = lib.DatabaseName;
            kna.LibraryGuid = lib.LibraryGuid;
            kna.CreateDate = lib.CreateDate;
            kna.CreateUserId = lib.CreateUser;
            // PartitionId is not read from lib; every converted knowledge library gets the same
            // GetUtil.CURRENT_PARTITION constant.
            kna.PartitionId = GetUtil.CURRENT_PARTITION;

            return kna;
        }

        public static Proxy_Kn.KnowledgeLibrary[] ServerToClient_KnowledgeLibrary(ArrayList libs)
        {
            if (libs == null)
            {
                return null;
            }

            // The first pass only counts entries with a non-empty DatabaseName so the result array
            // can be sized exactly. Every element must be a KnowledgeLibrary, because foreach
            // casts each one.
            int libCount = 0;
            foreach (Connectivity.Core.Objects.KnowledgeLibrary lib in libs)
            {
                //check the entry is not be deleted knowledge library AKA the entry is not an empty knowledge library entry.
                if (lib.DatabaseName.Length > 0)
                {
                    libCount++;
                }
            }
            // Example: four entries where the second has an empty DatabaseName give libCount 3,
            // and the array holds entries 0, 2 and 3 at positions 0, 1 and 2.
            Proxy_Kn.KnowledgeLibrary[] kns = new Proxy_Kn.KnowledgeLibrary[libCount];
            int all = libs.Count;
            // i walks the source list and j advances only on kept entries. The libCount != 0 test
            // skips the loop when nothing is kept, so the method then returns a zero-length array,
            // not null.
            for (int i = 0, j = 0; i < all && libCount != 0; i++)
            {
                Connectivity.Core.Objects.KnowledgeLibrary lib = (Connectivity.Core.Objects.KnowledgeLibrary)libs[i];
                if (lib.DatabaseName.Length > 0)
                {
                    kns[j] = ServerToClient(lib);
                    j++;
                }
            }

            return kns;
        }

        // Content library
        public static Proxy_Content.LibraryInfo ServerToClient(Conn_Content.LibraryInfo li)
        {
            if (li == null)
            {
                return null;
            }

            Proxy_Content.LibraryInfo tmp = new Proxy_Content.LibraryInfo();

            // The server Image is re-encoded as JPEG Base64; a null icon becomes an empty string,
            // not null.
            tmp.Icon = GetBitmapAsString(li.Icon);
            tmp.ReadOnly = li.IsReadOnly;
            tmp.LibraryName = li.LibraryName;
            tmp.LibraryId = li.LibraryId;
            tmp.RevisionId = li.RevisionId;
            tmp.DefaultLanguage = li.DefaultLanguage;
            tmp.DisplayVersion = li.DisplayVersion;
            tmp.DisplayName = li.DisplayName;
            // Both partition ids come from the server object here, unlike the knowledge library
            // conversion, which uses the fixed constant.
            tmp.PartitionId = li.PartitionId;
            tmp.EffectivePartitionId = li.EffectivePartitionId;
            // The server's attribute StringDictionary becomes a proxy CategoryAttribute array
            // through the overload that follows.
            tmp.Attributes = ServerToClient(li.Attributes);

            return tmp;
        }

        public static Proxy_Content.CategoryAttribute[] ServerToClient(StringDictionary atrs)
        {
            if (atrs == null)
            {
                return null;
            }

            // The array is sized from the key count. Enumerating a StringDictionary yields
            // DictionaryEntry pairs in its internal hash order, so the array order need not match
            // the order attributes were added.
            Proxy_Content.CategoryAttribute[] tmp = new ProxyContent.Content.CategoryAttribute[atrs.Keys.Count];

            int index = 0;
            foreach (DictionaryEntry entry in atrs)
            {
                // Each pair is wrapped in a server CategoryAttribute only so the single-attribute
                // overload can do the field copy.
                Conn_Content.Category.CategoryAttribute catAttr =
                    new Conn_Content.Category.CategoryAttribute((string)entry.Key, (string)entry.Value);
                tmp[index++] = ServerToClient(catAttr);
            }

            return tmp;
        }

        public static Proxy_Content.CategoryAttribute ServerToClient(Conn_Content.Category.CategoryAttribute atr)
        {
            if (atr == null)
            {
                return null;
            }

            Proxy_Content.CategoryAttribute tmp = new Proxy_Content.CategoryAttribute();

            tmp.Name = atr.Name;
            tmp.Value = atr.Value;

            return tmp;
        }

        public static StringDictionary ClientToServer(Proxy_Content.CategoryAttribute[] atrs)
        {
            // Always returns a dictionary: a null array gives an empty one, never null.
            StringDictionary tmp = new StringDictionary();
            if (atrs != null)
            {
                for (int index = 0; index < atrs.Length; ++index)
                {
                    // StringDictionary keys are case-insensitive and Add throws ArgumentException
                    // on a duplicate key, so two attributes named alike apart from case cannot
                    // both be added; a null Name throws ArgumentNullException.
                    tmp.Add(atrs[index].Name, atrs[index].Value);
                }
            }

            return tmp;
        }

        public static Conn_Content.LibraryInfo ClientToServer(Proxy_Content.LibraryInfo li)
        {
            if (li == null)
            {
                return null;
            }

            Conn_Content.LibraryInfo tmp = new Conn_Content.LibraryInfo();

            // The Base64 text is decoded as a Bitmap and stored as an Image; a null or empty
            // string gives a null Icon.
            tmp.Icon = (Image)GetBitmapFromString(li.Icon);
            tmp.IsReadOnly = li.ReadOnly;
            tmp.LibraryName = li.LibraryName;
            tmp.LibraryId = li.LibraryId;
            tmp.RevisionId = li.RevisionId;
            tmp.DefaultLanguage = li.DefaultLanguage;
            tmp.DisplayVersion = li.DisplayVersion;
            tmp.DisplayName = li.DisplayName;
            tmp.PartitionId = li.PartitionId;
            tmp.EffectivePartitionId = li.EffectivePartitionId;
            // The attribute array goes back into a StringDictionary, which is empty when the array
            // is null.
            tmp.Attributes = ClientToServer(li.Attributes);

            return tmp;
        }

        public static Proxy_Content.Domain[] ServerToClient(Connectivity.Content.Objects.Domain[] objs)
        {
            if (objs == null)
            {
                return null;
            }

            // The length is kept as is, and a null element stays null at the same index.
            int count = objs.Length;
            Proxy_Content.Domain[] tmps = new Proxy_Content.Domain[count];

            for (int i = 0; i < count; i++)
            {
                tmps[i] = ServerToClient(objs[i]);
            }

            return tmps;
        }

        public static Proxy_Content.Domain ServerToClient(Connectivity.Content.Objects.Domain obj)
        {
            if (obj == null)
            {
                return null;
            }

            Proxy_Content.Domain tmp = new Proxy_Content.Domain();

            tmp.Id = obj.Id;
            tmp.IsVisible = obj.IsVisible;
            tmp.Name = obj.Name;
            tmp.Version = obj.Version;

            return tmp;
        }

        public static Connectivity.Content.Objects.CategoryList ClientToServer(Proxy_Content.Category[] objs)
        {
            // Like the attribute conversion, a null array gives an empty list rather than null.
            Connectivity.Content.Objects.CategoryList tmps = new Connectivity.Content.Objects.CategoryList();
            if (objs != null)
            {
                for (int i = 0; i < objs.Length; i++)
                {
                    tmps.Add((object)ClientToServer(objs[i]));
                }
            }

            return tmps;
        }

        public static Connectivity.Content.Objects.Category ClientToServer(Proxy_Content.Category obj)
        {
            if (obj == null)
            {
                return null;
            }

            Connectivity.Content.Objects.Category tmp = new Connectivity.Content.Objects.Category();

            tmp.Attributes = ClientToServer(obj.Attributes);
            // Parameters are converted through the array overload, which recurses into each
            // parameter's subparameters.
            tmp.ParametersArray = ClientToServer(obj.CategoryParameter);
            // DisplayName carries the localized names as a Value array and becomes a
            // LocalizedNameDictionary. DisplayName1 is the single display string.
            tmp.DisplayNames = ClientToServer(obj.DisplayName);
            tmp.DisplayName = obj.DisplayName1;
            // Null or empty text maps to Guid.Empty. Any other text is parsed by the Guid
            // constructor, which throws FormatException if it cannot read it. The reverse overload
            // always sends Guid.ToString text, which this parse accepts.
            tmp.DisplayNameId = (string.IsNullOrEmpty(obj.DisplayNameId) ? Guid.Empty : new Guid(obj.DisplayNameId));
            tmp.DomainName = obj.DomainName;
            // Category icons are decoded as an Icon, while library icons are decoded as a Bitmap.
            tmp.Icon = GetIconFromString(obj.Icon);
            // The proxy id is narrowed to short to fit the server field; the reverse conversion
            // widens it again.
            tmp.Id = (short)obj.Id;
            tmp.InternalName = obj.InternalName;
            tmp.IsDomainCategory = obj.IsDomain;
            // LastModDateSpecified follows the XML-serialization pattern. When it is false,
            // LastModDate is ignored and DateTime.MinValue marks "no date"; the reverse conversion
            // maps MinValue back to an unspecified flag.
            if (obj.LastModDateSpecified)
                tmp.LastModified = obj.LastModDate;
            else
                tmp.LastModified = DateTime.MinValue;
            tmp.Revision = obj.Revision;
            // Subcategories go through the Category array overload, which returns an empty list
            // for null, so a converted server category never has a null Subcategories list.
            tmp.Subcategories = ClientToServer(obj.Subcategories);

            return tmp;
        }

        public static Connectivity.Content.Objects.CategoryParameter[] ClientToServer(Proxy_Content.CategoryParameter[] objs)
        {
            if (objs == null)
            {
                return null;
            }

            // A null element stays null at its index.
            int count = objs.Length;
            Conn_Content.CategoryParameter[] tmps = new Conn_Content.CategoryParameter[count];

            for (int i = 0; i < count; i++)
            {
                tmps[i] = ClientToServer(objs[i]);
            }

            return tmps;
        }

        public static Connectivity.Content.Objects.LocalizedNameDictionary ClientToServer(Proxy_Content.Value[] objs)
        {
            // Unlike the attribute and category conversions, a null array gives a null dictionary
            // rather than an empty one.
            Connectivity.Content.Objects.LocalizedNameDictionary tmps = null;
            if (objs != null)
            {
                tmps = new Connectivity.Content.Objects.LocalizedNameDictionary();
                for (int i = 0; i < objs.Length; i++)
                {
                    // The lang field becomes the dictionary key and Value1 the localized name.
                    tmps.Add(objs[i].lang, objs[i].Value1);
                }
            }

            return tmps;
        }

        /// <summary>
        /// Builds one LocalizedName, mapping lang to LanguageId and Value1 to Name.
        /// </summary>
        public static Connectivity.Content.Objects.LocalizedName ClientToServer(Proxy_Content.Value obj)
        {
            if (obj == null)
            {
                return null;
            }

            Connectivity.Content.Objects.LocalizedName tmp = new Connectivity.Content.Objects.LocalizedName();
            tmp.LanguageId = obj.lang;
            tmp.Name = obj.Value1;

            return tmp;
        }

        public static Connectivity.Content.Objects.CategoryParameter ClientToServer(Proxy_Content.CategoryParameter obj)
        {
            if (obj == null)
            {
                return null;
            }

            Conn_Content.CategoryParameter tmp = new Conn_Content.CategoryParameter();

            tmp.Attributes = ClientToServer(obj.Attributes);
            tmp.BaseParamName = obj.BaseParamName;
            // CategoryParameter1 holds the subparameters. The array overload recurses until it
            // reaches a null array.
            tmp.SubParametersArray = ClientToServer(obj.CategoryParameter1);
            tmp.DisplayNames = ClientToServer(obj.DisplayName);
            tmp.DisplayName = obj.DisplayName1;
            // Same Guid handling as for categories: null or empty gives Guid.Empty, other text
            // must parse.
            tmp.DisplayNameId = (string.IsNullOrEmpty(obj.DisplayNameId) ? Guid.Empty : new Guid(obj.DisplayNameId));
            tmp.InternalName = obj.InternalName;
            tmp.IsDefinitionOnly = obj.isDefOnly;
            tmp.IsLocalizable = obj.isLocalizable;
            tmp.IsModifier = obj.isModifier;
            tmp.IsOptional = obj.isOptional;
            tmp.NoIndex = obj.NoIndex;
            // The proxy UnitType maps to the server Type; the reverse conversion swaps them back.
            tmp.Type = obj.UnitType;

            return tmp;
        }

        public static Proxy_Content.Category[] ServerToClient(Conn_Content.CategoryList objs)
        {
            if (objs == null)
            {
                return null;
            }

            // Sized from Count. Each element is cast to a server Category by the foreach.
            Proxy_Content.Category[] tmps = new Proxy_Content.Category[objs.Count];
            int index = 0;
            foreach (Conn_Content.Category obj in objs)
            {
                tmps[index++] = ServerToClient(obj);
            }

            return tmps;
        }

        public static Proxy_Content.Category ServerToClient(Conn_Content.Category obj)
        {
            if (obj == null)
            {
                return null;
            }

            Proxy_Content.Category tmp = new Proxy_Content.Category();

            tmp.Attributes = ServerToClient(obj.Attributes);
            tmp.CategoryParameter = ServerToClient(obj.ParametersArray);
            tmp.DisplayName = ServerToClient(obj.DisplayNames);
            tmp.DisplayName1 = obj.DisplayName;
            // The Guid is sent as its default ToString text, which the reverse conversion parses
            // back.
            tmp.DisplayNameId = obj.DisplayNameId.ToString();
            tmp.DomainName = obj.DomainName;
            // A null icon stays null here, instead of the empty string GetIconAsString would
            // return; both decode back to a null Icon.
            tmp.Icon = (obj.Icon == null) ? null : GetIconAsString(obj.Icon);
            tmp.Id = obj.Id;
            tmp.InternalName = obj.InternalName;
            tmp.IsDomain = obj.IsDomainCategory;
            tmp.LastModDate = obj.LastModified;
            // DateTime.MinValue is the server's marker for no date, so only other values set the
            // Specified flag.
            tmp.LastModDateSpecified = (obj.LastModified == DateTime.MinValue ? false : true);
            tmp.Revision = obj.Revision;
            // Recurses through the CategoryList overload, which gives null for a null list.
            tmp.Subcategories = ServerToClient(obj.Subcategories);

            return tmp;
        }

        public static Proxy_Content.CategoryParameter[] ServerToClient(Conn_Content.CategoryParameter[] objs)
        {
            if (objs == null)
            {
                return null;
            }

            int count = objs.Length;
            Proxy_Content.CategoryParameter[] tmps = new Proxy_Content.CategoryParameter[count];

            for (int i = 0; i < count; i++)
            {
                tmps[i] = ServerToClient(objs[i]);
            }

            return tmps;
        }

        public static Proxy_Content.Value[] ServerToClient(Conn_Content.LocalizedNameDictionary objs)
        {
            if (objs == null)
            {
                return null;
            }

            // One Value is built per dictionary entry, with the key as lang and the entry value as
            // Value1, in the dictionary's enumeration order.
            Proxy_Content.Value[] tmps = new Proxy_Content.Value[objs.Count];
            int index = 0;
            foreach (DictionaryEntry obj in objs)
            {
                tmps[index] = new Proxy_Content.Value();
                tmps[index].lang = (string)obj.Key;
                tmps[index].Value1 = (string)obj.Value;
                index++;
            }

            return tmps;
        }

        public static Proxy_Content.CategoryParameter ServerToClient(Conn_Content.CategoryParameter obj)
        {
            if (obj == null)
            {
                return null;
            }

            Proxy_Content.CategoryParameter tmp = new Proxy_Content.CategoryParameter();

            tmp.Attributes = ServerToClient(obj.Attributes);
            tmp.BaseParamName = obj.BaseParamName;
            // SubParametersArray recurses through the array overload, mirroring the
            // client-to-server path.
            tmp.CategoryParameter1 = ServerToClient(obj.SubParametersArray);
            tmp.DisplayName = ServerToClient(obj.DisplayNames);
            tmp.DisplayName1 = obj.DisplayName;
            tmp.DisplayNameId = obj.DisplayNameId.ToString();
            tmp.InternalName = obj.InternalName;
            tmp.isDefOnly = obj.IsDefinitionOnly;
            tmp.isLocalizable = obj.IsLocalizable;
            tmp.isModifier = obj.IsModifier;
            tmp.isOptional = obj.IsOptional;
            tmp.NoIndex = obj.NoIndex;
            tmp.UnitType = obj.Type;

            return tmp;
        }

        // Family Aspect
        public static Conn_Content.FamilyAspect[] ClientToServer(
            Proxy_Content.FamilyAspect[] objs, byte[][] aspectBlobs)
        {
            // aspectBlobs is a parallel array: blob i belongs to aspect i. When objs is non-empty
            // it must be non-null and hold at least objs.Length entries; extra blobs are ignored.
            if (objs == null)
            {
                return null;
            }

            int count = objs.Length;
            Connectivity.Content.Objects.FamilyAspect[] tmps =
                new Connectivity.Content.Objects.FamilyAspect[count];

            for (int i = 0; i < count; i++)
            {
                // A null aspect at index i gives null, and its blob is not used.
                tmps[i] = ClientToServer(objs[i], aspectBlobs[i]);
            }

            return tmps;
        }

        public static Connectivity.Content.Objects.FamilyAspect ClientToServer(Proxy_Content.FamilyAspect obj, byte[] blob)
        {
            if (obj == null)
            {
                return null;
            }

            // Only AspectName, Index, Format and the blob reach the server object; the first
            // constructor argument is always Guid.Empty.
            Conn_Content.FamilyAspect tmp = new Conn_Content.FamilyAspect(Guid.Empty, obj.AspectName, obj.Index,
                obj.Format, blob);

            return tmp;
        }

        public static Proxy_Content.FamilyAspect[] ServerToClient_FamilyAspect(ArrayList objs,
            out byte[][] datas)
        {
            // datas is set before the null check because C# requires an out parameter to be
            // assigned on every return path.
            datas = null;
            if (objs == null)
            {
                return null;
            }

            Proxy_Content.FamilyAspect[] tmps = new Proxy_Content.FamilyAspect[objs.Count];
            // datas runs parallel to tmps, so datas[i] is the payload for tmps[i].
            datas = new byte[objs.Count][];
            int index = 0;
            foreach (Conn_Content.FamilyAspect obj in objs)
            {
                byte[] data;
                // A null list entry gives a null proxy and a null payload at that index.
                tmps[index] = ServerToClient(obj, out data);
                datas[index] = data;
                index++;
            }

            return tmps;
        }

        //Family
        public static Proxy_Content.Family ServerToClient(Connectivity.Content.Objects.Family obj)
        {
            if (obj == null)
            {
                return null;
            }

            Proxy_Content.Family tmp = new Proxy_Content.Family();

            // The server Moniker becomes FamilyId, and only the id and revision are carried over.
            tmp.FamilyId = obj.Moniker;
            tmp.RevisionId = obj.RevisionId;

            return tmp;
        }

        public static Proxy_Content.FamilyAspect ServerToClient(Conn_Content.FamilyAspect obj,
            out byte[] data)
        {
            // Assigned before the null check so the out parameter is set on every path; null input
            // gives null data.
            data = null;
            if (obj == null)
            {
                return null;
            }

            Proxy_Content.FamilyAspect familyAspect = new Proxy_Content.FamilyAspect();

            familyAspect.AspectName = obj.AspectName;
            familyAspect.Format = obj.Format;
            familyAspect.Index = obj.Index;
            // The byte payload is handed back through the out parameter instead of being placed on
            // the proxy object.
            data = obj.Data;

            return familyAspect;
        }

        // ToC
        public static Proxy_Content.TableOfContents ServerToClient(Connectivity.Content.Objects.TOC.TableOfContents obj)
        {
            if (obj == null)
            {
                return null;
            }

            Proxy_Content.TableOfContents tmp = new Proxy_Content.TableOfContents();

            // Each ArrayList goes through its typed conversion, and each gives null for a null
            // list.
            tmp.Categories = ServerToClient_TOCCategory(obj.Categories);
            tmp.Families = ServerToClient_TOCFamily(obj.Families);
            tmp.Libraries = ServerToClient_TOCLibrary(obj.Libraries);
            tmp.lang = obj.Lang;

            return tmp;
        }

        public static Proxy_Content.TOCCategory[] ServerToClient_TOCCategory(ArrayList objs)
        {
            if (objs == null)
            {
                return null;
            }

            // Each element is cast to a TOC Category by the foreach; nested lists recurse through
            // this same method.
            Proxy_Content.TOCCategory[] tmps = new Proxy_Content.TOCCategory[objs.Count];
            int index = 0;

            foreach (Connectivity.Content.Objects.TOC.Category obj in objs)
            {
                tmps[index++] = ServerToClient(obj);
            }

            return tmps;
        }

        public static Proxy_Content.TOCCategory ServerToClient(Connectivity.Content.Objects.TOC.Category obj)
        {
            if (obj == null)
            {
                return null;
            }

            Proxy_Content.TOCCategory tmp = new Proxy_Content.TOCCategory();

            tmp.DisplayName = obj.DisplayName;
            tmp.Families = ServerToClient_TOCFamilyRef(obj.Families);
            // Hidden is optional on the server. HiddenSpecified is true only when a value exists;
            // otherwise Hidden keeps its default false.
            tmp.HiddenSpecified = !(obj.Hidden == null);
            if (obj.Hidden != null)
                tmp.Hidden = (bool)obj.Hidden;
            // The server CategoryId becomes InternalName and RefName becomes Mnemonic.
            tmp.InternalName = obj.CategoryId;
            tmp.Library = obj.LibraryId;
            tmp.Mnemonic = obj.RefName;
            tmp.Parameters = ServerToClient_TOCCategoryParameter(obj.Parameters);
            tmp.RevisionId = obj.RevisionId;
            tmp.SpecialAuthoring = obj.SpecialAuthoring;
            tmp.SubCategories = ServerToClient_TOCCategory(obj.SubCategories);
            // A DateTime.MinValue timestamp becomes a null string; see ToUniversalTimeString.
            tmp.VersionTime = ToUniversalTimeString(obj.LastModified);

            return tmp;
        }

        public static Proxy_Content.TOCFamily[] ServerToClient_TOCFamily(ArrayList objs)
        {
            if (objs == null)
            {
                return null;
            }

            Proxy_Content.TOCFamily[] tmps = new Proxy_Content.TOCFamily[objs.Count];
            int index = 0;

            foreach (Connectivity.Content.Objects.TOC.Family obj in objs)
            {
                tmps[index++] = ServerToClient(obj);
            }

            return tmps;
        }

        public static Proxy_Content.TOCFamily ServerToClient(Connectivity.Content.Objects.TOC.Family obj)
        {
            if (obj == null)
            {
                return null;
            }

            Proxy_Content.TOCFamily tmp = new Proxy_Content.TOCFamily();

            tmp.Description = obj.Description;
            tmp.DisplayName = obj.DisplayName;
            // A missing HealthStatus is sent as 0 with its Specified flag false, so the 0 is not
            // read as a real status.
            tmp.HealthStatusSpecified = !(obj.HealthStatus == null);
            tmp.HealthStatus = ((obj.HealthStatus == null) ? 0 : (int)obj.HealthStatus);
            tmp.InternalName = obj.FamilyId;
            tmp.LastModifiedTime = ToUniversalTimeString(obj.LastModified);
            tmp.Library = obj.LibraryId;
            tmp.Manufacturer = obj.Manufacturer;
            tmp.RevisionId = obj.RevisionId;
            tmp.StandardsOrg = obj.StandardsOrg;
            // Source family
            tmp.FromSource = obj.SourceLibId;
            // All four source flags follow whether SourceLibId is non-empty. Example: with
            // SourceLibId equal to Guid.Empty and SourceRevId set, SourceRevisionIdSpecified is
            // still false, so the revision is marked unspecified.
            tmp.FromSourceSpecified = (obj.SourceLibId != Guid.Empty);
            tmp.SourceRevisionId = obj.SourceRevId;
            tmp.SourceRevisionIdSpecified = tmp.FromSourceSpecified;
            tmp.SourceMoniker = obj.SourceFamilyId;
            tmp.SourceMonikerSpecified = tmp.FromSourceSpecified;
            tmp.SourceActive = obj.SourceActive;
            tmp.SourceActiveSpecified = tmp.FromSourceSpecified;

            return tmp;
        }

        public static Proxy_Content.TOCCategoryParameter[] ServerToClient_TOCCategoryParameter(ArrayList objs)
        {
            if (objs == null)
            {
                return null;
            }

            Proxy_Content.TOCCategoryParameter[] tmps = new Proxy_Content.TOCCategoryParameter[objs.Count];
            int index = 0;

            foreach (Connectivity.Content.Objects.TOC.CategoryParameter obj in objs)
            {
                tmps[index++] = ServerToClient(obj);
            }

            return tmps;
        }

        public static Proxy_Content.TOCCategoryParameter ServerToClient(Connectivity.Content.Objects.TOC.CategoryParameter obj)
        {
            if (obj == null)
            {
                return null;
            }

            Proxy_Content.TOCCategoryParameter tmp = new Proxy_Content.TOCCategoryParameter();

            tmp.AppliesToMember = obj.AppliesToMember;
            tmp.DefinitionOnly = obj.DefOnly;
            // Each Specified flag equals its own value, so true is sent while false is marked
            // unspecified and treated as absent. The same holds for Optional, Repeatable and
            // ValueLocalized below.
            tmp.DefinitionOnlySpecified = obj.DefOnly;
            tmp.DisplayName = obj.DisplayName;
            // IndexedSearch has no Specified flag set here, so it is always sent as its value.
            tmp.IndexedSearch = obj.Indexed;
            tmp.InternalName = obj.CatParamId;
            tmp.Mnemonic = obj.RefName;
            tmp.Optional = obj.Optional;
            tmp.OptionalSpecified = obj.Optional;
            tmp.Repeatable = obj.Repeatable;
            tmp.RepeatableSpecified = obj.Repeatable;
            tmp.SubParameters = ServerToClient_TOCCategoryParameter(obj.SubParameters);
            tmp.UnitType = obj.UnitType;
            tmp.UsesDefinition = obj.BaseParamId;
            // A Guid.Empty BaseParamId marks that the parameter uses no base definition.
            tmp.UsesDefinitionSpecified = (obj.BaseParamId != Guid.Empty);
            tmp.ValueLocalized = obj.Localized;
            tmp.ValueLocalizedSpecified = obj.Localized;
            tmp.ValueType = obj.DataType;
            
            return tmp;
        }

        public static Proxy_Content.TOCFamilyRef[] ServerToClient_TOCFamilyRef(ArrayList objs)
        {
            if (objs == null)
            {
                return null;
            }

            Proxy_Content.TOCFamilyRef[] tmps = new Proxy_Content.TOCFamilyRef[objs.Count];
            int index = 0;

            foreach (Connectivity.Content.Objects.TOC.FamilyRef obj in objs)
            {
                tmps[index++] = ServerToClient(obj);
            }

            return tmps;
        }

        public static Proxy_Content.TOCFamilyRef ServerToClient(Connectivity.Content.Objects.TOC.FamilyRef obj)
        {
            if (obj == null)
            {
                return null;
            }

            Proxy_Content.TOCFamilyRef tmp = new Proxy_Content.TOCFamilyRef();
            // Only the family id is carried; the reference has no other fields here.
            tmp.InternalName = obj.FamilyId;

            return tmp;
        }

        public static Proxy_Content.TOCLibrary[] ServerToClient_TOCLibrary(ArrayList objs)
        {
            if (objs == null)
            {
                return null;
            }

            Proxy_Content.TOCLibrary[] tmps =
                new ProxyContent.Content.TOCLibrary[objs.Count];
            int index = 0;

            foreach (Connectivity.Content.Objects.TOC.Library obj in objs)
            {
                tmps[index++] = ServerToClient(obj);
            }

            return tmps;
        }

        public static Proxy_Content.TOCLibrary ServerToClient(Connectivity.Content.Objects.TOC.Library obj)
        {
            if (obj == null)
            {
                return null;
            }

            Proxy_Content.TOCLibrary tmp = new Proxy_Content.TOCLibrary();

            tmp.DisplayName = obj.DisplayName;
            // The server LibraryId becomes InternalName.
            tmp.InternalName = obj.LibraryId;
            tmp.RevisionId = obj.RevisionId;

            return tmp;
        }

        public static string GetBitmapAsString(Image icon)
        {
            // A null image gives an empty string, so callers always receive a string.
            if (icon == null)
                return string.Empty;
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                // JPEG is lossy and has no alpha channel, so the Base64 text is a re-encoded copy,
                // not the original image bytes, and any transparency is dropped.
                icon.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        public static Bitmap GetBitmapFromString(string iconData)
        {
            // Null or empty text gives null. Malformed Base64 makes Convert.FromBase64String throw
            // FormatException.
            if (string.IsNullOrEmpty(iconData))
                return null;
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(Convert.FromBase64String(iconData)))
            {
                using (Bitmap streamBitmap = new Bitmap(ms))
                {
                    // A GDI+ Bitmap built from a stream needs that stream open for its lifetime.
                    // Copying into a new Bitmap detaches the result from ms, so both using blocks
                    // can dispose their objects safely.
                    return new Bitmap(streamBitmap);
                }
            }
        }

        public static string GetIconAsString(Icon icon)
        {
            if (icon == null)
                return string.Empty;
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                // Icon.Save writes icon-format data rather than JPEG, so GetIconFromString can
                // rebuild an Icon from the text.
                icon.Save(stream);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        public static Icon GetIconFromString(string iconData)
        {
            if (string.IsNullOrEmpty(iconData))
                return null;
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(Convert.FromBase64String(iconData)))
            {
                // Null or empty text returns null before this point; malformed Base64 throws
                // FormatException.
                return new Icon(ms);
            }
        }

        // Convert to a standardized string format
        public static string ToUniversalTimeString(DateTime svrLocalTime)
        {
            // DateTime.MinValue marks no date and gives null. Other values become the invariant
            // "u" pattern yyyy-MM-dd HH:mm:ssZ, with fractional seconds dropped. ToUniversalTime
            // treats an Unspecified Kind as local server time.
            if (svrLocalTime != DateTime.MinValue)
            {
                return svrLocalTime.ToUniversalTime().ToString("u",
                    System.Globalization.DateTimeFormatInfo.InvariantInfo);
            }

            return null;
        }

        public static DateTime FromUniversalTimeString(string utcStr)
        {
            if (utcStr != null)
            {
                // In the "u" pattern the Z is a literal, so the parsed value has Kind Unspecified,
                // and ToLocalTime treats Unspecified as UTC, giving back server local time. Null
                // gives MinValue, mirroring ToUniversalTimeString; text that does not match throws
                // FormatException.
                return DateTime.ParseExact(utcStr, "u",
                    System.Globalization.DateTimeFormatInfo.InvariantInfo).ToLocalTime();
            }

            return DateTime.MinValue;
        }
    }
}
