/*
 * Checks OpponentInfos on started scenes: how seats map to screen positions, how wins and names
 * are written, how attack, blink and cooldown colour the panels over Host's clock, and how winning
 * cards are thrown. Colours reads the three panels in screen order, so each colour array is [left,
 * top, right]. Tests that leave SelfPlace unset treat Bot as the own seat, as the blink test's
 * name says.
 */
using System.Linq;
using GlobalsTF;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OpponentInfosTests
{
    static Color[] Colours(GameScene scene)
    {
        OpponentInfos o = scene.opponentInfos;
        return new[] { o.leftPlayer, o.topPlayer, o.rightPlayer }.Select(panel => panel.GetComponent<Image>().color).ToArray();
    }

    static readonly Color idle = OpponentInfos.ColorIdle, orange = OpponentInfos.ColorAtacked;

    [Fact]
    public void StartBuildsTheTableOfTheThreeOpponentsFromTheSceneWithIdlePanels()
    {
        GameScene scene = new GameScene();
        OpponentInfos o = scene.opponentInfos;
        // Set orange before Host.Start to show that Start returns every panel to idle.
        o.topPlayer.GetComponent<Image>().color = orange;
        Host.Start();
        Assert.Same(o, OpponentInfos.instance);
        // The keys are compared in order: left, top, right.
        Assert.Equal(new[] { target.left, target.top, target.right }, OpponentInfos.opponents.Keys);
        infoOpponent top = OpponentInfos.opponents[target.top];
        Assert.Equal(target.top, top.PlaceRelatedToPlayer);
        Assert.Same(o.topPlayer, top.Player);
        Assert.Same(scene.hands.topHand, top.HandManager);
        Assert.Same(scene.hands.leftHand, OpponentInfos.opponents[target.left].HandManager);
        Assert.Same(scene.hands.rightHand, OpponentInfos.opponents[target.right].HandManager);
        Assert.Equal(new[] { idle, idle, idle }, Colours(scene));
    }

    [Fact]
    public void WinsShowAgainstTheWinsThePlayersLevelNeeds()
    {
        GameScene scene = TestScene.Started();
        OpponentInfos o = scene.opponentInfos;
        SelfProfile.lvl = 4;
        // Level 4 needs 5 wins, so the texts read 0/5, 2/5 and 3/5.
        string needed = "/" + gVars.infoLvls[4].nbOfWin;
        o.leftPlayer.GetComponent<Image>().color = orange;
        o.initAllWin();
        Assert.Equal(new[] { "0" + needed, "0" + needed, "0" + needed }, new[] { o.winLeft.text, o.winTop.text, o.winRight.text });
        Assert.Equal(new[] { idle, idle, idle }, Colours(scene));
        // By seat, Top lands on the top text when the own seat is Bot; by target, the left text is
        // written directly.
        o.setWin(placeInRoom.Top, 2);
        o.setWin(3, target.left);
        Assert.Equal("2" + needed, o.winTop.text);
        Assert.Equal("3" + needed, o.winLeft.text);
    }

    [Fact]
    public void setNamesPutsEachNameAtItsSeatsScreenPosition()
    {
        GameScene scene = TestScene.Started();
        OpponentInfos o = scene.opponentInfos;
        SelfProfile.SelfPlace = placeInRoom.Left;
        o.setNames(new infoRoomMessage { bot = "Ana", left = "Me", right = "Ravi", top = "Tom" });
        // Own seat Left: Top shows on the left, Right on the top, Bot on the right; Me, at the own
        // seat, is shown nowhere.
        Assert.Equal(new[] { "Tom", "Ravi", "Ana" }, new[] { o.nameLeft.text, o.nameTop.text, o.nameRight.text });
        Assert.Equal(placeInRoom.Top, OpponentInfos.opponents[target.left].Place);
        Assert.Equal(placeInRoom.Right, OpponentInfos.opponents[target.top].Place);
        Assert.Equal(placeInRoom.Bot, OpponentInfos.opponents[target.right].Place);
    }

    [Fact]
    public void AttackColoursGoOrangeAndBackToIdleAndresetAllBarsIdlesAllAtAnySeat()
    {
        GameScene scene = TestScene.Started();
        OpponentInfos o = scene.opponentInfos;
        SelfProfile.SelfPlace = placeInRoom.Top;
        o.vulnerablePlayerOn(placeInRoom.Bot);
        // Own seat Top: Bot is opposite, on the top panel, and Left is on the right.
        Assert.Equal(new[] { idle, orange, idle }, Colours(scene));
        o.vulnerablePlayerOff(placeInRoom.Bot);
        o.vulnerablePlayerOn(placeInRoom.Left);
        Assert.Equal(new[] { idle, idle, orange }, Colours(scene));
        o.ResetColor(placeInRoom.Left);
        Assert.Equal(new[] { idle, idle, idle }, Colours(scene));

        o.StartBlink(placeInRoom.Right);
        o.StartCooldown(placeInRoom.Left);
        o.vulnerablePlayerOn(placeInRoom.Bot);
        o.resetAllBars();
        // resetAllBars stops the blink and the cooldown too, so three more intervals bring back no
        // orange.
        Assert.Equal(new[] { idle, idle, idle }, Colours(scene));
        Host.Advance(gVars.blinkInterval * 3);
        Assert.Equal(new[] { idle, idle, idle }, Colours(scene));

        // vulnerablePlayerOff stops the cooldown and the blink that run, so neither colours the
        // panel again, and a blink started anew keeps to its own beat.
        o.StartCooldown(placeInRoom.Left);
        o.vulnerablePlayerOff(placeInRoom.Left);
        o.StartBlink(placeInRoom.Right);
        Host.Advance(gVars.blinkInterval / 2);
        o.vulnerablePlayerOff(placeInRoom.Right);
        o.StartBlink(placeInRoom.Right);
        Host.Advance(gVars.blinkInterval * 1.5);
        // The new blink starts orange at 0.125 s and turns idle at 0.375 s; the check at 0.5 s
        // comes before its next turn at 0.625 s.
        Assert.Equal(new[] { idle, idle, idle }, Colours(scene));
    }

    [Fact]
    public void StartBlinkAlternatesUntilStopBlinkButNotForTheTargetOrTheOwnSeat()
    {
        GameScene scene = TestScene.Started();
        OpponentInfos o = scene.opponentInfos;
        OpponentInfos.actualTarget = target.left;
        o.StartBlink(placeInRoom.Left);
        o.StartBlink(placeInRoom.Bot);
        o.StartBlink(placeInRoom.Right);
        // Left is the target and Bot the own seat, so only Right, on the right, blinks, starting
        // orange.
        Assert.Equal(new[] { idle, idle, orange }, Colours(scene));
        Host.Advance(gVars.blinkInterval);
        // It turns idle after one interval and orange again after two.
        Assert.Equal(new[] { idle, idle, idle }, Colours(scene));
        Host.Advance(gVars.blinkInterval);
        Assert.Equal(new[] { idle, idle, orange }, Colours(scene));
        o.StopBlink(placeInRoom.Right);
        Assert.Equal(new[] { idle, idle, idle }, Colours(scene));
        // Once stopped, it stays idle however long the clock runs.
        Host.Advance(gVars.blinkInterval * 4);
        Assert.Equal(new[] { idle, idle, idle }, Colours(scene));
    }

    [Fact]
    public void StartCooldownKeepsThePanelOrangeForMaxInvincibleTime()
    {
        GameScene scene = TestScene.Started();
        SelfProfile.lvl = 2;
        float seconds = gVars.infoLvls[2].maxInvincibleTime;
        scene.opponentInfos.StartCooldown(placeInRoom.Top);
        scene.opponentInfos.StartCooldown(placeInRoom.Bot);
        // Level 2 keeps the panel orange for 2.5 s: still orange at 2.25 s, idle at 2.5 s. Bot,
        // the own seat, has no panel.
        Host.Advance(seconds - 0.25);
        Assert.Equal(new[] { idle, orange, idle }, Colours(scene));
        Host.Advance(0.25);
        Assert.Equal(new[] { idle, idle, idle }, Colours(scene));
    }

    [Fact]
    public void sendWinningCardsThrowsOneCardAWinNeededFromThatSeatsSpawner()
    {
        GameScene scene = TestScene.Started();
        OpponentInfos o = scene.opponentInfos;
        SelfProfile.lvl = 4;
        Transform thrown = o.cardThrowContainer.transform;
        o.sendWinningCards(placeInRoom.Right);
        Assert.Equal(1, thrown.childCount);
        // The first card goes at once, from the right spawner at (5, 0, 0).
        Assert.Equal(o.rightThrowSpawner.transform.position, thrown.GetChild(0).position);
        Host.Advance(o.timeBtwnWinningCards * 2.5);
        // Cards follow one per timeBtwnWinningCards: two more by 2.5 intervals, three in all.
        Assert.Equal(3, thrown.childCount);
        Host.Advance(5);
        // Throwing stops at level 4's 5 wins however long the clock runs.
        Assert.Equal(gVars.infoLvls[4].nbOfWin, thrown.childCount);
        o.spawnThrower(placeInRoom.Bot);
        // Bot, the own seat, throws nothing.
        Assert.Equal(gVars.infoLvls[4].nbOfWin, thrown.childCount);
    }

    [Fact]
    public void hideEnnemyHidesThatPanelAndClearsTheAttack()
    {
        GameScene scene = TestScene.Started();
        OpponentInfos o = scene.opponentInfos;
        OpponentInfos.onAttack = true;
        o.hideEnnemy(placeInRoom.Top);
        // With Bot as the own seat, Top is the top panel, the only one hidden.
        Assert.Equal(new[] { true, false, true }, new[] { o.leftPlayer.activeSelf, o.topPlayer.activeSelf, o.rightPlayer.activeSelf });
        Assert.False(OpponentInfos.onAttack);
    }

    [Fact]
    public void getTargetAndgetPosUndoEachOtherAtEverySeatAndTheOwnSeatIsNone()
    {
        OpponentInfos o = TestScene.Started().opponentInfos;
        foreach (placeInRoom self in new[] { placeInRoom.Bot, placeInRoom.Left, placeInRoom.Right, placeInRoom.Top })
        {
            SelfProfile.SelfPlace = self;
            Assert.Equal(target.none, o.getTarget(self));
            Assert.Equal(placeInRoom.none, o.getPos(target.none));
            foreach (target t in new[] { target.left, target.top, target.right })
            {
                // getPos and getTarget undo each other at all three positions for every own seat.
                Assert.Equal(t, o.getTarget(o.getPos(t)));
            }
        }
        SelfProfile.SelfPlace = placeInRoom.Left;
        // From Left, Bot sits on the right.
        Assert.Equal(target.right, o.getTarget(placeInRoom.Bot));
    }
}
