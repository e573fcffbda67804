using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Xml;

namespace Cube.Utilities
{
    /// <summary>
    /// This is in the Utilities Library because we need to use it from both
    ///  the app that contains the WCF host, and from the unit test process,
    ///  so we need a file that both projects can find and use.
    /// </summary>
    public class TestServiceFactory
    {
        /// <summary>
        /// Creates a ClientChannel and returns it. The process id of the
        /// application being tested is used to open the named pipe. The client
        /// channel is cast to the interface type passed in (TInterfaceType).
        /// </summary>
        /// <typeparam name="TInterfaceType">
        /// The interface of the service being opened.
        /// </typeparam>
        /// <param name="testProcessId">
        /// The ID of the process where the WCF service is hosted.
        /// </param>
        /// <returns>The client channel.</returns>
        public static TInterfaceType GetServiceProxy<TInterfaceType>(int testProcessId)
            where TInterfaceType : class
        {
            // The address ends in the interface's full name, so the host must register the
            // endpoint under the same URI built by UriString.
            EndpointAddress address = new EndpointAddress(UriString<TInterfaceType>(testProcessId));
            ChannelFactory<TInterfaceType> factory = new ChannelFactory<TInterfaceType>(GetBinding(), address);
            factory.Open();

       
            // Polls at most about 500 times, 100 ms apart, which gives roughly 50 seconds before
            // giving up.
            int count = 0;
            while (factory.State != CommunicationState.Opened)
            {
                // Post-increment means the exception fires on the 502nd check, not the 500th.
                if (count++ > 500)
                {
                    throw new CommunicationException(
                        "TestServiceFactory.GetServiceProxy: Factory could not be created");
                }
                // wait until the communication object comes up
                Thread.Sleep(100);
            }
            // Each call builds a new factory; the factory is not kept or closed here, only the
            // channel is returned.
            return factory.CreateChannel();
        }

        /// <summary>
        /// Creates a duplex communications channel to the service of interest in the form of the I/F
        ///  passed in on <typeparamref name="TInterfaceType"/>, with the callback object.
        /// </summary>
        /// <typeparam name="TInterfaceType">The service of interest. This service must have
        /// support in its service interface for duplex commands ala events, etc.</typeparam>
        /// <typeparam name="TCallbackInterface"> The Interface of the callback which the callback object
        /// must implement to support the service interface.
        /// </typeparam>
        /// <param name="testProcessId">The ID of the process where the WCF service is hosted.</param>
        /// <param name="callbackObject">The object receiving the callbacks.</param>
        /// <returns>The client channel.</returns>
        public static TInterfaceType GetServiceProxyWithCallback<TInterfaceType, TCallbackInterface>(int testProcessId, object callbackObject)
                where TInterfaceType : class
        {
            // Checked up front so a mismatched callback fails with a clear message before any
            // channel work begins.
            if (!(callbackObject is TCallbackInterface))
            {
                throw new CommunicationException(
                        "TestServiceFactory.GetServiceProxyWithCallback: Callback type incorrect");
            }
            EndpointAddress address = new EndpointAddress(UriString<TInterfaceType>(testProcessId));
            DuplexChannelFactory<TInterfaceType> factory =
                    new DuplexChannelFactory<TInterfaceType>(callbackObject, GetBinding(), address);
            factory.Open();
       
            // Same wait limit as the one-way proxy: about 50 seconds of 100 ms sleeps.
            int count = 0;
            while (factory.State != CommunicationState.Opened)
            {
                if (count++ > 500)
                {
                    throw new CommunicationException(
                        "TestServiceFactory.GetServiceProxyWithCallback: Factory could not be created");
                }
                // wait until the communication object comes up
                Thread.Sleep(100);
            }
            return factory.CreateChannel();
        }

        /// <summary>
        /// Returns the URI used by WCF to identify the host, yet still be filterable by one process.
        /// If a TCP route is taken, we do that here so we need to use the TestProcessId (required for
        ///  WCF/NPipe as well to partition the hosts from the clients)
        /// </summary>
        /// <param name="interfactType">The type-of the service interface used to identify the service.</param>
        /// <param name="testProcessId">The process where both the host and client are running.</param>
        /// <returns>the URI that can the client can use to connect to its paired host.</returns>
        public static string UriString(Type interfactType, int testProcessId)
        {
            return BaseUriString(testProcessId) + "/" + interfactType.FullName;
        }

        /// <summary>
        /// This function is only used when the host has explicitly forced a base URI.
        /// </summary>
        public static string UriString(Type interfactType, string uriBaseString)
        {
            // The caller's base is used as given, so a trailing slash there yields a double slash.
            return uriBaseString + "/" + interfactType.FullName;
        }

        /// <summary>
        /// Returns the BASE URI used by WCF to identify the host, yet still be filterable by one process.
        /// If a TCP route is taken, we do that here so we need to use the TestProcessId (required for
        ///  WCF/NPipe as well to partition the hosts from the clients)
        /// </summary>
        /// <param name="testProcessId">the process where both the host and client are running.</param>
        public static string BaseUriString(int testProcessId)
        {
            // Pads to seven digits so client and host format the same id identically; larger ids
            // simply print longer.
            string processIdString = testProcessId.ToString("0000000");
            // Lower-cased so "NET.TCP" in config still selects TCP; Value must not be null.
            string transport = WCFSettings.Transport.Value.ToLower();
            switch (transport)
            {
                case "net.tcp":
                    return "net.tcp://" + WCFSettings.IPAddress.Value + ":" + WCFSettings.IPPort.Value + "/" +
                           processIdString + "/TestServices";
                default:
                    // Named pipes ignore IPAddress and IPPort and always use localhost.
                    return "net.pipe://localhost/" + processIdString + "/TestServices";
            }
        }

        /// <summary>
        /// Fixed pipe address with no process id, so it does not vary per tested process.
        /// </summary>
        public static string NotificationsURI()
        {
            return ("net.pipe://localhost/TestServices/INotificationsForm");
        }

        /// <summary>
        /// Returns a the notifications (specific) binding needed to do duplex interactions via NPIPE
        /// </summary>
        public static Binding NotificationsBinding()
        {
            return new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
        }

        /// <summary>
        /// Returns the default mechanism for a duplex interaction, possibly over NPIPE or TCP.
        ///  Currently TCP leagacy, although it continoues to be functional. If TCP is
        ///  used, the IP Address and IP Port should be configured so the client and host can
        ///  harmonize on a channel.
        /// </summary>
        public static Binding GetBinding()
        {
            // Must match the choice made in BaseUriString, or the binding scheme will not match
            // the address scheme.
            string transport = WCFSettings.Transport.Value.ToLower();
            switch (transport)
            {
                case "net.tcp":
                    // The second argument turns on reliable sessions for TCP; the pipe binding has
                    // no such setting.
                    NetTcpBinding tcp = new NetTcpBinding(SecurityMode.None, true);
                    tcp.ReaderQuotas = XmlDictionaryReaderQuotas.Max;
                    // Caps a single received message at 40,000,000 bytes; larger replies fail on
                    // receive.
                    tcp.MaxReceivedMessageSize = (long)40000000;
                    return tcp;
                default:
                    NetNamedPipeBinding pipe = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
                    pipe.ReaderQuotas = XmlDictionaryReaderQuotas.Max;
                    pipe.MaxReceivedMessageSize = (long)40000000;
                    return pipe;
            }
        }

        /// <summary>
        /// Uses the uriString call to return a URI that uses the type of the interface as
        ///  the end of the string to create a URI that looks like:
        ///  "net.pipe://localhost/123456789/TestServices/IMyInterface"
        /// </summary>
        /// <typeparam name="TInterface">
        /// The WCF service interface the client channel should connect to.
        /// </typeparam>
        /// <param name="testProcessId">
        /// The ID of the process where the WCF service is hosted.
        /// </param>
        public static string UriString<TInterface>(int testProcessId) where TInterface : class
        {
            return UriString(typeof(TInterface), testProcessId);
        }

        /// <summary>
        /// Sets the long-form operation timeout of the service channel.
        /// </summary>
        /// <param name="service">The client channel of the service.</param>
        /// <param name="timeoutIntervalInSeconds">The operation timeout, in seconds.</param>
        public static void SetServiceTimeout(object service, int timeoutIntervalInSeconds)
        {
            IContextChannel ctxt = (IContextChannel)service;
            // Only whole seconds are set; the service must be a WCF client channel or the cast
            // throws.
            ctxt.OperationTimeout = new TimeSpan(0, 0, timeoutIntervalInSeconds);
        }
    }
}
