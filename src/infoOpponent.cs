using UnityEngine;
using UnityEngine.UI;
using GlobalsTF;

/// <summary>
/// What OpponentInfos keeps of one opponent: its panel, texts, spawner, hand and seat.
/// </summary>
public class infoOpponent
{
    public bool Blinking;
    public UIController Anim;
    public Text Name;
    public target PlaceRelatedToPlayer;
    public GameObject Player;
    public GameObject Spawner;
    public Text Wins;
    public HandManager HandManager;
    public bool IsVulnerable;
    public placeInRoom Place;
}
