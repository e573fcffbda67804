using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Autodesk.Catalyst.Components.Interfaces.Storage;

// A storage context whose current stream keeps the Int32 values saved into it, in order, and hands
// them back to loads that ask for the same identifiers.
class IntStorage : RealProxy
{
    public readonly Queue<KeyValuePair<string, int>> Values = new Queue<KeyValuePair<string, int>>();
    readonly IStorageStream mStream;

    public IntStorage() : base(typeof(IStorageContext))
    {
        mStream = (IStorageStream)new StreamProxy(this).GetTransparentProxy();
    }

    public IStorageContext Context
    {
        get { return (IStorageContext)GetTransparentProxy(); }
    }

    public override IMessage Invoke(IMessage msg)
    {
        var call = (IMethodCallMessage)msg;
        return new ReturnMessage(mStream, null, 0, call.LogicalCallContext, call); // CurrentStream
    }

    class StreamProxy : RealProxy
    {
        readonly IntStorage mStorage;

        public StreamProxy(IntStorage storage) : base(typeof(IStorageStream))
        {
            mStorage = storage;
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var id = (string)call.InArgs[0];
            if (call.MethodName == "SaveInt32")
            {
                mStorage.Values.Enqueue(new KeyValuePair<string, int>(id, (int)call.InArgs[1]));
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            }
            KeyValuePair<string, int> next = mStorage.Values.Dequeue(); // LoadInt32
            if (next.Key != id)
                throw new KeyNotFoundException(id + " read where " + next.Key + " was written");
            return new ReturnMessage(null, new object[] { id, next.Value }, 2, call.LogicalCallContext, call);
        }
    }
}
