using UnityEngine;
using Xunit;

public class BuildTests : TestScene
{
    [Fact]
    public void SetFPSAppliesOnStart()
    {
        GameObject go = Make("FPS");
        go.AddComponent<UtilsSetFPS>().fps = 30;
        go.SetActive(true);
        Assert.Equal(-1, Application.targetFrameRate);
        Frames(1);
        Assert.Equal(30, Application.targetFrameRate);
    }
}
