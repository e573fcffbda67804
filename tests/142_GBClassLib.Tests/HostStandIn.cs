using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using GBClassLib;

// The host's side of the BOM editor: records every call, answers texts as "S<id>", false / 0 / null otherwise.
class HostStandIn : RealProxy
{
    public readonly List<string> Calls = new List<string>();
    public readonly Dictionary<string, Action<object[]>> On = new Dictionary<string, Action<object[]>>();

    public HostStandIn() : base(typeof(IGlobalBOMMessage)) { }

    public IGlobalBOMMessage Host { get { return (IGlobalBOMMessage)GetTransparentProxy(); } }

    public override IMessage Invoke(IMessage msg)
    {
        IMethodCallMessage call = (IMethodCallMessage)msg;
        Calls.Add(call.MethodName + "(" + string.Join(",", Array.ConvertAll(call.Args, a => a is Array ? string.Join(".", (int[])a) : Convert.ToString(a))) + ")");
        Action<object[]> action;
        if (On.TryGetValue(call.MethodName, out action))
            action(call.Args);
        Type ret = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
        object value = call.MethodName == "LoadResourceString" ? "S" + call.Args[0]
            : ret == typeof(void) || !ret.IsValueType ? null : Activator.CreateInstance(ret);
        object[] outArgs = (object[])call.Args.Clone();
        return new ReturnMessage(value, outArgs, outArgs.Length, call.LogicalCallContext, call);
    }
}
