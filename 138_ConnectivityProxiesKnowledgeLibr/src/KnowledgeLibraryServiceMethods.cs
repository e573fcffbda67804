using Connectivity.Proxies.Utils;
using Connectivity.Proxies.KnowledgeLibrary.KnowledgeLibraryServiceProxy;

namespace Connectivity.Proxies.KnowledgeLibrary
{
	/// <summary>
	/// Static-only wrappers around the knowledge library web service, built like
	/// ContentServiceMethods: each call gets a fresh proxy aimed at secCtxt.RemoteHost and carrying
	/// the session ticket.
	/// </summary>
	public class KnowledgeLibraryServiceMethods
	{
		private KnowledgeLibraryServiceMethods () {}

		private static SyncWebService GetSyncService(SecurityContext secCtxt)
		{
			KnowledgeLibraryServiceWse wse = new KnowledgeLibraryServiceWse(secCtxt);
			wse.Url = SecurityUtilities.AdjustWebMethodUrlHostName(wse.Url, secCtxt.RemoteHost);
			wse.Timeout = SecurityUtilities.GetWebMethodTimeout(wse.Timeout);
			if (secCtxt.Ticket != null && secCtxt.Ticket != string.Empty)
			{
				wse.SecurityHeaderValue = new SecurityHeader();
				wse.UpdateSecurityHeaderValue();
			}
			return new SyncWebService(wse);
		}

		public static KnowledgeLibraryServiceProxy.KnowledgeLibrary[] GetAllKnowledgeLibraries(SecurityContext secCtxt)
		{
			return (KnowledgeLibraryServiceProxy.KnowledgeLibrary[])GetSyncService(secCtxt).CallMethod("GetAllKnowledgeLibraries");
		}

		public static KnowledgeLibraryServiceProxy.KnowledgeLibrary[] FindKnowledgeLibrariesByPartitionId(SecurityContext secCtxt, string partitionId)
		{
			return (KnowledgeLibraryServiceProxy.KnowledgeLibrary[])GetSyncService(secCtxt).CallMethod("FindKnowledgeLibrariesByPartitionId", partitionId);
		}

		public static KnowledgeLibraryServiceProxy.KnowledgeLibrary AddKnowledgeLibrary(SecurityContext secCtxt, string libraryName, System.Guid libraryGuid, string partitionId)
		{
			return (KnowledgeLibraryServiceProxy.KnowledgeLibrary)GetSyncService(secCtxt).CallMethod("AddKnowledgeLibrary", libraryName, libraryGuid, partitionId);
		}

		public static void DeleteLibraryByName(SecurityContext secCtxt, string libraryName)
		{
			GetSyncService(secCtxt).CallMethod("DeleteLibraryByName", libraryName);
		}
	}
}
