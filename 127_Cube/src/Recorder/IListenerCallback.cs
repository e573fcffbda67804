using System;
using System.ServiceModel;

namespace Cube.Recorder
{
    /// <summary>
    /// Define the type of message passed to listener client.
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Exception on listener side.
        /// </summary>
        Exception,
        /// <summary>
        /// Status message on listener side.
        /// </summary>
        Message,
        /// <summary>
        /// Code recording on listener side.
        /// </summary>
        Code
    }

    /// <summary>
    /// This is the interface that should be implemented on the client side for the duplex communication.
    /// </summary>
    public interface IListenerCallback
    {
        /// <summary>
        /// One way method for message transferring from listener service to client.
        /// </summary>
        /// <param name="id">Service ID or process ID, used to specify particular service on service side.</param>
        /// <param name="type">Message type, often used on client side to determine display layout or formating.</param>
        /// <param name="contents">Text contents of messages.</param>
        [OperationContract(IsOneWay = true)]
        void Post(int id, MessageType type, string contents);
    }
}
