/*
 * Wraps each operation of a remote content web service in a static method, and each method names
 * that operation with a string equal to its own name. Every public method calls GetService to
 * build a fresh ContentServiceWse proxy from the SecurityContext, with its host, timeout and
 * headers set. It then wraps that proxy in a SyncWebService, calls CallMethod with the operation
 * name and the remaining arguments, and casts the returned object to the declared type. No proxy
 * or other state survives between calls, so the methods do not depend on one another or on call
 * order. The library name reaches the server only through a header, never in the argument list.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Xml;
using System.Xml.Serialization;

using Connectivity.Proxies;
using Connectivity.Proxies.Utils;
using Connectivity.Proxies.Content.ContentServiceProxy;

namespace Connectivity.Proxies.Content 
{
	/// <summary>
	/// Static gateway to the content service: each public method builds its own proxy, so
	/// concurrent callers share no proxy instance.
	/// </summary>
	public class ContentServiceMethods
	{
		/// <summary>
		/// A private constructor keeps the class from being instantiated; every member is static.
		/// </summary>
		private ContentServiceMethods () {}

		//--------------------------------------------------------------------------------
		// Retrieves an instance of the WSE proxy
		// Sets the ticket in the Security Header and the remote library in the Knowledge Library Header
		//--------------------------------------------------------------------------------
        private static ContentServiceWse GetService(SecurityContext secCtxt, string libraryName)
		{
			// A new proxy is built on every call and never cached, so headers set here cannot leak
			// into a later call made with a different context or library.
			ContentServiceWse contentServiceWse = new ContentServiceWse(secCtxt);
			// The proxy's default Url is passed through AdjustWebMethodUrlHostName together with
			// secCtxt.RemoteHost, so the request goes to the host held by the context.
			contentServiceWse.Url = SecurityUtilities.AdjustWebMethodUrlHostName(contentServiceWse.Url, secCtxt.RemoteHost);
			// The proxy's current Timeout goes in as the input to GetWebMethodTimeout, and the
			// result replaces it.
			contentServiceWse.Timeout = SecurityUtilities.GetWebMethodTimeout(contentServiceWse.Timeout);
			
			//If the ticket is a valid string, set it in the SecurityHeader
			if (secCtxt.Ticket != null && secCtxt.Ticket != string.Empty)
			{
				// Skipped when Ticket is null or empty, so an unauthenticated context sends no
				// security header at all rather than one with blank fields.
				contentServiceWse.SecurityHeaderValue = new SecurityHeader();
				contentServiceWse.SecurityHeaderValue.UserId = secCtxt.UserID;
				contentServiceWse.SecurityHeaderValue.Ticket = secCtxt.Ticket;
				// Called only after UserId and Ticket are both assigned, so the proxy is updated
				// from a fully filled header.
				contentServiceWse.UpdateSecurityHeaderValue();
			}

			//If the caller didn't specify a library, they're presumably going to set it later,
			// so don't create the header here.
			if (libraryName != null)
			{
				// This header only needs to be set for those calls where the server needs to know
				// the ultimate source or destination library.
				contentServiceWse.KnowledgeLibraryHeaderValue = new KnowledgeLibraryHeader();
				// The check is only against null, so an empty string still creates a header whose
				// library is empty.
				contentServiceWse.KnowledgeLibraryHeaderValue.KnowledgeLibrary = libraryName;
			}

			// The caller receives a proxy with its headers set but no request yet sent.
			return contentServiceWse;
		}

		/// <summary>
		/// Convenience overload that passes a null library name, so the proxy carries no knowledge
		/// library header; used for calls that span several libraries.
		/// </summary>
		private static ContentServiceWse GetService(SecurityContext secCtxt)
		{
			// Delegates with null so the library branch of the two-argument overload is skipped.
			return GetService(secCtxt, null);
		}

		/// <summary>
		/// Each call gets its own SyncWebService around the given proxy, which is what gives
		/// CallMethod the headers set up by GetService.
		/// </summary>
		private static SyncWebService GetSyncService(ContentServiceWse wse)
		{
			return new SyncWebService(wse);
		}


		/// <summary>
		/// The library is named only through the header, so CallMethod gets no arguments; the
		/// object it returns is unboxed to Guid, and a null result would throw
		/// NullReferenceException on unboxing.
		/// </summary>
		public static System.Guid GetLibraryId(SecurityContext secCtxt, String libraryName)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libraryName);
            return (System.Guid)GetSyncService(contentServiceWse).CallMethod("GetLibraryId");
		}

		/// <summary>
		/// A null result passes through the reference cast as null; a result of another type throws
		/// InvalidCastException.
		/// </summary>
		public static LibraryInfo GetLibraryInfo(SecurityContext secCtxt, String libName)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
            return (LibraryInfo)GetSyncService(contentServiceWse).CallMethod("GetLibraryInfo");
		}
		
		/// <summary>
		/// The server's returned LibraryInfo is handed back, so callers should use it rather than
		/// the object they passed in.
		/// </summary>
		public static LibraryInfo UpdateLibraryInfo(SecurityContext secCtxt, string libName, LibraryInfo libraryInfo)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
            return (LibraryInfo)GetSyncService(contentServiceWse).CallMethod("UpdateLibraryInfo", libraryInfo);
		}

        /// <summary>
        /// No result is read; only a failure raised by CallMethod reaches the caller.
        /// </summary>
        public static void UpdateLibraryEffecPartitionId(SecurityContext secCtxt, string libName, string effecPartitionId)
        {
            ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
            GetSyncService(contentServiceWse).CallMethod("UpdateLibraryEffecPartitionId", effecPartitionId);
        }

        /// <summary>
        /// Arguments are forwarded in this order, minus secCtxt and libName; aspects and
        /// aspectBlobs travel as two parallel arrays. The source library is given as a numeric id
        /// here, unlike AddFamilyFromLibrary, which takes a Guid.
        /// </summary>
        public static Family AddFamily(SecurityContext secCtxt, string libName, string lang, System.Guid moniker, long srcLibraryId, System.Guid srcMoniker, System.Guid srcRevisionId, bool srcActive, FamilyAspect[] aspects, byte[][] aspectBlobs)
        {
            ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
            return (Family)GetSyncService(contentServiceWse).CallMethod("AddFamily", lang, moniker, srcLibraryId, srcMoniker, srcRevisionId,	srcActive, aspects, aspectBlobs);
        }

        /// <summary>
        /// The source library is identified by a numeric id and the family by a Guid; the target
        /// library comes only from libName in the header.
        /// </summary>
        public static Family AddDerivedFamily(SecurityContext secCtxt, string libName, long libraryId, Guid familyId)
        {
            ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
            return (Family)GetSyncService(contentServiceWse).CallMethod("AddDerivedFamily", libraryId, familyId);
        }

		/// <summary>
		/// Sends the family id and revision id along with the replacement aspects and their blobs
		/// as parallel arrays, and returns the family the server sends back.
		/// </summary>
		public static Family UpdateFamily(SecurityContext secCtxt, string libName, string lang, System.Guid id, System.Guid revisionId, FamilyAspect[] aspects, byte[][] aspectBlobs)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return (Family)GetSyncService(contentServiceWse).CallMethod("UpdateFamily", lang, id, revisionId, aspects, aspectBlobs);
		}
		
		/// <summary>
		/// Adds one aspect whose raw bytes are sent as data; nothing is returned, so errors surface
		/// only as exceptions from CallMethod.
		/// </summary>
		public static void AddFamilyAspect(SecurityContext secCtxt, string libName, System.Guid internalName, System.Guid revisionId, string aspect, string index, string format, byte[] data)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			GetSyncService(contentServiceWse).CallMethod("AddFamilyAspect", internalName, revisionId, aspect, index, format, data);
		}
		
		/// <summary>
		/// Unlike AddFamilyAspect, this returns the Family object that the server sends back after
		/// the delete.
		/// </summary>
		public static Family DeleteFamilyAspect(SecurityContext secCtxt, string libName, System.Guid internalName, System.Guid revisionId, string aspect, string index)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return (Family)GetSyncService(contentServiceWse).CallMethod("DeleteFamilyAspect", internalName, revisionId, aspect, index);
		}
		
		/// <summary>
		/// Returns the link as the server stored it; DeleteDerivedFamilyLink is the matching
		/// removal, and the _BumpRevision variants further down take the same arguments.
		/// </summary>
		public static DerivedFamilyLink UpdateDerivedFamilyLink(SecurityContext secCtxt, string libName, System.Guid moniker, long srcLibraryId, System.Guid srcRevisionId, bool active)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return (DerivedFamilyLink)GetSyncService(contentServiceWse).CallMethod("UpdateDerivedFamilyLink", moniker, srcLibraryId, srcRevisionId, active);
		}

		/// <summary>
		/// Removes the link for the given moniker and returns nothing.
		/// </summary>
		public static void DeleteDerivedFamilyLink(SecurityContext secCtxt, string libName, System.Guid moniker)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			GetSyncService(contentServiceWse).CallMethod("DeleteDerivedFamilyLink", moniker);
		}
		
		/// <summary>
		/// Uses the CallMethod overload with an explicit argument array and a ref holder for extra
		/// outputs; the aspect comes back as the return value and its bytes through the holder.
		/// </summary>
		public static FamilyAspect GetFamilyAspect(SecurityContext secCtxt, string libName, System.Guid familyId, string aspectName, string index, out byte[] data)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			// Set before the call so data has a defined value even when no bytes are returned.
			data = null;
			// A one-slot array typed as object; if CallMethod leaves it unchanged, slot 0 is still
			// null, so data stays null.
			object o = new object[1];
			FamilyAspect fa = (FamilyAspect)GetSyncService(contentServiceWse).CallMethod("GetFamilyAspect", new object[] { familyId, aspectName, index }, ref o);
			// Guards against a null or zero-length holder before reading slot 0; a non-byte[]
			// value in that slot would throw InvalidCastException.
			if (o!=null && ((object[])o).Length>0)
				data = (byte[])((object[])o)[0];
			return fa;
		}
		
		/// <summary>
		/// Same ref-holder pattern as GetFamilyAspect, but slot 0 is read as byte[][], one blob per
		/// returned aspect.
		/// </summary>
		public static FamilyAspect[] GetFamilyAspectsByMonikers(SecurityContext secCtxt, string libName, System.Guid[] monikers, string aspectName, out byte[][] aspectBlobs)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			aspectBlobs = null;
			object o = new object[1];
			// The monikers array is passed whole as one argument, not spread, because the
			// arguments are wrapped in an explicit object[].
			FamilyAspect[] fa = (FamilyAspect[])GetSyncService(contentServiceWse).CallMethod("GetFamilyAspectsByMonikers", new object[] { monikers, aspectName }, ref o);
			if (o!=null && ((object[])o).Length>0)
				aspectBlobs = (byte[][])((object[])o)[0];			
			return fa;
		}
		
		/// <summary>
		/// Returns only aspect names, with no blobs, so no holder is needed.
		/// </summary>
		public static string[] GetFamilyAspectNamesByMoniker(SecurityContext secCtxt, string libName, System.Guid moniker)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return (string[])GetSyncService(contentServiceWse).CallMethod("GetFamilyAspectNamesByMoniker", moniker);
		}
		
		/// <summary>
		/// Narrows GetFamilyAspectNamesByMoniker to the index names of one aspect.
		/// </summary>
		public static string[] GetFamilyAspectIndexNamesByMoniker(SecurityContext secCtxt, string libName, System.Guid moniker, string aspectName)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return (string[])GetSyncService(contentServiceWse).CallMethod("GetFamilyAspectIndexNamesByMoniker", moniker, aspectName);
		}
		
		/// <summary>
		/// Asks for the named aspects of one family; the blobs arrive in slot 0 of the holder, or
		/// aspectBlobArray stays null when nothing is there.
		/// </summary>
		public static FamilyAspect[] GetFamilyAspects(SecurityContext secCtxt, string libName, System.Guid moniker, string[] aspectNameArray, out byte[][] aspectBlobArray)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			aspectBlobArray = null;
			object o = new object[1];
			FamilyAspect[] fa = (FamilyAspect[])GetSyncService(contentServiceWse).CallMethod("GetFamilyAspects", new object[] { moniker, aspectNameArray }, ref o);
			if (o!=null && ((object[])o).Length>0)
				aspectBlobArray = (byte[][])((object[])o)[0];			
			return fa;
		}
		
		/// <summary>
		/// Like GetFamilyAspects with no name filter; the single family id is still wrapped in an
		/// object[] so the ref overload can be used.
		/// </summary>
		public static FamilyAspect[]GetAllFamilyAspects(SecurityContext secCtxt, string libName, System.Guid familyId, out byte[][] aspectBlobs)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			aspectBlobs = null;
			object o = new object[1];
			FamilyAspect[] fa = (FamilyAspect[])GetSyncService(contentServiceWse).CallMethod("GetAllFamilyAspects", new object[] { familyId }, ref o);
			if (o!=null && ((object[])o).Length>0)
				aspectBlobs = (byte[][])((object[])o)[0];			
			return fa;			
		}

		/// <summary>
		/// Deletes the family identified by moniker within the library named in the header.
		/// </summary>
		public static void DeleteFamily(SecurityContext secCtxt, string libName, Guid moniker)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
            GetSyncService(contentServiceWse).CallMethod("DeleteFamily", moniker);
		}

		/// <summary>
		/// Returns the raw XmlNode from the server without parsing it; recurse is forwarded
		/// unchanged.
		/// </summary>
		public static XmlNode Search(SecurityContext secCtxt, string libName, ContentQuery query, bool recurse)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return (XmlNode)GetSyncService(contentServiceWse).CallMethod("Search", query, recurse);
		}
		
		/// <summary>
		/// Takes no arguments beyond the header, so the library alone decides which domains come
		/// back.
		/// </summary>
		public static Domain[] GetCategoryDomains(SecurityContext secCtxt, string libName)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return (Domain[])GetSyncService(contentServiceWse).CallMethod("GetCategoryDomains");
		}

		public static CategoryIcon[] FindCategoryIcons(SecurityContext secCtxt, string libName, System.Guid[] categoryIds)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return (CategoryIcon[])GetSyncService(contentServiceWse).CallMethod("FindCategoryIcons", categoryIds);
		}

		/// <summary>
		/// The new domain's id is unboxed to long; a null result throws NullReferenceException.
		/// </summary>
		public static long AddCategoryDomain(SecurityContext secCtxt, string libName, string domainName, bool hidden)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return (long)GetSyncService(contentServiceWse).CallMethod("AddCategoryDomain", domainName, hidden);
		}	

		/// <summary>
		/// The parent category is passed as a Guid after the category itself.
		/// </summary>
		public static void AddCategory(SecurityContext secCtxt, string libName, string domainName, Category cat, System.Guid parentCatName)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			GetSyncService(contentServiceWse).CallMethod("AddCategory", domainName, cat, parentCatName);
		}
		
		/// <summary>
		/// Sends the whole Category array as one argument, in contrast to AddCategory, which sends
		/// one category and a parent.
		/// </summary>
		public static void AddCategories(SecurityContext secCtxt, string libName, string domainName, Category[] cats)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			GetSyncService(contentServiceWse).CallMethod("AddCategories", domainName, cats);
		}
		
		/// <summary>
		/// The version is unboxed to Guid, so a null result throws rather than yielding Guid.Empty.
		/// </summary>
		public static System.Guid GetCategoriesVersion(SecurityContext secCtxt, string libName, string strDomain)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return (System.Guid)GetSyncService(contentServiceWse).CallMethod("GetCategoriesVersion", strDomain);
		}
		
		/// <summary>
		/// The three flags are forwarded in the order parameters, subcategories, attributes.
		/// </summary>
		public static Category GetCategory(SecurityContext secCtxt, string libName, string domainName, string categoryName, string strLanguage, bool getParams, bool getSubcats, bool getAttributes)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return (Category)GetSyncService(contentServiceWse).CallMethod("GetCategory", domainName, categoryName, strLanguage, getParams, getSubcats, getAttributes);
		}
		
		public static Category[] GetCategories(SecurityContext secCtxt, string libName, string strDomain, string strLanguage)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return (Category[])GetSyncService(contentServiceWse).CallMethod("GetCategories", strDomain, strLanguage);
		}
		
		/// <summary>
		/// The category is named by a string here, while UpdateCategory identifies it by a Guid.
		/// </summary>
		public static void DeleteCategory(SecurityContext secCtxt, string libName, string strDomain, string categoryName)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			GetSyncService(contentServiceWse).CallMethod("DeleteCategory", strDomain, categoryName);
		}

		/// <summary>
		/// Display names, icon and attributes are sent together as one update; nothing is returned.
		/// </summary>
		public static void UpdateCategory(SecurityContext secCtxt, string libName, string strDomain, System.Guid internalName, Value[] displayNames, string icon, CategoryAttribute[] attributes)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			GetSyncService(contentServiceWse).CallMethod("UpdateCategory", strDomain, internalName, displayNames, icon, attributes);
		}

		/// <summary>
		/// Adds one parameter to the category with the given internal Guid.
		/// </summary>
		public static void AddCategoryParameter(SecurityContext secCtxt, string libName, string strDomain, System.Guid internalName, CategoryParameter param)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			GetSyncService(contentServiceWse).CallMethod("AddCategoryParameter", strDomain, internalName, param);
		}
		
		/// <summary>
		/// Both the category and the parameter are identified by Guid.
		/// </summary>
		public static void DeleteCategoryParameter(SecurityContext secCtxt, string libName, string strDomain, System.Guid internalName, System.Guid paramInternalName)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			GetSyncService(contentServiceWse).CallMethod("DeleteCategoryParameter", strDomain, internalName, paramInternalName);
		}

		/// <summary>
		/// Same unboxing rule as GetCategoriesVersion: a null result throws.
		/// </summary>
		public static System.Guid GetTableOfContentsVersion(SecurityContext secCtxt, string libName)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return (System.Guid)GetSyncService(contentServiceWse).CallMethod("GetTableOfContentsVersion");
		}

		/// <summary>
		/// Returns the contents as raw XML; GetTableOfContents2 returns the same request as a typed
		/// TableOfContents.
		/// </summary>
		public static XmlNode GetTableOfContents(SecurityContext secCtxt, string libName, string lang)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return(XmlNode)GetSyncService(contentServiceWse).CallMethod("GetTableOfContents", lang);
		}

		public static TableOfContents GetTableOfContents2(SecurityContext secCtxt, string libName, string lang)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return (TableOfContents)GetSyncService(contentServiceWse).CallMethod("GetTableOfContents2", lang);
		}
	
		/// <summary>
		/// Library ids are sent as arguments because this call spans several libraries and so
		/// carries no library header.
		/// </summary>
		public static TableOfContents GetMergedTableOfContents(SecurityContext secCtxt, string lang, long[] libraryIds)
		{
			//Library name is null since this is a cross library call
			ContentServiceWse contentServiceWse = GetService(secCtxt);
			// Only lang and libraryIds are forwarded; the proxy has no library header.
			return (TableOfContents)GetSyncService(contentServiceWse).CallMethod("GetMergedTableOfContents", lang, libraryIds);
		}

		/// <summary>
		/// The result is unboxed to int; a null result throws NullReferenceException.
		/// </summary>
		public static int NeedsUpdate(SecurityContext secCtxt, string libName)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return (int)GetSyncService(contentServiceWse).CallMethod("NeedsUpdate");
		}

		/// <summary>
		/// Sends no arguments and reads no result; only the library header says which library it
		/// applies to.
		/// </summary>
		public static void CompleteUpdate(SecurityContext secCtxt, string libName)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			GetSyncService(contentServiceWse).CallMethod("CompleteUpdate");
		}
		
		/// <summary>
		/// Takes an array of family monikers and returns the server's DerivedFamilyLink array for
		/// them.
		/// </summary>
		public static DerivedFamilyLink[] GetDerivedFamilyLinksByFamilyMonikers(SecurityContext secCtxt, string libName, System.Guid[] monikerArray)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return (DerivedFamilyLink[])GetSyncService(contentServiceWse).CallMethod("GetDerivedFamilyLinksByFamilyMonikers", monikerArray);
		}

		/// <summary>
		/// Takes no arguments beyond the header and returns a Family array.
		/// </summary>
		public static Family[]GetAllDirtyFamilies(SecurityContext secCtxt, string libName)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return (Family[])GetSyncService(contentServiceWse).CallMethod("GetAllDirtyFamilies");
		}
		
		public static Family GetFamilyByMoniker(SecurityContext secCtxt, string libName, System.Guid moniker)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return (Family)GetSyncService(contentServiceWse).CallMethod("GetFamilyByMoniker", moniker);
		}

		/// <summary>
		/// The plural form of GetFamilyByMoniker, sending all monikers in one call.
		/// </summary>
		public static Family[] GetFamiliesByMonikers(SecurityContext secCtxt, string libName, System.Guid[] monikers)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return (Family[])GetSyncService(contentServiceWse).CallMethod("GetFamiliesByMonikers", monikers);
		}
	
		/// <summary>
		/// Four arguments are forwarded in order: family monikers, row ids, parameter monikers,
		/// language.
		/// </summary>
		public static CatParamVal[] GetFamilyRowCatParamVals(SecurityContext secCtxt, string libName, System.Guid[] familyMonikers, string [] rowIds, System.Guid [] paramMonikers, string lang)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return (CatParamVal[])GetSyncService(contentServiceWse).CallMethod("GetFamilyRowCatParamVals", familyMonikers, rowIds, paramMonikers, lang);
		}

		/// <summary>
		/// Same argument as DeleteDerivedFamilyLink but calls a differently named operation.
		/// </summary>
		public static void DeleteDerivedFamilyLink_BumpRevision(SecurityContext secCtxt, string libName, System.Guid moniker)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			GetSyncService(contentServiceWse).CallMethod("DeleteDerivedFamilyLink_BumpRevision", moniker);
		}
				
		/// <summary>
		/// Same arguments as UpdateDerivedFamilyLink; only the operation name differs.
		/// </summary>
		public static DerivedFamilyLink UpdateDerivedFamilyLink_BumpRevision(SecurityContext secCtxt, string libName, System.Guid moniker, long srcLibraryId, System.Guid srcRevisionId, bool active)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return (DerivedFamilyLink)GetSyncService(contentServiceWse).CallMethod("UpdateDerivedFamilyLink_BumpRevision", moniker, srcLibraryId, srcRevisionId, active);
		}

		/// <summary>
		/// Differs from AddFamily only in taking the source library as a Guid moniker instead of a
		/// long id.
		/// </summary>
		public static Family AddFamilyFromLibrary(SecurityContext secCtxt, string libName, string lang, System.Guid moniker, System.Guid srcLibraryMoniker, System.Guid srcMoniker, System.Guid srcRevisionId, bool srcActive, FamilyAspect[] aspects, byte[][] aspectBlobs)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
            return (Family)GetSyncService(contentServiceWse).CallMethod("AddFamilyFromLibrary", lang, moniker, srcLibraryMoniker, srcMoniker, srcRevisionId, srcActive, aspects, aspectBlobs);
		}

		/// <summary>
		/// The tree comes back as a string, not as XML; catType is forwarded as an int without
		/// checks.
		/// </summary>
		public static string GetCategoryTreeByFamily(SecurityContext secCtxt, string libName, System.Guid familyGuid, int catType, string lang)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return(string)GetSyncService(contentServiceWse).CallMethod("GetCategoryTreeByFamily", familyGuid, catType, lang);
		}

		/// <summary>
		/// The DBFilter is forwarded unchanged; roots come back as Guids.
		/// </summary>
		public static System.Guid[] GetCategoryRoots(SecurityContext secCtxt, string libName, DBFilter filter)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return(System.Guid[])GetSyncService(contentServiceWse).CallMethod("GetCategoryRoots", filter);
		}
		
		/// <summary>
		/// The recursive flag is forwarded unchanged, followed by the filter.
		/// </summary>
		public static System.Guid[] GetCategoriesByParent(SecurityContext secCtxt, string libName, System.Guid parentCategoryGuid, bool recursive, DBFilter filter)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return(System.Guid[])GetSyncService(contentServiceWse).CallMethod("GetCategoriesByParent", parentCategoryGuid, recursive, filter);
		}
		
		/// <summary>
		/// Two Guid arrays and a language are forwarded in order; the values come back as one
		/// string array.
		/// </summary>
		public static string[] GetCategoryPropertyValues(SecurityContext secCtxt, string libName, System.Guid[] catGuids, System.Guid[] propGuids, string lang)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return(string[])GetSyncService(contentServiceWse).CallMethod("GetCategoryPropertyValues", catGuids, propGuids, lang);
		}

		/// <summary>
		/// Returns the Guids of the categories linked to one family.
		/// </summary>
		public static System.Guid[] GetCategoriesByFamily(SecurityContext secCtxt, string libName, System.Guid familyGuid)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return(System.Guid[])GetSyncService(contentServiceWse).CallMethod("GetCategoriesByFamily", familyGuid);
		}
		
		/// <summary>
		/// Same shape as GetCategoryPropertyValues but with family Guids in place of category
		/// Guids.
		/// </summary>
		public static string[] GetFamilyPropertyValues(SecurityContext secCtxt, string libName, System.Guid[] famGuids, System.Guid[] propGuids, string lang)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return(string[])GetSyncService(contentServiceWse).CallMethod("GetFamilyPropertyValues", famGuids, propGuids, lang);
		}

		/// <summary>
		/// The parent Guid is unboxed, so a null result throws instead of signalling that there is
		/// no parent.
		/// </summary>
		public static System.Guid GetParentCategory(SecurityContext secCtxt, string libName, System.Guid categoryGuid)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return (System.Guid)GetSyncService(contentServiceWse).CallMethod("GetParentCategory", categoryGuid);
		}

		/// <summary>
		/// Sends no arguments and returns family Guids for the library named in the header.
		/// </summary>
		public static System.Guid[] GetAllFamilyGuids(SecurityContext secCtxt, string libName)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return(System.Guid[])GetSyncService(contentServiceWse).CallMethod("GetAllFamilyGuids");
		}
		
		/// <summary>
		/// The boolean is forwarded unchanged after the category Guid.
		/// </summary>
		public static System.Guid[] GetCategoryParametersByCategory(SecurityContext secCtxt, string libName, System.Guid categoryGuid, bool allCategoryParameters)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return(System.Guid[])GetSyncService(contentServiceWse).CallMethod("GetCategoryParametersByCategory", categoryGuid, allCategoryParameters);
		}
		
		/// <summary>
		/// Looks up category parameter Guids starting from one parameter Guid instead of a
		/// category.
		/// </summary>
		public static System.Guid[] GetCategoryParametersByCategoryParameter(SecurityContext secCtxt, string libName, System.Guid categoryParameterGuid)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return(System.Guid[])GetSyncService(contentServiceWse).CallMethod("GetCategoryParametersByCategoryParameter", categoryParameterGuid);
		}
		
		/// <summary>
		/// Same shape as GetCategoryPropertyValues, but for category parameters.
		/// </summary>
		public static string[] GetCategoryParameterPropertyValues(SecurityContext secCtxt, string libName, System.Guid[] categoryParameterGuids, System.Guid[] categoryParameterPropertyGuids, string language)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return(string[])GetSyncService(contentServiceWse).CallMethod("GetCategoryParameterPropertyValues", categoryParameterGuids, categoryParameterPropertyGuids, language);
		}

		/// <summary>
		/// Combines a category Guid with a DBFilter and returns family Guids.
		/// </summary>
		public static System.Guid[] GetFamiliesByCategory(SecurityContext secCtxt, string libName, System.Guid categoryGuid, DBFilter filter)
		{
			ContentServiceWse contentServiceWse = GetService(secCtxt, libName);
			return (System.Guid[])GetSyncService(contentServiceWse).CallMethod("GetFamiliesByCategory", categoryGuid, filter);
		}
	}
}
