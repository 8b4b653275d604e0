/*
 * Drives the level wheel and the in-game look of the chosen level. lvlAvailable records a level id
 * and turns the wheel to it. SetGameLvl later uses that stored id to swap the in-game wheel and
 * background sprites and replace the level animation, so the two must be called in that order.
 * OnLvlClick starts matchmaking through the Game reference only when VideoPlayerManager's
 * CheckIfViewedBefore returns true.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class lvlManager : MonoBehaviour
{
    
    
    public Game game;
    public GameObject panel_Game;

    public GameObject wheel;
    public Image wheelIG, backgroundIG;

    public Sprite[] wheelsIGs;
    public Sprite[] backgroundIgs;
    public GameObject[] lvlAnims;
    public GameObject lvlAnimsParent;
    private GameObject actualAnimlvl;
    public static lvlManager instance;
    private int idLvl;

    

    void Start()
    {
        instance = this;
    }
    public void lvlAvailable(int lvlId)
    {
        idLvl = lvlId;

        // Each level sits 45 degrees further round the wheel, so id 3 gives 135. Ids outside 0 to
        // 7 leave the wheel where it was but are still stored.
        switch (idLvl)
        {
            case 0:
                wheel.transform.rotation = Quaternion.Euler(0, 0, 0);
                break;
            case 1:
                wheel.transform.rotation = Quaternion.Euler(0, 0, 45);
                break;
            case 2:
                wheel.transform.rotation = Quaternion.Euler(0, 0, 90);
                break;
            case 3:
                wheel.transform.rotation = Quaternion.Euler(0, 0, 135);
                break;
            case 4:
                wheel.transform.rotation = Quaternion.Euler(0, 0, 180);
                break;
            case 5:
                wheel.transform.rotation = Quaternion.Euler(0, 0, 225);
                break;
            case 6:
                wheel.transform.rotation = Quaternion.Euler(0, 0, 270);
                break;
            case 7:
                wheel.transform.rotation = Quaternion.Euler(0, 0, 315);
                break;
            default:
                break;
        }
    }

    public void SetGameLvl()
    {
        // All three arrays need an entry at idLvl, or indexing throws.
        wheelIG.sprite = wheelsIGs[idLvl];
        backgroundIG.sprite = backgroundIgs[idLvl];
        // Keeps a single level animation: the previous instance is destroyed before the new one is
        // created under lvlAnimsParent.
        if(actualAnimlvl!=null)
        {
            Destroy(actualAnimlvl);
        }
        actualAnimlvl = Instantiate(lvlAnims[idLvl], lvlAnimsParent.transform);
    }

    public void OnLvlClick()
    {
        if (VideoPlayerManager.instance.CheckIfViewedBefore())
        {
            game.startMatchMaking();
        }
    }
}
