/*
 * Clears Host, then fills it: each GameObject made here registers itself with Host, and
 * AddComponent attaches the scripts whose public fields are then set as the inspector would. Hand
 * and Panel build a hand's slots and an opponent's panel. A caller can still change objects before
 * Host.Start, as the nationality test does with the dropdown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Builds, in a new empty scene, the objects that the scripts expect, wired as Unity's inspector
/// would. Nothing has started yet: Host.Start does that.
/// </summary>
public class GameScene
{
    /// <summary>
    /// A six-byte hand sent to these five slots leaves its sixth byte unshown.
    /// </summary>
    private const int slotsPerHand = 5;
    public GameObject[] pages = new GameObject[3];
    public PageSwitcher pageSwitcher;
    public Dropdown dropdown;
    public lvlManager lvl;
    public VideoPlayer videoPlayer;
    public AllHandManager hands;
    public OpponentInfos opponentInfos;

    public GameScene()
    {
        // Must run first: it empties Host's object list, coroutines and clock, so objects made
        // earlier would never start. GameServer.requests and PlayerPrefs are left as they were.
        Host.Begin();
        pageSwitcher = new GameObject("pages").AddComponent<PageSwitcher>();
        for (int i = 0; i < pages.Length; i++)
        {
            pages[i] = new GameObject("page " + i);
            // Only page 0 starts active; ShownPage in Program needs exactly one active page.
            pages[i].SetActive(i == 0);
        }
        pageSwitcher.Pages = pages;

        GameObject nationality = new GameObject("nationality");
        dropdown = nationality.AddComponent<Dropdown>();
        nationality.AddComponent<Nationality>();

        // The only object tagged "game", so FindGameObjectWithTag("game") finds it while it is
        // active.
        GameObject gameObject = new GameObject("game") { tag = "game" };
        gameObject.AddComponent<Game>();
        hands = gameObject.AddComponent<AllHandManager>();
        hands.leftHand = Hand("left");
        hands.topHand = Hand("top");
        hands.rightHand = Hand("right");

        GameObject video = new GameObject("video");
        videoPlayer = video.AddComponent<VideoPlayer>();
        // The manager plays the same VideoPlayer that scene.videoPlayer exposes, so isPlaying can
        // be read after a level click.
        video.AddComponent<VideoPlayerManager>().videoPlayer = videoPlayer;

        lvl = new GameObject("lvlManager").AddComponent<lvlManager>();
        lvl.game = gameObject.GetComponent<Game>();
        lvl.panel_Game = new GameObject("panel_Game");
        lvl.wheel = new GameObject("wheel");
        lvl.wheelIG = new GameObject("wheelIG").AddComponent<Image>();
        lvl.backgroundIG = new GameObject("backgroundIG").AddComponent<Image>();
        // Eight entries, indices 0 to 7, one per gVars.infoLvls level; a stored level 8 makes
        // SetGameLvl throw IndexOutOfRangeException.
        lvl.wheelsIGs = new Sprite[8];
        lvl.backgroundIgs = new Sprite[8];
        lvl.lvlAnims = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            lvl.wheelsIGs[i] = new Sprite { name = "wheel " + i };
            lvl.backgroundIgs[i] = new Sprite { name = "background " + i };
            lvl.lvlAnims[i] = new GameObject("lvl anim " + i);
        }
        lvl.lvlAnimsParent = new GameObject("lvlAnimsParent");

        opponentInfos = new GameObject("opponentInfos").AddComponent<OpponentInfos>();
        // o is a class, so its fields can be passed as out arguments and Panel fills them
        // directly.
        OpponentInfos o = opponentInfos;
        o.leftPlayer = Panel("left", out o.animLeft, out o.nameLeft, out o.winLeft);
        o.topPlayer = Panel("top", out o.animTop, out o.nameTop, out o.winTop);
        o.rightPlayer = Panel("right", out o.animRight, out o.nameRight, out o.winRight);
        o.leftThrowSpawner = new GameObject("leftThrowSpawner");
        // Distinct spawner positions let a thrown card's position show which seat threw it.
        o.leftThrowSpawner.transform.position = new Vector3(-5, 0, 0);
        o.TopThrowSpawner = new GameObject("TopThrowSpawner");
        o.TopThrowSpawner.transform.position = new Vector3(0, 5, 0);
        o.rightThrowSpawner = new GameObject("rightThrowSpawner");
        o.rightThrowSpawner.transform.position = new Vector3(5, 0, 0);
        o.cardThrowContainer = new GameObject("cardThrowContainer");
        o.ennemyCardThrowPrefab = new GameObject("ennemyCardThrow");
    }

    /// <summary>
    /// A hand of slotsPerHand Cardp slots, each with its Card image.
    /// </summary>
    private static HandManager Hand(string position)
    {
        HandManager hand = new GameObject(position + " hand").AddComponent<HandManager>();
        hand.handCards = new List<GameObject>();
        for (int i = 0; i < slotsPerHand; i++)
        {
            Cardp slot = new GameObject(position + " slot " + i).AddComponent<Cardp>();
            slot.transform.position = new Vector3(i, 1, 0);
            // A separate object, not the slot's child: it sits at the origin until setPosAtCardp
            // moves it onto its slot.
            GameObject card = new GameObject(position + " card " + i);
            card.AddComponent<Image>();
            slot.associedCard = card.AddComponent<Card>();
            // setPosAtCardp reads cardp, so this back link is needed.
            slot.associedCard.cardp = slot;
            hand.handCards.Add(slot.gameObject);
        }
        return hand;
    }

    /// <summary>
    /// An opponent's panel with its Image and UIController, and its name and win texts.
    /// </summary>
    private static GameObject Panel(string position, out UIController anim, out Text name, out Text wins)
    {
        GameObject panel = new GameObject(position + " player");
        panel.AddComponent<Image>();
        anim = panel.AddComponent<UIController>();
        name = new GameObject(position + " name").AddComponent<Text>();
        wins = new GameObject(position + " wins").AddComponent<Text>();
        return panel;
    }
}
