using System;
using System.Collections.Generic;
using System.Linq;
using ConsumerHelpers.Storage.Response.XML;
using System.Collections.Specialized;

namespace ConsumerHelpers.Storage.Response
{
    /// <summary>
    /// Storage item
    /// </summary>
    public class StorageItem
    {
        public StorageItem()
        { }

        /// <summary>
        /// Builds a file item from the XML file element. Tags, Version, IconUrl and ModifiedBy stay
        /// at their defaults.
        /// </summary>
        public StorageItem(File fileElement)
        {
            this.IsFolder = false;
            this.Id = fileElement.id;
            this.Name = fileElement.name;
            this.Parent = fileElement.parentId;
            this.MimeType = fileElement.mimeType;
            try
            {
                // A missing or malformed size is read as 0 and does not fail the listing. Null,
                // non-numeric and out-of-range values all give 0.
                this.Size = Convert.ToInt64(fileElement.fileSize);
            }
            catch (FormatException)
            {
                this.Size = 0;
            }
            catch (OverflowException)
            {
                this.Size = 0;
            }
            catch (NullReferenceException)
            {
                this.Size = 0;
            }
            this.Modified = fileElement.modified;
            // Attributes is never null after construction. A missing XML list becomes an empty
            // list, and an existing one is copied.
            if (fileElement.Attributes == null)
            {
                this.Attributes = new List<ConsumerHelpers.Storage.Response.XML.Attribute>();
            }
            else
            {
                this.Attributes = new List<ConsumerHelpers.Storage.Response.XML.Attribute>(fileElement.Attributes);
            }
        }

        /// <summary>
        /// Builds a folder item. Size and MimeType keep their defaults, because folders have none.
        /// </summary>
        public StorageItem(Folder fileElement)
        {
            this.IsFolder = true;
            this.Id = fileElement.id;
            this.Name = fileElement.name;
            this.Parent = fileElement.parentId;
            this.Modified = fileElement.modified;
            if (fileElement.Attributes == null)
            {
                this.Attributes = new List<ConsumerHelpers.Storage.Response.XML.Attribute>();
            }
            else
            {
                this.Attributes = new List<ConsumerHelpers.Storage.Response.XML.Attribute>(fileElement.Attributes);
            }
        }

        /// <summary>
        /// Constructor making a StoragieItem from response headers
        /// </summary>
        /// <param name="headers"></param>
        public StorageItem(NameValueCollection headers)
        {
            // Builds an item from response headers. IsFolder stays false and Modified keeps its
            // default, since no header sets them.
            this.Name = headers.Get("x-ads-name");
            this.Id = headers.Get("x-ads-id");
            this.Parent = headers.Get("x-ads-parentid");
            this.ModifiedBy = headers.Get("x-ads-ownerid");
            this.Attributes = new List<ConsumerHelpers.Storage.Response.XML.Attribute>();
            ConsumerHelpers.Storage.Response.XML.Attribute att;
            foreach (string key in headers.Keys)
            {
                // Only headers starting with x-ads-meta are copied as attributes. The match is
                // case-sensitive and keeps the full header name.
                if (key.StartsWith("x-ads-meta"))
                {
                    att = new ConsumerHelpers.Storage.Response.XML.Attribute();
                    att.name = key;
                    att.value = headers.Get(key);
                    this.Attributes.Add(att);
                }
            }
        }

        /// <summary>
        /// Gets or sets the displayed name of the file (name attribute on file element) 
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the size of the file, in bytes (fileSize attribute on file element)
        /// </summary>
        public long Size { get; set; }
        /// <summary>
        /// Gets or sets the modified date of the file (modified attribute on file element)
        /// </summary>
        public DateTime Modified { get; set; }
        /// <summary>
        /// Gets or sets the UserId of the user who last modified the file (always UserId of logged in user)
        /// </summary>
        public string ModifiedBy { get; set; }
        /// <summary>
        /// Gets or sets a list of tags on the file
        /// </summary>
        public List<string> Tags { get; set; }
        /// <summary>
        /// Gets or sets the version of the file
        /// </summary>
        public int Version { get; set; }
        /// <summary>
        /// Gets or sets the mime-type of the file (mimeType attribute on file element)
        /// </summary>
        public string MimeType { get; set; }
        /// <summary>
        /// Gets or sets the the folder id of the foldable folder, the file resides in (parentId attribute of file element)
        /// </summary>
        public string Parent { get; set; }
        /// <summary>
        /// Gets or sets the icon url, that can be viewed in the browser, and used for display of an icon
        /// </summary>
        public string IconUrl { get; set; }
        /// <summary>
        /// Gets or sets the ID of the object
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Gets or sets whether this object is a folder or an file
        /// </summary>
        public bool IsFolder { get; set; }
        /// <summary>
        /// Gets a list of all custom attributes (such as metadata, stored with attribute on both folders and files)
        /// </summary>
        public List<ConsumerHelpers.Storage.Response.XML.Attribute> Attributes { get; set; }
    }
}
