/*
 * Copies data between two parallel type families, the service proxy types under
 * Connectivity.Proxies and the client types under ProxyContent. ServerToClient builds client
 * objects from service results and ClientToServer builds proxy objects to send; each creates a new
 * target and copies fields one by one. Array overloads allocate a result of the same length and
 * call the single-object overload per element, and nested members such as subcategories call back
 * into these overloads, so whole trees convert recursively. A null input gives null at every
 * level, and only the knowledge library array drops elements.
 */
namespace RCServerProxies2011
{
    /// <summary>
    /// Has no fields and only static methods, so no instance is ever needed. The compiler picks
    /// among the overloads of each name by the declared argument type, so passing one object or an
    /// array of the same type selects the single or array version.
    /// </summary>
    public class Conversion
    {
        #region KnowledgeLibrary
        /// <summary>
        /// Copies six identity and ownership fields of one library with no check or change, so an
        /// empty Name passes through here even though the array overload below skips such entries.
        /// </summary>
        public static ProxyContent.KnowledgeLibrary.KnowledgeLibrary ServerToClient(Connectivity.Proxies.KnowledgeLibrary.KnowledgeLibraryServiceProxy.KnowledgeLibrary lib)
        {
            if (lib == null)
            {
                return null;
            }

            ProxyContent.KnowledgeLibrary.KnowledgeLibrary libc = new ProxyContent.KnowledgeLibrary.KnowledgeLibrary();
            libc.Id = lib.Id; 
            libc.Name = lib.Name;
            libc.LibraryGuid = lib.LibraryGuid; 
            libc.CreateDate = lib.CreateDate;
            libc.CreateUserId = lib.CreateUserId; 
            libc.PartitionId = lib.PartitionId;
            return libc;
        }

        /// <summary>
        /// Converts a library list while dropping every entry whose Name has length zero, so the
        /// result can be shorter than the input and its indexes need not match the input's. Each
        /// element and its Name are read, so neither may be null here. An empty input, or one where
        /// every name is empty, gives a zero-length array rather than null.
        /// </summary>
        public static ProxyContent.KnowledgeLibrary.KnowledgeLibrary[] ServerToClient(Connectivity.Proxies.KnowledgeLibrary.KnowledgeLibraryServiceProxy.KnowledgeLibrary[] libs)
        {
            if (libs == null)
            {
                return null;
            }

            int count = libs.Length;
            // The first pass counts the entries to keep so the result array can be allocated at
            // its exact size before anything is copied.
            int valid_lib_count = 0;
            foreach (var lib in libs)
            {
                if (lib.Name.Length > 0)
                {
                    valid_lib_count++;
                }
            }

            var ret = new ProxyContent.KnowledgeLibrary.KnowledgeLibrary[valid_lib_count];
            // index advances only when an entry is kept, packing kept entries at the front in
            // their original order. For names "A", "", "B" the count is 2, i runs 0 to 2, and
            // index ends at 2 with A in slot 0 and B in slot 1. The valid_lib_count test ends the
            // loop at once when nothing is kept.
            for (int i = 0, index = 0; i < count && valid_lib_count != 0; i++)
            {
                // This test must match the counting test above exactly; if the two differed, index
                // would run past the end of ret or leave null slots at its end.
                if (libs[i].Name.Length > 0)
                {
                    ret[index++] = ServerToClient(libs[i]);
                }
            }

            return ret;
        }
        #endregion

        #region Content

        /// <summary>
        /// Copies library metadata to the client shape. The server's EffPartitionId is stored as
        /// EffectivePartitionId, and ClientToServer(LibraryInfo) maps it back, so the two methods
        /// must change together to keep a round trip lossless.
        /// </summary>
        public static ProxyContent.Content.LibraryInfo ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.LibraryInfo li)
        {
            if (li == null)
            {
                return null;
            }

            ProxyContent.Content.LibraryInfo libInfo = new ProxyContent.Content.LibraryInfo();
            libInfo.Icon = li.Icon;
            libInfo.ReadOnly = li.ReadOnly;
            libInfo.LibraryName = li.LibraryName;
            libInfo.LibraryId = li.LibraryId;
            libInfo.RevisionId = li.RevisionId;
            libInfo.DefaultLanguage = li.DefaultLanguage;
            libInfo.DisplayVersion = li.DisplayVersion;
            libInfo.DisplayName = li.DisplayName;
            libInfo.PartitionId = li.PartitionId;
            libInfo.EffectivePartitionId = li.EffPartitionId;
            // Attributes go through the array overload, so a null list stays null and each name
            // and value pair becomes a new client object.
            libInfo.Attributes = ServerToClient(li.Attributes);

            return libInfo;
        }

        /// <summary>
        /// A same-length copy: a null element stays null at the same index, unlike the knowledge
        /// library overload, which filters. For [a, null, b] the result is [a', null, b'].
        /// </summary>
        public static ProxyContent.Content.CategoryAttribute[] ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.CategoryAttribute[] atrs)
        {
            if (atrs == null)
            {
                return null;
            }
            int count = atrs.Length;
            ProxyContent.Content.CategoryAttribute[] atrsc = new ProxyContent.Content.CategoryAttribute[count];
            for (int i = 0; i < count; i++)
            {
                atrsc[i] = ServerToClient(atrs[i]);
            }
            return atrsc;
        }
        /// <summary>
        /// Leaf step for attributes: Name and Value are copied as they are, and the ClientToServer
        /// twin below does the same in the other direction.
        /// </summary>
        public static ProxyContent.Content.CategoryAttribute ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.CategoryAttribute atr)
        {
            if (atr == null)
            {
                return null;
            }
            ProxyContent.Content.CategoryAttribute atrc = new ProxyContent.Content.CategoryAttribute();
            atrc.Name = atr.Name;
            atrc.Value = atr.Value;
            return atrc;
        }

        /// <summary>
        /// Mirror of the server-to-client array overload; a null input or a null element stays null
        /// in the output.
        /// </summary>
        public static Connectivity.Proxies.Content.ContentServiceProxy.CategoryAttribute[] ClientToServer(ProxyContent.Content.CategoryAttribute[] atrs)
        {
            if (atrs == null)
            {
                return null;
            }
            int count = atrs.Length;
            Connectivity.Proxies.Content.ContentServiceProxy.CategoryAttribute[] atrsc = new Connectivity.Proxies.Content.ContentServiceProxy.CategoryAttribute[count];
            for (int i = 0; i < count; i++)
            {
                atrsc[i] = ClientToServer(atrs[i]);
            }
            return atrsc;
        }
        public static Connectivity.Proxies.Content.ContentServiceProxy.CategoryAttribute ClientToServer(ProxyContent.Content.CategoryAttribute atr)
        {
            if (atr == null)
            {
                return null;
            }
            Connectivity.Proxies.Content.ContentServiceProxy.CategoryAttribute atrc = new Connectivity.Proxies.Content.ContentServiceProxy.CategoryAttribute();
            atrc.Name = atr.Name;
            atrc.Value = atr.Value;
            return atrc;
        }
        /// <summary>
        /// Reverse of ServerToClient(LibraryInfo), copying the same fields and mapping
        /// EffectivePartitionId back to EffPartitionId.
        /// </summary>
        public static Connectivity.Proxies.Content.ContentServiceProxy.LibraryInfo ClientToServer(ProxyContent.Content.LibraryInfo li)
        {
            if (li == null)
            {
                return null;
            }

            Connectivity.Proxies.Content.ContentServiceProxy.LibraryInfo libInfo = new Connectivity.Proxies.Content.ContentServiceProxy.LibraryInfo();
            libInfo.Icon = li.Icon;
            libInfo.ReadOnly = li.ReadOnly;
            libInfo.LibraryName = li.LibraryName;
            libInfo.LibraryId = li.LibraryId;
            libInfo.RevisionId = li.RevisionId;
            libInfo.DefaultLanguage = li.DefaultLanguage;
            libInfo.DisplayVersion = li.DisplayVersion;
            libInfo.DisplayName = li.DisplayName;
            libInfo.PartitionId = li.PartitionId;
            libInfo.EffPartitionId = li.EffectivePartitionId;
            libInfo.Attributes = ClientToServer(li.Attributes);

            return libInfo;
        }
        /// <summary>
        /// Domain, Family and the table-of-contents types have no ClientToServer overload here, so
        /// they can only be read from the service, not built for sending to it.
        /// </summary>
        public static ProxyContent.Content.Domain[] ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.Domain[] objs)
        {
            if (objs == null)
            {
                return null;
            }
            int count = objs.Length;
            ProxyContent.Content.Domain[] objsc = new ProxyContent.Content.Domain[count];
            for (int i = 0; i < count; i++)
            {
                objsc[i] = ServerToClient(objs[i]);
            }
            return objsc;
        }
        /// <summary>
        /// Copies Id, IsVisible, Name and Version with no change.
        /// </summary>
        public static ProxyContent.Content.Domain ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.Domain obj)
        {
            if (obj == null)
            {
                return null;
            }
            ProxyContent.Content.Domain objc = new ProxyContent.Content.Domain();
            objc.Id = obj.Id;
            objc.IsVisible = obj.IsVisible;
            objc.Name = obj.Name;
            objc.Version = obj.Version;
            return objc;
        }

        /// <summary>
        /// Converts a category list for sending; each element goes through
        /// ClientToServer(Category), which in turn recurses into its subcategories.
        /// </summary>
        public static Connectivity.Proxies.Content.ContentServiceProxy.Category[] ClientToServer(ProxyContent.Content.Category[] objs)
        {
            if (objs == null)
            {
                return null;
            }
            int count = objs.Length;
            Connectivity.Proxies.Content.ContentServiceProxy.Category[] objsc = new Connectivity.Proxies.Content.ContentServiceProxy.Category[count];
            for (int i = 0; i < count; i++)
            {
                objsc[i] = ClientToServer(objs[i]);
            }
            return objsc;
        }
        /// <summary>
        /// Builds a proxy Category from a client one. DisplayName goes through the Value overloads
        /// as lang and Value1 pairs, while DisplayName1 and DisplayNameId are copied unchanged.
        /// LastModDateSpecified travels with LastModDate so the flag that tells whether a date was
        /// set is kept.
        /// </summary>
        public static Connectivity.Proxies.Content.ContentServiceProxy.Category ClientToServer(ProxyContent.Content.Category obj)
        {
            if (obj == null)
            {
                return null;
            }
            Connectivity.Proxies.Content.ContentServiceProxy.Category objc = new Connectivity.Proxies.Content.ContentServiceProxy.Category();
            objc.Attributes = ClientToServer(obj.Attributes);
            objc.CategoryParameter = ClientToServer(obj.CategoryParameter);
            objc.DisplayName = ClientToServer(obj.DisplayName);
            objc.DisplayName1 = obj.DisplayName1;
            objc.DisplayNameId = obj.DisplayNameId;
            objc.DomainName = obj.DomainName;
            objc.Icon = obj.Icon;
            objc.Id = obj.Id;
            objc.InternalName = obj.InternalName;
            objc.IsDomain = obj.IsDomain;
            objc.LastModDate = obj.LastModDate;
            objc.LastModDateSpecified = obj.LastModDateSpecified;
            objc.Revision = obj.Revision;
            // Recursion point: Subcategories passes back through the Category array overload, so a
            // whole category tree is copied depth first, with depth limited only by the call
            // stack; a null list ends a branch.
            objc.Subcategories = ClientToServer(obj.Subcategories);
            return objc;
        }

        /// <summary>
        /// Same-length element-by-element copy; used for the parameter lists of categories and for
        /// nested parameters.
        /// </summary>
        public static Connectivity.Proxies.Content.ContentServiceProxy.CategoryParameter[] ClientToServer(ProxyContent.Content.CategoryParameter[] objs)
        {
            if (objs == null)
            {
                return null;
            }
            int count = objs.Length;
            Connectivity.Proxies.Content.ContentServiceProxy.CategoryParameter[] objsc = new Connectivity.Proxies.Content.ContentServiceProxy.CategoryParameter[count];
            for (int i = 0; i < count; i++)
            {
                objsc[i] = ClientToServer(objs[i]);
            }
            return objsc;
        }
        public static Connectivity.Proxies.Content.ContentServiceProxy.Value[] ClientToServer(ProxyContent.Content.Value[] objs)
        {
            if (objs == null)
            {
                return null;
            }
            int count = objs.Length;
            Connectivity.Proxies.Content.ContentServiceProxy.Value[] objsc = new Connectivity.Proxies.Content.ContentServiceProxy.Value[count];
            for (int i = 0; i < count; i++)
            {
                objsc[i] = ClientToServer(objs[i]);
            }
            return objsc;
        }
        /// <summary>
        /// Leaf step for localized text: the lang tag and its Value1 text are copied as they are,
        /// and no language selection happens here.
        /// </summary>
        public static Connectivity.Proxies.Content.ContentServiceProxy.Value ClientToServer(ProxyContent.Content.Value obj)
        {
            if (obj == null)
            {
                return null;
            }
            Connectivity.Proxies.Content.ContentServiceProxy.Value objc = new Connectivity.Proxies.Content.ContentServiceProxy.Value();
            objc.lang = obj.lang;
            objc.Value1 = obj.Value1;
            return objc;
        }
        /// <summary>
        /// Copies a parameter definition to the proxy shape. CategoryParameter1 goes through the
        /// CategoryParameter overloads, so parameters can nest to any depth; the four is* flags,
        /// NoIndex and UnitType are copied unchanged.
        /// </summary>
        public static Connectivity.Proxies.Content.ContentServiceProxy.CategoryParameter ClientToServer(ProxyContent.Content.CategoryParameter obj)
        {
            if (obj == null)
            {
                return null;
            }
            Connectivity.Proxies.Content.ContentServiceProxy.CategoryParameter objc = new Connectivity.Proxies.Content.ContentServiceProxy.CategoryParameter();
            objc.Attributes = ClientToServer(obj.Attributes);
            objc.BaseParamName = obj.BaseParamName;
            objc.CategoryParameter1 = ClientToServer(obj.CategoryParameter1);
            objc.DisplayName = ClientToServer(obj.DisplayName);
            objc.DisplayName1 = obj.DisplayName1;
            objc.DisplayNameId = obj.DisplayNameId;
            objc.InternalName = obj.InternalName;
            objc.isDefOnly = obj.isDefOnly;
            objc.isLocalizable = obj.isLocalizable;
            objc.isModifier = obj.isModifier;
            objc.isOptional = obj.isOptional;
            objc.NoIndex = obj.NoIndex;
            objc.UnitType = obj.UnitType;
            return objc;
        }

        /// <summary>
        /// Entry point for the results of GetUtil.GetCategories: a same-length array in which null
        /// elements stay null.
        /// </summary>
        public static ProxyContent.Content.Category[] ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.Category[] objs)
        {
            if (objs == null)
            {
                return null;
            }
            int count = objs.Length;
            ProxyContent.Content.Category[] objsc = new ProxyContent.Content.Category[count];
            for (int i = 0; i < count; i++)
            {
                objsc[i] = ServerToClient(objs[i]);
            }
            return objsc;
        }
        /// <summary>
        /// Inverse of ClientToServer(Category) field for field; a field added to one of the pair
        /// must be added to the other or a round trip through both loses it.
        /// </summary>
        public static ProxyContent.Content.Category ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.Category obj)
        {
            if (obj == null)
            {
                return null;
            }
            ProxyContent.Content.Category objc = new ProxyContent.Content.Category();
            objc.Attributes = ServerToClient(obj.Attributes);
            objc.CategoryParameter = ServerToClient(obj.CategoryParameter);
            objc.DisplayName = ServerToClient(obj.DisplayName);
            objc.DisplayName1 = obj.DisplayName1;
            objc.DisplayNameId = obj.DisplayNameId;
            objc.DomainName = obj.DomainName;
            objc.Icon = obj.Icon;
            objc.Id = obj.Id;
            objc.InternalName = obj.InternalName;
            objc.IsDomain = obj.IsDomain;
            objc.LastModDate = obj.LastModDate;
            objc.LastModDateSpecified = obj.LastModDateSpecified;
            objc.Revision = obj.Revision;
            // Subcategories recurse through the array overload, giving new child objects at every
            // level of the tree rather than references to the proxy children.
            objc.Subcategories = ServerToClient(obj.Subcategories);
            return objc;
        }
        public static ProxyContent.Content.CategoryParameter[] ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.CategoryParameter[] objs)
        {
            if (objs == null)
            {
                return null;
            }
            int count = objs.Length;
            ProxyContent.Content.CategoryParameter[] objsc = new ProxyContent.Content.CategoryParameter[count];
            for (int i = 0; i < count; i++)
            {
                objsc[i] = ServerToClient(objs[i]);
            }
            return objsc;
        }
        /// <summary>
        /// Converts localized text lists such as the DisplayName of a category or parameter,
        /// keeping their order.
        /// </summary>
        public static ProxyContent.Content.Value[] ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.Value[] objs)
        {
            if (objs == null)
            {
                return null;
            }
            int count = objs.Length;
            ProxyContent.Content.Value[] objsc = new ProxyContent.Content.Value[count];
            for (int i = 0; i < count; i++)
            {
                objsc[i] = ServerToClient(objs[i]);
            }
            return objsc;
        }
        public static ProxyContent.Content.Value ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.Value obj)
        {
            if (obj == null)
            {
                return null;
            }
            ProxyContent.Content.Value objc = new ProxyContent.Content.Value();
            objc.lang = obj.lang;
            objc.Value1 = obj.Value1;
            return objc;
        }
        /// <summary>
        /// Mirror of ClientToServer(CategoryParameter); CategoryParameter1 recurses in the same
        /// way, and DisplayName again goes through the Value overloads.
        /// </summary>
        public static ProxyContent.Content.CategoryParameter ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.CategoryParameter obj)
        {
            if (obj == null)
            {
                return null;
            }
            ProxyContent.Content.CategoryParameter objc = new ProxyContent.Content.CategoryParameter();
            objc.Attributes = ServerToClient(obj.Attributes);
            objc.BaseParamName = obj.BaseParamName;
            objc.CategoryParameter1 = ServerToClient(obj.CategoryParameter1);
            objc.DisplayName = ServerToClient(obj.DisplayName);
            objc.DisplayName1 = obj.DisplayName1;
            objc.DisplayNameId = obj.DisplayNameId;
            objc.InternalName = obj.InternalName;
            objc.isDefOnly = obj.isDefOnly;
            objc.isLocalizable = obj.isLocalizable;
            objc.isModifier = obj.isModifier;
            objc.isOptional = obj.isOptional;
            objc.NoIndex = obj.NoIndex;
            objc.UnitType = obj.UnitType;
            return objc;
        }

        /// <summary>
        /// FamilyAspect is converted in both directions with the same three fields, AspectName,
        /// Format and Index.
        /// </summary>
        public static Connectivity.Proxies.Content.ContentServiceProxy.FamilyAspect[] ClientToServer(ProxyContent.Content.FamilyAspect[] objs)
        {
            if (objs == null)
            {
                return null;
            }
            int count = objs.Length;
            Connectivity.Proxies.Content.ContentServiceProxy.FamilyAspect[] objsc = new Connectivity.Proxies.Content.ContentServiceProxy.FamilyAspect[count];
            for (int i = 0; i < count; i++)
            {
                objsc[i] = ClientToServer(objs[i]);
            }
            return objsc;
        }
        public static Connectivity.Proxies.Content.ContentServiceProxy.FamilyAspect ClientToServer(ProxyContent.Content.FamilyAspect obj)
        {
            if (obj == null)
            {
                return null;
            }
            Connectivity.Proxies.Content.ContentServiceProxy.FamilyAspect objc = new Connectivity.Proxies.Content.ContentServiceProxy.FamilyAspect();
            objc.AspectName = obj.AspectName;
            objc.Format = obj.Format;
            objc.Index = obj.Index;
            return objc;
        }

        /// <summary>
        /// Only two values cross over: the server Moniker becomes FamilyId and RevisionId is kept.
        /// GetUtil.GetFamilyByGuid looks a family up by that same moniker, so FamilyId holds the
        /// Guid the caller asked for.
        /// </summary>
        public static ProxyContent.Content.Family ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.Family obj)
        {
            if (obj == null)
            {
                return null;
            }
            ProxyContent.Content.Family objc = new ProxyContent.Content.Family();
            objc.FamilyId = obj.Moniker;
            objc.RevisionId = obj.RevisionId;
            return objc;
        }

        /// <summary>
        /// Used by GetUtil.GetAllFamilyAspects; the aspect data there travels in a separate out
        /// array, not inside these objects.
        /// </summary>
        public static ProxyContent.Content.FamilyAspect[] ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.FamilyAspect[] objs)
        {
            if (objs == null)
            {
                return null;
            }
            int count = objs.Length;
            ProxyContent.Content.FamilyAspect[] objsc = new ProxyContent.Content.FamilyAspect[count];
            for (int i = 0; i < count; i++)
            {
                objsc[i] = ServerToClient(objs[i]);
            }
            return objsc;
        }
        public static ProxyContent.Content.FamilyAspect ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.FamilyAspect obj)
        {
            if (obj == null)
            {
                return null;
            }
            ProxyContent.Content.FamilyAspect objc = new ProxyContent.Content.FamilyAspect();
            objc.AspectName = obj.AspectName;
            objc.Format = obj.Format;
            objc.Index = obj.Index;
            return objc;
        }

        /// <summary>
        /// Root of the table-of-contents conversion: categories, families and libraries each go
        /// through their array overloads and lang is copied, so one call converts the whole
        /// structure returned by GetUtil.GetTOC.
        /// </summary>
        public static ProxyContent.Content.TableOfContents ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.TableOfContents obj)
        {
            if (obj == null)
            {
                return null;
            }
            ProxyContent.Content.TableOfContents objc = new ProxyContent.Content.TableOfContents();
            objc.Categories = ServerToClient(obj.Categories);
            objc.Families = ServerToClient(obj.Families);
            objc.Libraries = ServerToClient(obj.Libraries);
            objc.lang = obj.lang;
            return objc;
        }

        public static ProxyContent.Content.TOCCategory[] ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.TOCCategory[] objs)
        {
            if (objs == null)
            {
                return null;
            }
            int count = objs.Length;
            ProxyContent.Content.TOCCategory[] objsc = new ProxyContent.Content.TOCCategory[count];
            for (int i = 0; i < count; i++)
            {
                objsc[i] = ServerToClient(objs[i]);
            }
            return objsc;
        }
        /// <summary>
        /// Unlike Category, DisplayName is copied directly rather than through a Value overload.
        /// Families, Parameters and SubCategories go through array overloads, and SubCategories
        /// calls back into this method for nested categories; HiddenSpecified travels with Hidden.
        /// </summary>
        public static ProxyContent.Content.TOCCategory ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.TOCCategory obj)
        {
            if (obj == null)
            {
                return null;
            }
            ProxyContent.Content.TOCCategory objc = new ProxyContent.Content.TOCCategory();
            objc.DisplayName = obj.DisplayName;
            objc.Families = ServerToClient(obj.Families);
            objc.Hidden = obj.Hidden;
            objc.HiddenSpecified = obj.HiddenSpecified;
            objc.InternalName = obj.InternalName;
            objc.Library = obj.Library;
            objc.Mnemonic = obj.Mnemonic;
            objc.Parameters = ServerToClient(obj.Parameters);
            objc.RevisionId = obj.RevisionId;
            objc.SpecialAuthoring = obj.SpecialAuthoring;
            objc.SubCategories = ServerToClient(obj.SubCategories);
            objc.VersionTime = obj.VersionTime;
            return objc;
        }

        public static ProxyContent.Content.TOCFamily[] ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.TOCFamily[] objs)
        {
            if (objs == null)
            {
                return null;
            }
            int count = objs.Length;
            ProxyContent.Content.TOCFamily[] objsc = new ProxyContent.Content.TOCFamily[count];
            for (int i = 0; i < count; i++)
            {
                objsc[i] = ServerToClient(objs[i]);
            }
            return objsc;
        }
        /// <summary>
        /// Several server names change here: SrcLibrary becomes FromSource, SrcRevisionId becomes
        /// SourceRevisionId, SrcMoniker becomes SourceMoniker and SrcActive becomes SourceActive.
        /// Each Specified flag is copied next to its value so the client can still tell whether the
        /// service supplied it.
        /// </summary>
        public static ProxyContent.Content.TOCFamily ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.TOCFamily obj)
        {
            if (obj == null)
            {
                return null;
            }
            ProxyContent.Content.TOCFamily objc = new ProxyContent.Content.TOCFamily();
            objc.Description = obj.Description;
            objc.DisplayName = obj.DisplayName;
            objc.FromSource = obj.SrcLibrary;
            objc.FromSourceSpecified = obj.SrcLibrarySpecified;
            objc.HealthStatus = obj.HealthStatus;
            objc.HealthStatusSpecified = obj.HealthStatusSpecified;
            objc.InternalName = obj.InternalName;
            objc.LastModifiedTime = obj.LastModifiedTime;
            objc.Library = obj.Library;
            objc.Manufacturer = obj.Manufacturer;
            objc.RevisionId = obj.RevisionId;
            objc.SourceRevisionId = obj.SrcRevisionId;
            objc.SourceRevisionIdSpecified = obj.SrcRevisionIdSpecified;
            objc.StandardsOrg = obj.StandardsOrg;
            objc.SourceMoniker = obj.SrcMoniker;
            objc.SourceMonikerSpecified = obj.SrcMonikerSpecified;
            objc.SourceActive = obj.SrcActive;
            objc.SourceActiveSpecified = obj.SrcActiveSpecified;
            return objc;
        }

        public static ProxyContent.Content.TOCCategoryParameter[] ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.TOCCategoryParameter[] objs)
        {
            if (objs == null)
            {
                return null;
            }
            int count = objs.Length;
            ProxyContent.Content.TOCCategoryParameter[] objsc = new ProxyContent.Content.TOCCategoryParameter[count];
            for (int i = 0; i < count; i++)
            {
                objsc[i] = ServerToClient(objs[i]);
            }
            return objsc;
        }
        /// <summary>
        /// Copies the parameter schema of a table-of-contents category; each optional value keeps
        /// its Specified flag, and SubParameters goes through an array overload so nested
        /// parameters are converted as well.
        /// </summary>
        public static ProxyContent.Content.TOCCategoryParameter ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.TOCCategoryParameter obj)
        {
            if (obj == null)
            {
                return null;
            }
            ProxyContent.Content.TOCCategoryParameter objc = new ProxyContent.Content.TOCCategoryParameter();
            objc.AppliesToMember = obj.AppliesToMember;
            objc.DefinitionOnly = obj.DefinitionOnly;
            objc.DefinitionOnlySpecified = obj.DefinitionOnlySpecified;
            objc.DisplayName = obj.DisplayName;
            objc.IndexedSearch = obj.IndexedSearch;
            objc.InternalName = obj.InternalName;
            objc.Mnemonic = obj.Mnemonic;
            objc.Optional = obj.Optional;
            objc.OptionalSpecified = obj.OptionalSpecified;
            objc.Repeatable = obj.Repeatable;
            objc.RepeatableSpecified = obj.RepeatableSpecified;
            objc.SubParameters = ServerToClient(obj.SubParameters);
            objc.UnitType = obj.UnitType;
            objc.UsesDefinition = obj.UsesDefinition;
            objc.UsesDefinitionSpecified = obj.UsesDefinitionSpecified;
            objc.ValueLocalized = obj.ValueLocalized;
            objc.ValueLocalizedSpecified = obj.ValueLocalizedSpecified;
            objc.ValueType = obj.ValueType;
            return objc;
        }

        public static ProxyContent.Content.TOCFamilyRef[] ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.TOCFamilyRef[] objs)
        {
            if (objs == null)
            {
                return null;
            }
            int count = objs.Length;
            ProxyContent.Content.TOCFamilyRef[] objsc = new ProxyContent.Content.TOCFamilyRef[count];
            for (int i = 0; i < count; i++)
            {
                objsc[i] = ServerToClient(objs[i]);
            }
            return objsc;
        }
        /// <summary>
        /// Copies InternalName and nothing else.
        /// </summary>
        public static ProxyContent.Content.TOCFamilyRef ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.TOCFamilyRef obj)
        {
            if (obj == null)
            {
                return null;
            }
            ProxyContent.Content.TOCFamilyRef objc = new ProxyContent.Content.TOCFamilyRef();
            objc.InternalName = obj.InternalName;
            return objc;
        }

        public static ProxyContent.Content.TOCLibrary[] ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.TOCLibrary[] objs)
        {
            if (objs == null)
            {
                return null;
            }
            int count = objs.Length;
            ProxyContent.Content.TOCLibrary[] objsc = new ProxyContent.Content.TOCLibrary[count];
            for (int i = 0; i < count; i++)
            {
                objsc[i] = ServerToClient(objs[i]);
            }
            return objsc;
        }
        /// <summary>
        /// Copies DisplayName, InternalName and RevisionId of one library listed in the table of
        /// contents.
        /// </summary>
        public static ProxyContent.Content.TOCLibrary ServerToClient(Connectivity.Proxies.Content.ContentServiceProxy.TOCLibrary obj)
        {
            if (obj == null)
            {
                return null;
            }
            ProxyContent.Content.TOCLibrary objc = new ProxyContent.Content.TOCLibrary();
            objc.DisplayName = obj.DisplayName;
            objc.InternalName = obj.InternalName;
            objc.RevisionId = obj.RevisionId;
            return objc;
        }

        #endregion
    }
}
