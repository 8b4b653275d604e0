using UnityEngine;

/// <summary>
/// The game on the "game" object: loads the card art at start and asks the server for a match.
/// </summary>
public class Game : MonoBehaviour
{
    void Start()
    {
        SpriteManager.Init();
    }

    public void startMatchMaking()
    {
        GameServer.Send("startMatchMaking " + SelfProfile.lvl);
    }
}
