using GlobalsTF;
using UnityEngine;

// The scene, the clock and the scripts' static fields are shared, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The example's scene, started, with the shared statics back at a fresh game's values.
/// </summary>
static class TestScene
{
    public static GameScene Started()
    {
        SelfProfile.lvl = 0;
        SelfProfile.SelfPlace = placeInRoom.Bot;
        OpponentInfos.actualTarget = target.none;
        PlayerPrefs.DeleteAll();
        GameServer.requests.Clear();
        GameScene scene = new GameScene();
        Host.Start();
        return scene;
    }
}
