/*
 * Keeps the on-screen state of the three opponents around the local player: names, win counters,
 * highlight colours, hand sprites and card-throw effects. Start builds one infoOpponent per screen
 * slot (left, top, right) into a static dictionary. Public methods first turn a room seat into a
 * screen slot with getTarget, or a slot into a seat with getPos, both worked out from
 * SelfProfile.SelfPlace. Highlight colours are driven by coroutines on this component: Cooldown
 * holds an opponent's colour for a time, and blinkCoroutine toggles it while a flag in blinkList
 * stays set. The enemy hand sits in a static list that setEnnemyHand fills and handToUi copies
 * onto card images.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GlobalsTF;
using DG.Tweening;

public class OpponentInfos : MonoBehaviour
{
    /// <summary>
    /// Keyed by screen slot, never by room seat. It is filled in InstantiateOpponents and exposed
    /// through the opponents property, so the static handToUi can reach it without an instance.
    /// </summary>
    private static Dictionary<target, infoOpponent> Opponents;
    /// <summary>
    /// Slot whose hand the parameterless handToUi redraws; StartBlink skips this slot. Nothing in
    /// this class assigns it after this initialiser, and none is not a key of the dictionary.
    /// </summary>
    public static target actualTarget = target.none;
    public static OpponentInfos instance;
    public Text winLeft, winRight, winTop, nameLeft, nameRight, nameTop;
    public UIController animLeft, animRight, animTop;
    /// <summary>
    /// Card ids of the last hand passed to setEnnemyHand, shared by every instance and read by
    /// handToUi.
    /// </summary>
    public static List<int> ennemyHand;
    public static bool onAttack = false;
    public GameObject cardThrowContainer;
    public GameObject ennemyCardThrowPrefab;
    public GameObject leftThrowSpawner, rightThrowSpawner, TopThrowSpawner;
    public GameObject leftPlayer, rightPlayer, topPlayer;
    public float timeBtwnWinningCards = 0.2f;

    public static Color ColorIdle = Color.white;
    public static Color ColorAtacked = new Color32(255, 165, 0, 255); //Orange;
    /// <summary>
    /// Per-slot flag checked at the top of each blinkCoroutine loop: StartBlink sets it, StopBlink
    /// clears it, and a running blink ends after its current wait once it is false.
    /// </summary>
    private Dictionary<target, bool> blinkList = new Dictionary<target, bool>
    {
        {target.left,false},
        {target.right, false },
        {target.top, false }
    };
    /// <summary>
    /// The cooldown and blink coroutines last started for each opponent, so that
    /// vulnerablePlayerOff stops the very ones that run.
    /// </summary>
    private Dictionary<target, IEnumerator> cooldowns = new Dictionary<target, IEnumerator>();
    private Dictionary<target, IEnumerator> blinks = new Dictionary<target, IEnumerator>();

    public static Dictionary<target,infoOpponent> opponents { get => Opponents; set => Opponents = value; }

    private void Start()
    {
        // The dictionary is built before instance is published, so code that reaches
        // OpponentInfos.instance already finds the opponents.
        InstantiateOpponents();
        instance = this;
    }

    private void InstantiateOpponents()
    {
        // Needs an object tagged game that carries an AllHandManager when this runs; otherwise
        // FindGameObjectWithTag returns null and GetComponent throws.
        AllHandManager allHandManager = GameObject.FindGameObjectWithTag("game").GetComponent<AllHandManager>();
        // The field is static, so each run of Start replaces any earlier dictionary.
        opponents = new Dictionary<target, infoOpponent>();
        infoOpponent leftOpponent = new infoOpponent();
        leftOpponent.Blinking = false;
        leftOpponent.Anim = animLeft;
        leftOpponent.Name = nameLeft;
        leftOpponent.PlaceRelatedToPlayer = target.left;
        leftOpponent.Player = leftPlayer;
        leftOpponent.Spawner = leftThrowSpawner;
        leftOpponent.Wins = winLeft;
        leftOpponent.HandManager = allHandManager.leftHand;
        leftOpponent.Player.GetComponent<Image>().color = ColorIdle;
        opponents.Add(target.left, leftOpponent);


        infoOpponent TopOpponent = new infoOpponent();
        TopOpponent.Blinking = false;
        TopOpponent.Anim = animTop;
        TopOpponent.Name = nameTop;
        TopOpponent.PlaceRelatedToPlayer = target.top;
        TopOpponent.Player = topPlayer;
        TopOpponent.Spawner = TopThrowSpawner;
        TopOpponent.Wins = winTop;
        TopOpponent.HandManager = allHandManager.topHand;
        TopOpponent.Player.GetComponent<Image>().color = ColorIdle;
        opponents.Add(target.top, TopOpponent);

        infoOpponent RightOpponent = new infoOpponent();
        RightOpponent.Blinking = false;
        RightOpponent.Anim = animRight;
        RightOpponent.Name = nameRight;
        RightOpponent.PlaceRelatedToPlayer = target.right;
        RightOpponent.Player = rightPlayer;
        RightOpponent.Spawner = rightThrowSpawner;
        RightOpponent.Wins = winRight;
        RightOpponent.HandManager = allHandManager.rightHand;
        RightOpponent.Player.GetComponent<Image>().color = ColorIdle;
        opponents.Add(target.right, RightOpponent);
    }

    public void initAllWin()
    {
        foreach (KeyValuePair<target, infoOpponent> entry in opponents)
        {
            // Shows 0 against the level's win target, e.g. 0/3 when nbOfWin is 3.
            entry.Value.Wins.text = 0 + "/" + Utils.getInfo(SelfProfile.lvl).nbOfWin;
            entry.Value.Player.GetComponent<Image>().color = ColorIdle;
            // StopBlink takes a room seat, so the slot is turned back into one with getPos. If
            // SelfPlace is none, this gives none and StopBlink returns early.
            StopBlink(getPos(entry.Key));
        }
    }
    
    public void setWin(placeInRoom place, int wins)
    {
        target t_target= getTarget(place);
        // The seat must belong to another player. The local player's own seat maps to none, which
        // is no key, so the lookup throws.
        opponents[t_target].Wins.text = wins + "/" + Utils.getInfo(SelfProfile.lvl).nbOfWin;
    }

    /// <summary>
    /// Paints the opponent in the attacked colour and sets IsVulnerable to false;
    /// vulnerablePlayerOff sets it back to true. Like setWin, this throws for the player's own
    /// seat.
    /// </summary>
    public void vulnerablePlayerOn(placeInRoom place)
    {
        target t = getTarget(place);
        opponents[t].IsVulnerable = false;
        opponents[t].Player.GetComponent<Image>().color = ColorAtacked;
    }

    public void vulnerablePlayerOff(placeInRoom place)
    {
        target t = getTarget(place);
        // The own seat or an unknown one maps to none and is ignored here, unlike in
        // vulnerablePlayerOn.
        if (t != target.none)
        {
            opponents[t].IsVulnerable = true;
            if (cooldowns.TryGetValue(t, out IEnumerator cooldown))
            {
                // Stops the cooldown that StartCooldown last stored for this slot, so its
                // repainting cannot overwrite the idle colour set below.
                StopCoroutine(cooldown);
            }
            // Clearing the flag makes any blinkCoroutine still running leave its loop; the next
            // step stops the last one started at once, so it cannot repaint after the idle colour
            // is set.
            StopBlink(place);
            if (blinks.TryGetValue(t, out IEnumerator blink))
            {
                StopCoroutine(blink);
            }
            opponents[t].Player.GetComponent<Image>().color = ColorIdle;

        }
    }

    public void resetAllBars()
    {
        // Stops every coroutine started by this component, including cooldowns, blinks and
        // winning-card throws in progress, then paints all three slots idle.
        StopAllCoroutines();
        opponents[target.left].Player.GetComponent<Image>().color = ColorIdle;
        opponents[target.top].Player.GetComponent<Image>().color = ColorIdle;
        opponents[target.right].Player.GetComponent<Image>().color = ColorIdle;
    }

    public void sendWinningCards(placeInRoom place)
    {
        // Runs in the background over several frames; resetAllBars stops it part way through.
        StartCoroutine(EnnemySendWinningCards(place));
    }

    IEnumerator EnnemySendWinningCards(placeInRoom place)
    {
        // Makes one throw per win needed for the level, spaced timeBtwnWinningCards apart: with
        // nbOfWin 3 and 0.2 s, throws come at 0, 0.2 and 0.4 s. The bound is read again on each
        // pass.
        for (int i = 0; i < Utils.getInfo(SelfProfile.lvl).nbOfWin; i++)
        {
            spawnThrower(place);
            yield return new WaitForSeconds(timeBtwnWinningCards);
        }
    }

    public void spawnThrower(placeInRoom place)
    {
        target t = getTarget(place);
        if (t != target.none)
        {
            // The card appears at the slot's spawner with the spawner's rotation, parented under
            // cardThrowContainer. A seat that maps to none spawns nothing.
            Instantiate(ennemyCardThrowPrefab, Opponents[t].Spawner.transform.position, Opponents[t].Spawner.transform.rotation, cardThrowContainer.transform);
        }
    }

    public void setEnnemyHand(byte[] hand, target ennemy)
    {
        // A fresh list on each call, sized to the received hand, so a shorter hand drops the
        // earlier trailing ids. Each byte becomes an id from 0 to 255.
        ennemyHand = new List<int>();
        for (int i = 0; i < hand.Length; i++)
        {
            ennemyHand.Add(-1);
        }
        for (int i = 0; i < hand.Length; i++)
        {
            ennemyHand[i] = hand[i];
        }
        // Draws onto the slot given by the caller, not onto actualTarget.
        handToUi(ennemy);
    }

    /// <summary>
    /// Redraws the stored hand onto actualTarget. While that is still none, this returns without
    /// drawing.
    /// </summary>
    public static void handToUi()
    {
        handToUi(actualTarget);
    }

    public static void handToUi(target place)
    {
        // Also turns away none or an unknown slot. The dictionary must already exist, so this
        // cannot run before Start has built it.
        if (!opponents.ContainsKey(place))
        {
            return;
        }
        HandManager ennemyHandManager = opponents[place].HandManager;
        // Matches ids to hand cards by position. Ids beyond the number of hand cards are skipped,
        // and hand cards beyond the ids keep their old sprite.
        for (int i = 0; i < ennemyHand.Count; i++)
        {
            if (i < ennemyHandManager.handCards.Count)
            {
                // Hand slots with no associated card are left unchanged.
                if (ennemyHandManager.handCards[i].GetComponent<Cardp>().associedCard != null)
                {
                    Image cardSprite = ennemyHandManager.handCards[i].GetComponent<Cardp>().associedCard.GetComponent<Image>();
                    int cardId = ennemyHand[i];
                    // setSprite also records the id on the image's Card component and hides the
                    // image when no sprite matches, e.g. for an id above gVars.maxCards.
                    SpriteManager.setSprite(cardSprite, cardId);
                    ennemyHandManager.handCards[i].GetComponent<Cardp>().associedCard.setPosAtCardp();
                }
            }
        }
    }

    /// <summary>
    /// Sets the same text as the seat-based setWin, but takes the screen slot directly with no
    /// conversion.
    /// </summary>
    public void setWin(int win, target t)
    {
        opponents[t].Wins.text = win +"/"+ Utils.getInfo(SelfProfile.lvl).nbOfWin;
    }

    public void setNames(infoRoomMessage message)
    {
        // Seat-to-name map from the room message, including the local player's own seat, which no
        // slot reads.
        Dictionary<placeInRoom, string> placeNames = new Dictionary<placeInRoom, string>();
        placeNames.Add(placeInRoom.Bot, message.bot);
        placeNames.Add(placeInRoom.Left, message.left);
        placeNames.Add(placeInRoom.Right, message.right);
        placeNames.Add(placeInRoom.Top, message.top);

        // Each slot shows the name of the seat that sits there: with SelfPlace Top, getPos(left)
        // is Right, so the left label gets message.right. SelfPlace must be set first, or getPos
        // gives none, which has no entry, and the lookup throws.
        opponents[target.left].Name.text = placeNames[getPos(target.left)];
        opponents[target.top].Name.text = placeNames[getPos(target.top)];
        opponents[target.right].Name.text = placeNames[getPos(target.right)];

        // Stores the seat behind each slot on its infoOpponent, using the same mapping as the
        // names above.
        setPlacesOpponents();
    }

   

    void setPlacesOpponents()
    {
        Opponents[target.left].Place = getPos(target.left);
        Opponents[target.top].Place = getPos(target.top);
        Opponents[target.right].Place = getPos(target.right);
    }

    public void hideEnnemy(placeInRoom place)
    {
        target ntarget = getTarget(place);
        // Throws for the player's own seat, like setWin. It clears the static onAttack flag
        // whichever opponent was hidden.
        opponents[ntarget].Anim.Hide();
        onAttack = false;
    }

    public void StartBlink(placeInRoom place)
    {
        target ntarget = getTarget(place);
        if (ntarget == target.none)
        {
            return;
        }
        // No blink is started on the slot held in actualTarget.
        if (actualTarget != ntarget)
        {
            blinkList[ntarget] = true;
            // The enumerator is stored before it starts so vulnerablePlayerOff can stop this exact
            // run.
            blinks[ntarget] = blinkCoroutine(ntarget);
            StartCoroutine(blinks[ntarget]);
        }
    }

    public void StopBlink(placeInRoom place)
    {
        target ntarget = getTarget(place);
        if (ntarget == target.none)
        {
            return;
        }
        // Sets only the idle colour and the flag. A running blink may be mid-wait and ends on its
        // own within two blink intervals, painting idle on its way out.
        opponents[ntarget].Player.GetComponent<Image>().color = ColorIdle;
        blinkList[ntarget] = false;
    }

    public void StartCooldown(placeInRoom place)
    {
        target t = getTarget(place);
        // Stores the enumerator by slot before starting it so vulnerablePlayerOff can stop this
        // exact run. A seat that maps to none is stored under none, and its coroutine ends at
        // once.
        cooldowns[t] = Cooldown(place);
        StartCoroutine(cooldowns[t]);
    }

    public void ResetColor(placeInRoom place)
    {
        target t = getTarget(place);
        opponents[t].Player.GetComponent<Image>().color = ColorIdle;
    }


    /// <summary>
    /// Holds the attacked colour for about maxInvincibleTime seconds, counted in half-second
    /// cycles, then paints idle.
    /// </summary>
    public IEnumerator Cooldown(placeInRoom place)
    {
        bool cooling = true;
        target t = getTarget(place);
        if (t != target.none)
        {
            Image im = opponents[t].Player.GetComponent<Image>();
            int cycles = 0;
            while (cooling)
            {
                // Repainted on every cycle, so a colour set by other code during the cooldown is
                // overwritten within half a second.
                im.color = ColorAtacked;
                cycles++;
                yield return new WaitForSeconds(0.5f);
                // The limit is doubled because each cycle lasts 0.5 s: maxInvincibleTime 3 gives 6
                // cycles, ending after 3 s. A value of 0 or less still runs one cycle, since the
                // check comes after the first wait.
                if (cycles >= (gVars.infoLvls[SelfProfile.lvl].maxInvincibleTime * 2))
                {
                    cooling = false;
                }
            }
            // Skipped when the coroutine is stopped early; vulnerablePlayerOff and resetAllBars
            // paint idle themselves after stopping it.
            im.color = ColorIdle;
        }
    }

    IEnumerator blinkCoroutine(target place)
    {
        Image im = opponents[place].Player.GetComponent<Image>();
        // The flag is checked once per full on/off pair, so each loop lasts twice
        // gVars.blinkInterval. When the flag ends it, the last colour set is idle.
        while(blinkList[place])
        {
            im.color = ColorAtacked;
            yield return new WaitForSeconds(gVars.blinkInterval);
            im.color = ColorIdle;
            yield return new WaitForSeconds(gVars.blinkInterval);
        }
    }

    /// <summary>
    /// Turns an absolute room seat into a slot on this player's screen by rotating around the table
    /// from SelfPlace. The own seat, none, or a SelfPlace outside the four seats give none. With
    /// SelfPlace Left, seat Bot shows on the right, Right on top and Top on the left. getPos is the
    /// exact inverse, so both tables must change together.
    /// </summary>
    public target getTarget(placeInRoom place)
    {
        target w_target = target.none;

        switch (SelfProfile.SelfPlace)
        {
            case placeInRoom.Bot:
                switch (place)
                {
                    case placeInRoom.none:
                        break;
                    case placeInRoom.Bot:
                        w_target = target.none;
                        break;
                    case placeInRoom.Left:
                        w_target = target.left;
                        break;
                    case placeInRoom.Right:
                        w_target = target.right;
                        break;
                    case placeInRoom.Top:
                        w_target = target.top;
                        break;
                    default:
                        break;
                }
                break;
            case placeInRoom.Left:
                switch (place)
                {
                    case placeInRoom.none:
                        break;
                    case placeInRoom.Bot:
                        w_target = target.right;
                        break;
                    case placeInRoom.Left:
                        w_target = target.none;
                        break;
                    case placeInRoom.Right:
                        w_target = target.top;
                        break;
                    case placeInRoom.Top:
                        w_target = target.left;
                        break;
                    default:
                        break;
                }
                break;
            case placeInRoom.Right:
                switch (place)
                {
                    case placeInRoom.none:
                        break;
                    case placeInRoom.Bot:
                        w_target = target.left;
                        break;
                    case placeInRoom.Left:
                        w_target = target.top;
                        break;
                    case placeInRoom.Right:
                        w_target = target.none;
                        break;
                    case placeInRoom.Top:
                        w_target = target.right;
                        break;
                    default:
                        break;
                }
                break;
            case placeInRoom.Top:
                switch (place)
                {
                    case placeInRoom.none:
                        break;
                    case placeInRoom.Bot:
                        w_target = target.top;
                        break;
                    case placeInRoom.Left:
                        w_target = target.right;
                        break;
                    case placeInRoom.Right:
                        w_target = target.left;
                        break;
                    case placeInRoom.Top:
                        w_target = target.none;
                        break;
                    default:
                        break;
                }
                break;
            default:
                break;
        }
        return w_target;
    }

    /// <summary>
    /// Inverse of getTarget: gives the seat shown in a screen slot. With SelfPlace Right, slot left
    /// is seat Bot, top is Left and right is Top. none, or a SelfPlace outside the four seats,
    /// gives none.
    /// </summary>
    public placeInRoom getPos(target place)
    {
        placeInRoom result = placeInRoom.none;

        switch (SelfProfile.SelfPlace)
        {
            case placeInRoom.Bot:
                switch (place)
                {
                    case target.left:
                        result = placeInRoom.Left;
                        break;
                    case target.right:
                        result = placeInRoom.Right;
                        break;
                    case target.top:
                        result = placeInRoom.Top;
                        break;
                    case target.none:
                        result = placeInRoom.none;
                        break;
                    default:
                        break;
                }
                break;
            case placeInRoom.Left:
                switch (place)
                {
                    case target.left:
                        result = placeInRoom.Top;
                        break;
                    case target.right:
                        result = placeInRoom.Bot;
                        break;
                    case target.top:
                        result = placeInRoom.Right;
                        break;
                    case target.none:
                        result = placeInRoom.none;
                        break;
                    default:
                        break;
                }
                break;
            case placeInRoom.Right:
                switch (place)
                {
                    case target.left:
                        result = placeInRoom.Bot;
                        break;
                    case target.right:
                        result = placeInRoom.Top;
                        break;
                    case target.top:
                        result = placeInRoom.Left;
                        break;
                    case target.none:
                        result = placeInRoom.none;
                        break;
                    default:
                        break;
                }
                break;
            case placeInRoom.Top:
                switch (place)
                {
                    case target.left:
                        result = placeInRoom.Right;
                        break;
                    case target.right:
                        result = placeInRoom.Left;
                        break;
                    case target.top:
                        result = placeInRoom.Bot;
                        break;
                    case target.none:
                        result = placeInRoom.none;
                        break;
                    default:
                        break;
                }
                break;
            default:
                break;
        }
        return result;
    }
}
