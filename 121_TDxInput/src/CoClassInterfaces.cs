namespace TDxInput {
    using System.Runtime.InteropServices;

    // The coclass interfaces: `new Device()` and the like create the coclass through COM.

    [Guid("CB3BF65E-0816-482A-BB11-64AF1E837812")]
    [CoClass(typeof(DeviceClass))]
    [ComImport()]
    public interface Device : ISimpleDevice {
    }

    [Guid("D6F968E7-2993-48D7-AF24-8B602D925B2C")]
    [CoClass(typeof(KeyboardClass))]
    [ComImport()]
    public interface Keyboard : IKeyboard {
    }

    [Guid("00612962-8FB6-47B2-BF98-4E8C0FF5F559")]
    [CoClass(typeof(TDxInfoClass))]
    [ComImport()]
    public interface TDxInfo : ITDxInfo {
    }
}
