using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ConsumerHelpers.Utils;
using DotNetOpenAuth.OAuth;
using DotNetOpenAuth.OAuth.Messages;
using System.Net;
using ConsumerHelpers.Storage.Response;
using ConsumerHelpers.Identity;
using ConsumerHelpers.TokenManagers;

namespace ConsumerHelpers.Storage
{
    /// <summary>
    /// Storage consumer for desktop applications
    /// </summary>
    public class DesktopStorageConsumer : IdentityOAuthConsumer
    {
        /// <summary>
        /// The consumer is created only in the constructors and is readonly, so the null checks in
        /// the methods never trip once an instance exists.
        /// </summary>
        private readonly DesktopConsumer _consumer;
        /// <summary>
        /// This in-memory store holds the consumer key, secret and tokens for this instance only.
        /// Nothing persists after the process ends.
        /// </summary>
        private readonly ITokenManager _tokenManager;

        /// <summary>
        /// serviceId used in resource addressing
        /// </summary>
        public string ServiceId { get; set; }

        /// <summary>
        /// userId used in resource addressing
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Constructor for Desktop consumere, identifying consumer for future requests
        /// </summary>
        /// <param name="consumerKey">Consumer key</param>
        /// <param name="consumerSecret">Consumer Secret</param>
        public DesktopStorageConsumer(string consumerKey, string consumerSecret)
        {
            if (consumerKey == null)
            {
                throw new ArgumentNullException("consumerKey");
            }

            if (consumerSecret == null)
            {
                throw new ArgumentNullException("consumerSecret");
            }

            // Consumer key and secret must be on the token manager before DesktopConsumer is
            // built, because it reads them from there when signing.
            _tokenManager = TokenManagerFactory.GetTokenManager(TokenManagerType.InMemoryTokenManager);
            _tokenManager.ConsumerKey = consumerKey;
            _tokenManager.ConsumerSecret = consumerSecret;
            _consumer = new DesktopConsumer(ServiceDescription, _tokenManager);
        }

        /// <summary>
        /// Constructor for Desktop consumer with access tokens already at hand, identifying consumer for future requests
        /// </summary>
        /// <param name="consumerKey">Consumer Key</param>
        /// <param name="consumerSecret">Consumer Secret</param>
        /// <param name="accessToken">Access Token</param>
        /// <param name="accessTokenSecret">Access Token Secret</param>
        public DesktopStorageConsumer(string consumerKey, string consumerSecret, string accessToken, string accessTokenSecret)
        {
            // This overload does not null-check the key or secret, unlike the two-argument
            // constructor.
            _tokenManager = TokenManagerFactory.GetTokenManager(TokenManagerType.InMemoryTokenManager);
            _tokenManager.ConsumerKey = consumerKey;
            _tokenManager.ConsumerSecret = consumerSecret;

            // The key is passed as the request-token slot and the request-token secret is an empty
            // string. The access token and its secret are stored so signed calls work without the
            // authorization flow.
            _tokenManager.ExpireRequestTokenAndStoreNewAccessToken(consumerKey, "", accessToken, accessTokenSecret);
            _consumer = new DesktopConsumer(ServiceDescription, _tokenManager);
        }

        /// <summary>
        /// Request authorization for a given consumer (including consumerKey and Secret). Authorization returned. Returns a Url
        /// that not the end user needs to access directly.  Authorization includes a requestToken.
        /// </summary>
        /// <param name="requestToken">Request token</param>
        /// <returns>Returns a url and a request token for use in later requests</returns>
        public Uri RequestUserAuthorization(out string requestToken)
        {
            if (_consumer == null)
            {
                throw new NullReferenceException("ConsumerType must be set.");
            }

            // Null callback arguments mean no extra parameters are sent. The out token must be
            // kept for ProcessUserAuthorization.
            return _consumer.RequestUserAuthorization(null, null, out requestToken);
        }

        /// <summary>
        /// Upgrade from the request token to the access tokens returned
        /// </summary>
        /// <param name="requestToken">Request token aquired by RequestUserAuthorization call</param>
        /// <param name="verifier">Verification token to serves as a type of password proving the end user's identity.</param>
        public AuthorizedTokenResponse ProcessUserAuthorization(string requestToken, string verifier)
        {
            if (_consumer == null)
            {
                throw new NullReferenceException("ConsumerType must be set.");
            }

            // Exchanges the authorized request token and verifier for an access token. The token
            // manager stores the result.
            return _consumer.ProcessUserAuthorization(requestToken, verifier);
        }

        /// <summary>
        /// Gets token secret for a given token, locally stored. 
        /// </summary>
        /// <param name="accessToken">accessToken, which token secret is requested</param>
        /// <returns>Token(string)</returns>
        public string GetTokenSecret(string accessToken)
        {
            // Returns the secret stored for the token. It is only present after authorization or
            // the four-argument constructor.
            return _tokenManager.GetTokenSecret(accessToken);
        }

        /// <summary>
        /// Returns the file as a byte array.
        /// </summary>
        /// <param name="accessToken">accessToken to be used</param>
        /// <param name="folderId">Id of the folder containing the file</param>
        /// <param name="fileId">fileId of the file requested.</param>
        /// <param name="headers">The response header containing meta-data about the file</param>
        /// <returns>The file as a byte array.</returns>
        public byte[] GetFile(string accessToken, string folderId, string fileId, out WebHeaderCollection headers)
        {
            // ServiceId and UserId come from the properties. If they are not set, they go to the
            // URL builder as null.
            return StorageRestClient.GetFile(_consumer, accessToken, ServiceId, UserId, folderId, fileId, out headers);
        }
        
        /// <summary>
        /// Deletes a file
        /// </summary>
        /// <param name="accessToken">accessToken to be used</param>
        /// <param name="folderId">Id of the folder containing the file. Or empty string for rootFolder</param>
        /// <param name="fileId">Id of file to be deleted</param>
        public StorageResponse DeleteFile(string accessToken, string folderId, string fileId)
        {
            return StorageRestClient.DeleteFile(_consumer, accessToken, ServiceId, UserId, folderId, fileId);
        }

        /// <summary>
        /// Deletes a folder
        /// </summary>
        /// <param name="accessToken">accessToken to be used</param>
        /// <param name="folderId">Id of the folder to be deleted</param>
        public StorageResponse DeleteFolder(string accessToken, string folderId)
        {
            return StorageRestClient.DeleteFolder(_consumer, accessToken, ServiceId, UserId, folderId);
        }

        /// <summary>
        /// List all items in folder with folderId.
        /// </summary>
        /// <param name="accessToken">accessToken to be used</param>
        /// <param name="folderId">Id of the folder to be queried. Or empty string for rootFolder</param>
        /// <returns>Stored items in folder</returns>
        public StorageResponse List(string accessToken, string folderId)
        {
            return StorageRestClient.List(_consumer, accessToken, ServiceId, UserId, folderId);
        }

        /// <summary>
        /// Update metadata on a stored file
        /// </summary>
        /// <param name="accessToken">accessToken to be used</param>
        /// <param name="folderId">Id of the folder containing the file.</param>
        /// <param name="fileId">Id of the file on which metadata should be updated.</param>
        /// <param name="metadata">Dictionary with key/value pair matching header attribute eg. { "x-ads-metadata-key", "value" } </param>
        /// <returns>StorageResponse object</returns>
        public StorageResponse UpdateFileMetadata(string accessToken, string folderId, string fileId, Dictionary<string, string> metadata)
        {
            return StorageRestClient.UpdateFileMetadata(_consumer, accessToken, ServiceId, UserId, folderId, fileId, metadata);
        }

        /// <summary>
        /// Update metadata on a stored folder
        /// </summary>
        /// <param name="accessToken">accessToken to be used</param>
        /// <param name="folderId">Id of the folder to be updated.</param>
        /// <param name="metadata">Dictionary with key/value pair matching header attribute eg. { "x-ads-metadata-key", "value" } </param>
        /// <returns>StorageResponse object</returns>
        public StorageResponse UpdateFolderMetadata(string accessToken, string folderId, Dictionary<string, string> metadata)
        {
            return StorageRestClient.UpdateFolderMetadata(_consumer, accessToken, ServiceId, UserId, folderId, metadata);
        }

        /// <summary>
        /// Put a file, seperate fileId and folderId (as well as userId if not set in constructor). 
        /// </summary>
        /// <param name="accessToken">accessToken to be used</param>
        /// <param name="fileName">Name of file including absolute path to file.</param>
        /// <param name="folderId">Id of the folder to hold the file.</param>
        /// <param name="fileId">Id of the file in the record.</param>
        /// <param name="format">XML or JSON ('json' or 'xml').</param>
        /// <param name="metadata">Dictionary with key/value pair matching header attribute eg. { "x-ads-metadata-key", "value" }</param>
        /// <returns>Empty StorageResponse object</returns>
        public StorageResponse PutFile(string accessToken, string fileName, string folderId, string fileId, string format, Dictionary<string, string> metadata)
        {
            // The whole file is read into memory before uploading. The format parameter is not
            // used.
            byte[] bytes;
            try
            {
                bytes = File.ReadAllBytes(fileName);
            }
            catch (Exception ex)
            {
                // Read failures such as a missing file or denied access are rethrown as
                // ProtocolException, with the original exception as the inner exception.
                throw new DotNetOpenAuth.Messaging.ProtocolException(
                String.Format("data from {0} could not be extracted", fileName), ex);
            }
            return StorageRestClient.PutFile(_consumer, accessToken, ServiceId, UserId, fileId, folderId, bytes, metadata);
        }

        /// <summary>
        /// Post a file, using a multipart filestream
        /// </summary>
        /// <param name="accessToken">accessToken to be used</param>
        /// <param name="fileNames">Array of paths of fileNames, including absolute path to files</param>
        /// <param name="folderId">Id of the folder to hold the file.</param>
        /// <param name="metadata">Dictionary with key/value pair matching header attribute eg. { "x-ads-metadata-key", "value" } </param>
        /// <returns>Empty StorageResponse object</returns>
        public StorageResponse PostFile(string accessToken, string[] fileNames, string folderId, Dictionary<string, string> metadata)
        {
            if (_consumer == null)
            {
                throw new NullReferenceException("ConsumerType must be set.");
            }

            if (string.IsNullOrEmpty(accessToken))
            {
                throw new ArgumentException("accessToken");
            }

            if (fileNames == null)
            {
                throw new ArgumentNullException("fileNames");
            }

            return StorageRestClient.PostFile(_consumer, accessToken, ServiceId, UserId, fileNames, folderId, metadata);
        }

        /// <summary>
        /// Create or update a folder component
        /// </summary>
        /// <param name="accessToken">accessToken to be used</param>
        /// <param name="folderName">name of the folder to be added or updated. Metadata may be added</param>
        /// <param name="metadata">Dictionary with key/value pair matching header attribute eg. { "x-ads-metadata-key", "value" } </param>
        /// <param name="folderId">optional Id of the folder to hold the folderlocal ID. See Storage server API documentation.</param>
        /// <returns>Empty StorageResponse object</returns>
        public StorageResponse PutFolder(string accessToken, string folderName, Dictionary<string, string> metadata, string folderId)
        {
            if (_consumer == null)
            {
                throw new NullReferenceException("ConsumerType must be set.");
            }

            if (string.IsNullOrEmpty(accessToken))
            {
                throw new ArgumentException("accessToken");
            }

            if (folderName == null)
            {
                throw new ArgumentNullException("folderName");
            }

            return StorageRestClient.PutFolder(_consumer, accessToken, ServiceId, UserId, folderName, metadata, folderId);
        }

        /// <summary>
        /// Create a folder component
        /// </summary>
        /// <param name="accessToken">accessToken to be used</param>
        /// <param name="folderName">name of the folder to add. Metadata may be added</param>
        /// <param name="metadata">Dictionary with key/value pair matching header attribute eg. { "x-ads-metadata-key", "value" } </param>
        /// <param name="folderId">optional Id of the folder to hold the folderlocal ID. See Storage REST API documentation.</param>
        /// <returns>Empty StorageResponse object</returns>
        public StorageResponse PostFolder(string accessToken, string folderName, Dictionary<string, string> metadata, string folderId)
        {
            if (_consumer == null)
            {
                throw new NullReferenceException("ConsumerType must be set.");
            }

            if (string.IsNullOrEmpty(accessToken))
            {
                throw new ArgumentException("accessToken");
            }

            if (folderName == null)
            {
                throw new ArgumentNullException("folderName");
            }

            return StorageRestClient.PostFolder(_consumer, accessToken, ServiceId, UserId, folderName, metadata, folderId);
        }

        /// <summary>
        /// Copies a file in a folder over to a folder
        /// </summary>
        /// <param name="accessToken">accessToken to be used</param>
        /// <param name="sourceFileId">File id of the source file</param>
        /// <param name="sourceFolderId">Folder id of the source folder</param>
        /// <param name="destinationFileName">Name of the destination fil, will overwrite any existing file.</param>
        /// <param name="destinationFolderId">Id of the destination folder.</param>
        /// <returns>Empty StorageResponse object</returns>
        public StorageResponse CopyFile(string accessToken, string sourceFileId, string sourceFolderId, string destinationFileName, string destinationFolderId)
        {
            if (_consumer == null)
            {
                throw new NullReferenceException("ConsumerType must be set.");
            }

            if (string.IsNullOrEmpty(accessToken))
            {
                throw new ArgumentException("accessToken");
            }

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
            return StorageRestClient.CopyFile(_consumer, accessToken, ServiceId, UserId, sourceFileId, sourceFolderId, destinationFileName, destinationFolderId);
        }
    }
}
