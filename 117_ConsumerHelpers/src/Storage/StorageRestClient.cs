using System;
using System.Collections.Generic;
using System.Linq;
using DotNetOpenAuth.Messaging;
using DotNetOpenAuth.OAuth.ChannelElements;
using DotNetOpenAuth.OAuth;
using System.Net;
using System.IO;
using System.Web;
using System.Xml;
using ConsumerHelpers.Storage.Response.XML;
using ConsumerHelpers.Utils;
using ConsumerHelpers.Storage.Response;

namespace ConsumerHelpers.Storage
{
    /// <summary>
    /// Static wrappers over the storage REST endpoints. Every call is signed with OAuth 1.0 through
    /// the given consumer and access token. Each method builds the item URL from service, user,
    /// folder and file ids. Input checks run before any request is prepared.
    /// </summary>
    public class StorageRestClient
    {
        /// <summary>
        /// Download file from Storage service
        /// </summary>
        /// <param name="consumer">ConsumerBase object with Token, Consumer key and secret</param>
        /// <param name="accessToken">accessToken to be used</param>
        /// <param name="serviceId">Id of service (API-PROVIDER)</param>
        /// <param name="userId">User id</param>
        /// <param name="folderId">Id of folder</param>
        /// <param name="fileId">Id of file</param>
        /// <param name="headers"> Headers and meta-data information about the file</param>
        public static byte[] GetFile(ConsumerBase consumer, string accessToken, string serviceId, string userId, string folderId, string fileId, out WebHeaderCollection headers)
        {
            // The response stream is read to the end into memory, so the whole file is held at
            // once.
            Stream stream = GetFileStream(consumer, accessToken, serviceId, userId, folderId, fileId, out headers);
            //Getting byte array from stream
            return RestClientHelper.ReadResponseStream(stream);
        }

        /// <summary>
        /// Download file from Storage service incl metadata and headers
        /// </summary>
        /// <param name="consumer">ConsumerBase object with Token, Consumer key and secret</param>
        /// <param name="accessToken">accessToken to be used</param>
        /// <param name="serviceId">Id of service (API-PROVIDER)</param>
        /// <param name="userId">User id</param>
        /// <param name="folderId">Id of folder</param>
        /// <param name="fileId">Id of file</param>
        /// <param name="headers"> Headers and meta-data information about the file</param>
        public static Stream GetFileStream(ConsumerBase consumer, string accessToken, string serviceId, string userId, string folderId, string fileId, out WebHeaderCollection headers)
        {
            // The checks only cover consumer, token and fileId. A null or empty folderId or userId
            // is passed on to the URL builder unchanged.
            if (consumer == null)
            {
                throw new ArgumentNullException("consumer");
            }

            if (string.IsNullOrEmpty(accessToken))
            {
                throw new ArgumentException("accessToken");
            }

            if (string.IsNullOrEmpty(fileId))
            {
                throw new ArgumentNullException("fileId");
            }

            // Passing StoredItemType.File with a fileId addresses one file inside the folder
            // rather than the folder listing.
            string url = RestClientHelper.GetStoredItemUrl(StoredItemType.File, userId, serviceId, folderId, fileId);
            MessageReceivingEndpoint endpoint = new MessageReceivingEndpoint(url, HttpDeliveryMethods.GetRequest | HttpDeliveryMethods.AuthorizationHeaderRequest);

            // PrepareAuthorizedRequestAndSend signs the request and sends it in one step. Its
            // headers are copied to the out parameter before the stream is returned.
            IncomingWebResponse response = consumer.PrepareAuthorizedRequestAndSend(endpoint, accessToken);
            headers = response.Headers;
            // The caller owns the returned stream and must dispose it to release the connection.
            return response.ResponseStream;
        }

        /// <summary>
        /// List items in folder.
        /// </summary>
        /// <param name="consumer">ConsumerBase object with Token, Consumer key and secret</param>
        /// <param name="accessToken">accessToken to be used</param>
        /// <param name="serviceId">Id of service (API-PROVIDER)</param>
        /// <param name="userId">User id</param>
        /// <param name="folderId">Id of the folder to be queried. Or empty string for rootFolder</param>
        /// <returns>Storage response object, containing list of files and folder</returns>
        public static StorageResponse List(ConsumerBase consumer, string accessToken, string serviceId, string userId, string folderId)
        {
            // The folderId is not checked here. An empty value is documented as meaning the root
            // folder.
            if (consumer == null)
            {
                throw new ArgumentNullException("consumer");
            }

            if (string.IsNullOrEmpty(accessToken))
            {
                throw new ArgumentException("accessToken");
            }

            // No file id is given, so the URL points at the folder itself and lists its contents.
            string url = RestClientHelper.GetStoredItemUrl(StoredItemType.Folder, userId, serviceId, folderId);
            MessageReceivingEndpoint endpoint = new MessageReceivingEndpoint(url, HttpDeliveryMethods.GetRequest | HttpDeliveryMethods.AuthorizationHeaderRequest);

            IncomingWebResponse response = consumer.PrepareAuthorizedRequestAndSend(endpoint, accessToken);

            // The raw response is turned into the typed StorageResponse by the helper.
            return RestClientHelper.ExtractStorageResponse(response);
        }

        /// <summary>
        /// List items in folder.
        /// </summary>
        /// <param name="consumer">ConsumerBase object with Token, Consumer key and secret</param>
        /// <param name="accessToken">accessToken to be used</param>
        /// <param name="serviceId">Id of service (API-PROVIDER)</param>
        /// <param name="userId">User id</param>
        /// <param name="folderId">Id of the folder to be queried. Or empty string for rootFolder</param>
        /// <param name="format">ResponseFormat.Xml or ResponseFormat.Json</param>
        /// <returns>The raw response, containing list of files and folder</returns>
        public static string ListFormated(ConsumerBase consumer, string accessToken, string serviceId, string userId, string folderId, ResponseFormat format)
        {
            if (consumer == null)
            {
                throw new ArgumentNullException("consumer");
            }

            if (string.IsNullOrEmpty(accessToken))
            {
                throw new ArgumentException("accessToken");
            }

            // The file id is null and the format is passed on, so the service returns the listing
            // as XML or JSON text. It is not parsed here.
            string url = RestClientHelper.GetStoredItemUrl(StoredItemType.Folder, userId, serviceId, folderId, null, format);
            MessageReceivingEndpoint endpoint = new MessageReceivingEndpoint(url, HttpDeliveryMethods.GetRequest | HttpDeliveryMethods.AuthorizationHeaderRequest);

            IncomingWebResponse response = consumer.PrepareAuthorizedRequestAndSend(endpoint, accessToken);

            // The raw body is collected until the reader reports no more characters. Peek returns
            // -1 at end of stream.
            string responseString = "";
            while (response.GetResponseReader().Peek() != -1)
            {
                responseString += response.GetResponseReader().ReadToEnd();
            }

            return responseString;
        }

        /// <summary>
        /// Deletes a file
        /// </summary>
        /// <param name="consumer">ConsumerBase object with Token, Consumer key and secret</param>
        /// <param name="accessToken">accessToken to be used</param>
        /// <param name="serviceId">Id of service (API-PROVIDER)</param>
        /// <param name="userId">User id</param>
        /// <param name="folderId">Id of the folder containing the file. Or empty string for rootFolder</param>
        /// <param name="fileId">Id of file to be deleted</param>
        /// <returns>An empty StorageResponse object, with succeeded status code</returns>
        public static StorageResponse DeleteFile(ConsumerBase consumer, string accessToken, string serviceId, string userId, string folderId, string fileId)
        {
            // Only fileId is required. An empty folderId addresses the file in the root folder.
            if (consumer == null)
            {
                throw new ArgumentNullException("consumer");
            }

            if (string.IsNullOrEmpty(accessToken))
            {
                throw new ArgumentException("accessToken");
            }

            if (string.IsNullOrEmpty(fileId))
            {
                throw new ArgumentNullException("fileId");
            }

            string url = RestClientHelper.GetStoredItemUrl(StoredItemType.File, userId, serviceId, folderId, fileId);
            // The endpoint is flagged as DELETE so the OAuth signature covers the same method that
            // is then set on the request.
            MessageReceivingEndpoint endpoint = new MessageReceivingEndpoint(url, HttpDeliveryMethods.DeleteRequest | HttpDeliveryMethods.AuthorizationHeaderRequest);

            // Prepare request
            HttpWebRequest request = consumer.PrepareAuthorizedRequest(endpoint, accessToken);
            // The HTTP method is set explicitly on the prepared request so the DELETE verb is what
            // goes on the wire.
            request.Method = "DELETE";

            // GetResponse throws WebException for non-success status codes, so failures arrive as
            // exceptions, not as a StorageResponse.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            return RestClientHelper.ExtractStorageResponse(response);
        }

        /// <summary>
        /// Deletes a folder
        /// </summary>
        /// <param name="consumer">ConsumerBase object with Token, Consumer key and secret</param>
        /// <param name="accessToken">accessToken to be used</param>
        /// <param name="serviceId">Id of service (API-PROVIDER)</param>
        /// <param name="userId">User id</param>
        /// <param name="folderId">Id of the folder to be deleted.</param>
        /// <returns>An empty StorageResponse object, with succeeded status code</returns>
        public static StorageResponse DeleteFolder(ConsumerBase consumer, string accessToken, string serviceId, string userId, string folderId)
        {
            if (consumer == null)
            {
                throw new ArgumentNullException("consumer");
            }

            if (string.IsNullOrEmpty(accessToken))
            {
                throw new ArgumentException("accessToken");
            }

            // Without a folder id the URL would address the root folder. Deleting it is refused
            // here.
            if (string.IsNullOrEmpty(folderId))
            {
                throw new ArgumentNullException("folderId");
            }

            string url = RestClientHelper.GetStoredItemUrl(StoredItemType.Folder, userId, serviceId, folderId);
            MessageReceivingEndpoint endpoint = new MessageReceivingEndpoint(url, HttpDeliveryMethods.DeleteRequest | HttpDeliveryMethods.AuthorizationHeaderRequest);

            // Prepare request
            HttpWebRequest request = consumer.PrepareAuthorizedRequest(endpoint, accessToken);
            request.Method = "DELETE";

            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            return RestClientHelper.ExtractStorageResponse(response);
        }

        /// <summary>
        /// Update metadata on a stored file
        /// </summary>
        /// <param name="consumer">ConsumerBase object with Token, Consumer key and secret</param>
        /// <param name="accessToken">accessToken to be used</param>
        /// <param name="serviceId">Id of service (API-PROVIDER)</param>
        /// <param name="userId">User id</param>
        /// <param name="folderId">Id of the folder containing the file.</param>
        /// <param name="fileId">Id of the file on which metadata should be updated.</param>
        /// <param name="metadata">Dictionary with key/value pair matching header attribute eg. { "x-ads-metadata-key", "value" } </param>
        /// <returns>An empty StorageResponse object, with a success statuscode</returns>
        public static StorageResponse UpdateFileMetadata(ConsumerBase consumer, string accessToken, string serviceId, string userId, string folderId, string fileId, Dictionary<string, string> metadata)
        {
            if (consumer == null)
            {
                throw new ArgumentNullException("consumer");
            }

            if (string.IsNullOrEmpty(accessToken))
            {
                throw new ArgumentException("accessToken");
            }

            if (string.IsNullOrEmpty(fileId))
            {
                throw new ArgumentNullException("fileId");
            }

            // Unlike GetFile and DeleteFile, this method also requires an explicit folderId.
            if (string.IsNullOrEmpty(folderId))
            {
                throw new ArgumentNullException("folderId");
            }

            string url = RestClientHelper.GetStoredItemUrl(StoredItemType.File, userId, serviceId, folderId, fileId);
            MessageReceivingEndpoint endpoint = new MessageReceivingEndpoint(url, HttpDeliveryMethods.PutRequest | HttpDeliveryMethods.AuthorizationHeaderRequest);

            HttpWebRequest request = consumer.PrepareAuthorizedRequest(endpoint, accessToken);
            // The method must match the PUT flag on the endpoint so the signed base string and the
            // sent request agree.
            request.Method = "PUT";

            // Adding metadata to request-header
            if (metadata != null)
            {
                // Each entry becomes a request header. Keys are expected to use the service's
                // x-ads metadata header names. WebHeaderCollection.Add throws on restricted or
                // invalid header names.
                foreach (KeyValuePair<string, string> pair in metadata)
                {
                    request.Headers.Add(pair.Key, pair.Value);
                }
            }

            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            return RestClientHelper.ExtractStorageResponse(response);
        }

        /// <summary>
        /// Update metadata on a stored folder
        /// </summary>
        /// <param name="consumer">ConsumerBase object with Token, Consumer key and secret</param>
        /// <param name="accessToken">accessToken to be used</param>
        /// <param name="serviceId">Id of service (API-PROVIDER)</param>
        /// <param name="userId">User id</param>
        /// <param name="folderId">Id of the folder to be updated.</param>
        /// <param name="metadata">Dictionary with key/value pair matching header attribute eg. { "x-ads-metadata-key", "value" } </param>
        /// <returns>An empty StorageResponse object, with a success statuscode</returns>
        public static StorageResponse UpdateFolderMetadata(ConsumerBase consumer, string accessToken, string serviceId, string userId, string folderId, Dictionary<string, string> metadata)
        {
            if (consumer == null)
            {
                throw new ArgumentNullException("consumer");
            }

            if (string.IsNullOrEmpty(accessToken))
            {
                throw new ArgumentException("accessToken");
            }

            // Folder metadata cannot be updated on the root folder, because an empty id is
            // rejected.
            if (string.IsNullOrEmpty(folderId))
            {
                throw new ArgumentNullException("folderId");
            }

            string url = RestClientHelper.GetStoredItemUrl(StoredItemType.Folder, userId, serviceId, folderId);
            MessageReceivingEndpoint endpoint = new MessageReceivingEndpoint(url, HttpDeliveryMethods.PutRequest | HttpDeliveryMethods.AuthorizationHeaderRequest);

            HttpWebRequest request = consumer.PrepareAuthorizedRequest(endpoint, accessToken);
            request.Method = "PUT";

            // Adding metadata to request-header
            if (metadata != null)
            {
                foreach (KeyValuePair<string, string> pair in metadata)
                {
                    request.Headers.Add(pair.Key, pair.Value);
                }
            }

            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            return RestClientHelper.ExtractStorageResponse(response);
        }

        /// <summary>
        /// Store a file, including custom metadata
        /// </summary>
        /// <param name="consumer">ConsumerBase object with Token, Consumer key and secret</param>
        /// <param name="accessToken">accessToken to be used</param>
        /// <param name="serviceId">Id of service (API-PROVIDER)</param>
        /// <param name="userId">User id</param>
        /// <param name="fileId">Id of the file being stored. Must be place in header, see Storage documentation.</param>
        /// <param name="folderId">Id of folder, which the fill will be stored in. See Storage documentation on use.</param>
        /// <param name="data">Byte array, containing the data of the file being stored, in bytes.</param>
        /// <param name="metadata">Optional dictionary, containg parameters to be added to the header.</param>
        /// <returns>An empty StorageResponse object, with a success statuscode</returns>
        public static StorageResponse PutFile(ConsumerBase consumer, string accessToken, string serviceId, string userId, string fileId, string folderId, byte[] data, Dictionary<string, string> metadata)
        {
            // The data array is not checked. A null array fails with NullReferenceException at the
            // ContentLength assignment.
            if (consumer == null)
            {
                throw new ArgumentNullException("consumer");
            }

            if (string.IsNullOrEmpty(accessToken))
            {
                throw new ArgumentException("accessToken");
            }

            if (string.IsNullOrEmpty(fileId))
            {
                throw new ArgumentNullException("fileId");
            }

            string url = RestClientHelper.GetStoredItemUrl(StoredItemType.File, userId, serviceId, folderId, fileId);
            MessageReceivingEndpoint endpoint = new MessageReceivingEndpoint(url, HttpDeliveryMethods.PutRequest | HttpDeliveryMethods.AuthorizationHeaderRequest);

            HttpWebRequest request = consumer.PrepareAuthorizedRequest(endpoint, accessToken);
            request.Method = "PUT";

            // Adding metadata to request-header
            if (metadata != null)
            {
                foreach (KeyValuePair<string, string> pair in metadata)
                {
                    request.Headers.Add(pair.Key, pair.Value);
                }
            }

            // Creating data to be written to the body for request
            request.ContentLength = data.Length;
            // ContentLength must be set before GetRequestStream is opened. Disposing the writer
            // closes the stream, which finishes the body before GetResponse.
            using (BinaryWriter writer = new BinaryWriter(request.GetRequestStream()))
            {
                writer.Write(data);
            }

            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            return RestClientHelper.ExtractStorageResponse(response);
        }

        /// <summary>
        /// Uses a HTTP multiport/file stream to store the input fileNames on disk. 
        /// </summary>
        /// <param name="consumer">consumer object containing all credential information.</param>
        /// <param name="accessToken">OAuth token for the service.</param>
        /// <param name="serviceId"> service ID for the Accesscontrol.</param>
        /// <param name="userId"> userId for the service.</param>
        /// <param name="fileNames">array of file names that will be uplaoded. </param>
        /// <param name="folderId">folderId where the file should be placed. Empty string for rootFolder</param>
        /// <param name="metadata">Optional dictionary, containg parameters to be added to the header.</param>
        /// <returns>An empty StorageResponse object, with a success statuscode</returns>
        public static StorageResponse PostFile(ConsumerBase consumer, string accessToken, string serviceId, string userId, string[] fileNames, string folderId, Dictionary<string, string> metadata)
        {
            if (consumer == null)
            {
                throw new ArgumentNullException("consumer");
            }

            if (string.IsNullOrEmpty(accessToken))
            {
                throw new ArgumentException("accessToken");
            }

            // An empty array passes this check. Only null is rejected.
            if (fileNames == null)
            {
                throw new ArgumentNullException("fileNames");
            }

            // Without a file id the POST targets the folder, and the service creates the uploaded
            // files inside it.
            string url = RestClientHelper.GetStoredItemUrl(StoredItemType.File, userId, serviceId, folderId);
            MessageReceivingEndpoint endpoint = new MessageReceivingEndpoint(url, HttpDeliveryMethods.PostRequest | HttpDeliveryMethods.AuthorizationHeaderRequest);

            HttpWebRequest request = consumer.PrepareAuthorizedRequest(endpoint, accessToken);
            // Multipart uploads can be large, so the timeout is raised to 300000 ms, which is 5
            // minutes.
            request.Timeout = 300000;

            // Adding metadata to request-header
            if (metadata != null)
            {
                foreach (KeyValuePair<string, string> pair in metadata)
                {
                    request.Headers.Add(pair.Key, pair.Value);
                }
            }

            // The file paths are passed as the second argument. The other sources are null, so
            // only the disk files are sent.
            WebResponse response = RestClientHelper.PrepareMultiPartDataAndSend(request, fileNames, null, null);
            //Extract statuscode
            return RestClientHelper.ExtractStorageResponse(response);
        }

        /// <summary>
        /// Uses a HTTP multiport/file stream to store the input files. 
        /// </summary>
        /// <param name="consumer">consumer object containing all credential information.</param>
        /// <param name="accessToken">OAuth token for the service.</param>
        /// <param name="serviceId"> service ID for the Accesscontrol.</param>
        /// <param name="userId"> userId for the service.</param>
        /// <param name="files">array of posted files that will be uplaoded. Read more about the names on the Stoarge Service API</param>
        /// <param name="folderId">optional folderID where the file should be placed. See Storage server API documentation.</param>
        /// <param name="metadata">Optional dictionary, containg parameters to be added to the header.</param>
        /// <returns>An empty StorageResponse object, with a success statuscode</returns>
        public static StorageResponse PostFile(ConsumerBase consumer, string accessToken, string serviceId, string userId, HttpPostedFileBase[] files, string folderId, Dictionary<string, string> metadata)
        {
            if (consumer == null)
            {
                throw new ArgumentNullException("consumer");
            }

            if (string.IsNullOrEmpty(accessToken))
            {
                throw new ArgumentException("accessToken");
            }

            // Both null and an empty array are rejected with ArgumentNullException.
            if (files == null || files.Length==0)
            {
                throw new ArgumentNullException("files");
            }

            string url = RestClientHelper.GetStoredItemUrl(StoredItemType.File, userId, serviceId, folderId);
            MessageReceivingEndpoint endpoint = new MessageReceivingEndpoint(url, HttpDeliveryMethods.PostRequest | HttpDeliveryMethods.AuthorizationHeaderRequest);

            // One signed request is prepared. The metadata headers and the upload both go on it.
            HttpWebRequest request = consumer.PrepareAuthorizedRequest(endpoint, accessToken);

            // Adding metadata to request-header
            if (metadata != null)
            {
                foreach (KeyValuePair<string, string> pair in metadata)
                {
                    request.Headers.Add(pair.Key, pair.Value);
                }
            }

            // The posted files are passed as the third argument, with no file paths.
            WebResponse response = RestClientHelper.PrepareMultiPartDataAndSend(request, null, files, null);
            //Extract statuscode
            return RestClientHelper.ExtractStorageResponse(response);
        }

        /// <summary>
        /// Create or update a folder component, including custom metadata
        /// </summary>
        /// <param name="consumer">consumer object containing all credential information.</param>
        /// <param name="accessToken">OAuth token for the service.</param>
        /// <param name="serviceId"> service ID for the Accesscontrol.</param>
        /// <param name="userId"> userId for the service.</param>
        /// <param name="folderName">name of the folder to be added or updated. Metadata may be added</param>
        /// <param name="metadata">Optional dictionary, containg parameters to be added to the header.</param>
        /// <param name="folderId">optional folderID where the file should be placed. See Storage server API documentation.</param>
        /// <returns>An empty StorageResponse object, with a success statuscode</returns>
        public static StorageResponse PutFolder(ConsumerBase consumer, string accessToken, string serviceId, string userId, string folderName, Dictionary<string, string> metadata, string folderId)
        {
            if (consumer == null)
            {
                throw new ArgumentNullException("consumer");
            }

            if (string.IsNullOrEmpty(accessToken))
            {
                throw new ArgumentException("accessToken");
            }

            // An empty name is allowed. Only null is rejected.
            if (folderName == null)
            {
                throw new ArgumentNullException("folderName");
            }

            // The folderId is optional. With PUT the service creates or updates the folder named
            // by the x-ads-name header.
            string url = RestClientHelper.GetStoredItemUrl(StoredItemType.Folder, userId, serviceId, folderId);
            MessageReceivingEndpoint endpoint = new MessageReceivingEndpoint(url, HttpDeliveryMethods.PutRequest | HttpDeliveryMethods.AuthorizationHeaderRequest);

            HttpWebRequest request = consumer.PrepareAuthorizedRequest(endpoint, accessToken);
            // The folder name travels in the x-ads-name header, not in the URL or the body.
            request.Headers.Add("x-ads-name", folderName);

            // Adding metadata to request-header
            if (metadata != null)
            {
                foreach (KeyValuePair<string, string> pair in metadata)
                {
                    request.Headers.Add(pair.Key, pair.Value);
                }
            }

            //Extract statuscode
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            return RestClientHelper.ExtractStorageResponse(response);
        }

        /// <summary>
        /// Create a folder component, including custom metadata
        /// </summary>
        /// <param name="consumer">consumer object containing all credential information.</param>
        /// <param name="accessToken">OAuth token for the service.</param>
        /// <param name="serviceId"> service ID for the Accesscontrol.</param>
        /// <param name="userId"> userId for the service.</param>
        /// <param name="folderName">name of the folder to be added or updated. Metadata may be added</param>
        /// <param name="metadata">Optional dictionary, containg parameters to be added to the header.</param>
        /// <param name="folderId">optional folderID where the file should be placed. See Storage server API documentation.</param>
        /// <returns>An empty StorageResponse object, with a success statuscode</returns>
        public static StorageResponse PostFolder(ConsumerBase consumer, string accessToken, string serviceId, string userId, string folderName, Dictionary<string, string> metadata, string folderId)
        {
            if (consumer == null)
            {
                throw new ArgumentNullException("consumer");
            }

            if (string.IsNullOrEmpty(accessToken))
            {
                throw new ArgumentException("accessToken");
            }

            // Same header contract as PutFolder, but sent with POST, which the service treats as
            // create.
            if (folderName == null)
            {
                throw new ArgumentNullException("folderName");
            }

            string url = RestClientHelper.GetStoredItemUrl(StoredItemType.Folder, userId, serviceId, folderId);
            MessageReceivingEndpoint endpoint = new MessageReceivingEndpoint(url, HttpDeliveryMethods.PostRequest | HttpDeliveryMethods.AuthorizationHeaderRequest);

            HttpWebRequest request = consumer.PrepareAuthorizedRequest(endpoint, accessToken);
            request.Headers.Add("x-ads-name", folderName);

            // Adding metadata to request-header
            if (metadata != null)
            {
                foreach (KeyValuePair<string, string> pair in metadata)
                {
                    request.Headers.Add(pair.Key, pair.Value);
                }
            }

            //Extract statuscode
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            return RestClientHelper.ExtractStorageResponse(response);
        }

        /// <summary>
        /// Copies a file from a folder into any other folder
        /// </summary>
        /// <param name="consumer">consumer object containing all credential information.</param>
        /// <param name="accessToken">OAuth token for the service.</param>
        /// <param name="serviceId">service ID for the Accesscontrol.</param>
        /// <param name="userId">user Id.</param>
        /// <param name="sourceFileId">File id of the source file</param>
        /// <param name="sourceFolderId">Folder id of the source folder</param>
        /// <param name="destinationFileName">Name of the destination fil, will overwrite any existing file.</param>
        /// <param name="destinationFolderId">Id of the destination folder.</param>
        /// <returns>An empty StorageResponse object, with a success statuscode.</returns>
        public static StorageResponse CopyFile(ConsumerBase consumer, string accessToken, string serviceId, string userId, string sourceFileId, string sourceFolderId, string destinationFileName, string destinationFolderId)
        {
            if (consumer == null)
            {
                throw new ArgumentNullException("consumer");
            }

            if (string.IsNullOrEmpty(accessToken))
            {
                throw new ArgumentException("accessToken");
            }

            // Empty strings pass these checks. Only null source or destination ids are rejected.
            if (sourceFileId == null)
            {
                throw new ArgumentNullException("souceFileId");
            }

            if (sourceFolderId == null)
            {
                throw new ArgumentNullException("souceFolderId");
            }

            if (destinationFolderId == null)
            {
                throw new ArgumentNullException("destinationFolderId");
            }

            // The request targets the destination folder. The source is identified only by the
            // x-ads-source headers.
            string url = RestClientHelper.GetStoredItemUrl(StoredItemType.File, userId, serviceId, destinationFolderId);
            MessageReceivingEndpoint endpoint = new MessageReceivingEndpoint(url, HttpDeliveryMethods.PostRequest | HttpDeliveryMethods.AuthorizationHeaderRequest);

            HttpWebRequest request = consumer.PrepareAuthorizedRequest(endpoint, accessToken);
            request.Headers.Add("x-ads-source-file", sourceFileId);
            request.Headers.Add("x-ads-source-folder", sourceFolderId);
            // When no name is given the header is left out, and the service chooses the
            // destination name.
            if (destinationFileName != null && destinationFileName != string.Empty)
            {
                request.Headers.Add("x-ads-name", destinationFileName);
            }

            //Extract statuscode
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            return RestClientHelper.ExtractStorageResponse(response);
        }
    }
}
