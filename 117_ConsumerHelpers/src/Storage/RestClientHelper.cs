using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Xml.Serialization;
using ConsumerHelpers.Storage.Response;
using ConsumerHelpers.Utils;
using DotNetOpenAuth.Messaging;

namespace ConsumerHelpers.Storage
{
    /// <summary>
    /// Addresses and message handling shared by the storage REST calls. The storage service's
    /// address comes from the STORAGE_SERVICE_URL environment variable (e.g.
    /// "http://127.0.0.1:8080/"); items are addressed as
    /// storage/{serviceId}/{userId}/folders/{folderId}[/files[/{fileId}]], the root folder by an
    /// empty folder id.
    /// </summary>
    public static class RestClientHelper
    {
        private static readonly XmlSerializer ResponseSerializer = new XmlSerializer(typeof(ConsumerHelpers.Storage.Response.XML.Response));

        public static string GetStoredItemUrl(StoredItemType type, string userId, string serviceId, string folderId, string fileId = null, ResponseFormat format = ResponseFormat.Xml)
        {
            StringBuilder url = new StringBuilder(Environment.GetEnvironmentVariable("STORAGE_SERVICE_URL"));
            url.Append("storage/").Append(Escape(serviceId)).Append('/').Append(Escape(userId)).Append("/folders/").Append(Escape(folderId));
            if (type == StoredItemType.File)
            {
                url.Append("/files");
                if (fileId != null)
                    url.Append('/').Append(Escape(fileId));
            }
            if (format == ResponseFormat.Json)
                url.Append("?format=json");
            return url.ToString();
        }

        /// <summary>
        /// Reads the stream to its end and closes it.
        /// </summary>
        public static byte[] ReadResponseStream(Stream stream)
        {
            using (stream)
            using (MemoryStream bytes = new MemoryStream())
            {
                stream.CopyTo(bytes);
                return bytes.ToArray();
            }
        }

        public static StorageResponse ExtractStorageResponse(IncomingWebResponse response)
        {
            return ExtractStorageResponse(response.ResponseStream);
        }

        public static StorageResponse ExtractStorageResponse(WebResponse response)
        {
            using (response)
                return ExtractStorageResponse(response.GetResponseStream());
        }

        private static StorageResponse ExtractStorageResponse(Stream body)
        {
            StorageResponse storageResponse = new StorageResponse();
            using (body)
                storageResponse.Response = (ConsumerHelpers.Storage.Response.XML.Response)ResponseSerializer.Deserialize(body);
            storageResponse.HasParent = storageResponse.Response.parentFolder != null;
            if (storageResponse.HasParent)
                storageResponse.ParentFolder = new StorageItem(storageResponse.Response.parentFolder);
            return storageResponse;
        }

        /// <summary>
        /// Sends the files (from disk or posted in a web form; a null source adds nothing) as one
        /// multipart/form-data POST. No caller hands in fileData.
        /// </summary>
        public static WebResponse PrepareMultiPartDataAndSend(HttpWebRequest request, string[] fileNames, HttpPostedFileBase[] files, Dictionary<string, byte[]> fileData)
        {
            string boundary = "----------" + DateTime.Now.Ticks.ToString("x");
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            using (MemoryStream body = new MemoryStream())
            {
                foreach (string fileName in fileNames ?? new string[0])
                    WritePart(body, boundary, Path.GetFileName(fileName), File.ReadAllBytes(fileName));
                foreach (HttpPostedFileBase file in files ?? new HttpPostedFileBase[0])
                    WritePart(body, boundary, Path.GetFileName(file.FileName), ReadResponseStream(file.InputStream));
                byte[] end = Encoding.UTF8.GetBytes("--" + boundary + "--\r\n");
                body.Write(end, 0, end.Length);
                request.ContentLength = body.Length;
                using (Stream requestStream = request.GetRequestStream())
                    body.WriteTo(requestStream);
            }
            return request.GetResponse();
        }

        private static void WritePart(Stream body, string boundary, string fileName, byte[] data)
        {
            byte[] head = Encoding.UTF8.GetBytes("--" + boundary + "\r\nContent-Disposition: form-data; name=\"file\"; filename=\"" + fileName
                + "\"\r\nContent-Type: " + FileUtils.GetContentType(fileName) + "\r\n\r\n");
            body.Write(head, 0, head.Length);
            body.Write(data, 0, data.Length);
            body.Write(new byte[] { 13, 10 }, 0, 2);
        }

        private static string Escape(string id)
        {
            return Uri.EscapeDataString(id ?? "");
        }
    }
}
