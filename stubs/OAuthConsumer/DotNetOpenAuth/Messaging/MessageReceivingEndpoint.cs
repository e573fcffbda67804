// Stand-in for the OAuth library: a URL and the HTTP method it takes.
using System;

namespace DotNetOpenAuth.Messaging
{
    public class MessageReceivingEndpoint
    {
        public MessageReceivingEndpoint(string locationUri, HttpDeliveryMethods method)
        {
            Location = new Uri(locationUri);
            AllowedMethods = method;
        }

        public Uri Location { get; private set; }

        public HttpDeliveryMethods AllowedMethods { get; private set; }

        internal string HttpMethod
        {
            get
            {
                if ((AllowedMethods & HttpDeliveryMethods.PostRequest) != 0) return "POST";
                if ((AllowedMethods & HttpDeliveryMethods.PutRequest) != 0) return "PUT";
                if ((AllowedMethods & HttpDeliveryMethods.DeleteRequest) != 0) return "DELETE";
                return "GET";
            }
        }
    }
}
