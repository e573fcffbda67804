using System;
using Autodesk.Catalyst.Components.AutoCamLink;
using Xunit;

public class WrapperTests
{
    [Fact]
    public void CameraParameters_BuiltInPlaceByNativeHalf()
    {
        // The wrapper allocates the native block and hands it to the camera engine's constructor,
        // which is in the lost native half.
        Assert.Throws<DllNotFoundException>(() => new CameraParameters());
    }
}
