/*
 * Plays Unity's part in sequence: builds a GameScene, keeps its OpponentInfos in o, runs
 * Host.Start, then calls the menu, card, level and opponent methods as clicks and server messages
 * would, printing after each. The steps share static state (SelfProfile,
 * OpponentInfos.actualTarget, GameServer.requests, Host's clock), so their order decides what is
 * printed.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using GlobalsTF;

/// <summary>
/// Does Unity's part for the scripts: builds the scene, starts it, then drives each job as a
/// player's click or a server message would, and prints what the screen shows after each step.
/// </summary>
public static class Program
{
    static GameScene scene;
    static OpponentInfos o;

    public static void Main()
    {
        scene = new GameScene();
        o = scene.opponentInfos;
        Host.Start();
        Console.WriteLine($"nationality: {scene.dropdown.options.Count} options, first {string.Join(", ", scene.dropdown.options.Take(3))}; selected {scene.dropdown.value}");
        scene.pageSwitcher.nextPage();
        Console.WriteLine($"next page: {ShownPage()}");
        scene.pageSwitcher.previousPage();
        scene.pageSwitcher.previousPage();
        // From page 1, two steps back go to page 0 and then wrap round to page 2.
        Console.WriteLine($"previous page twice: {ShownPage()}");

        // Art exists for ids 0 to 51, so this prints 0 -> 0, 51 -> 51, -1 -> none; the ?. keeps
        // the null for -1 from throwing.
        Console.WriteLine($"card sprites: 0 -> {SpriteManager.getSpriteCard(0)?.name}, {gVars.maxCards} -> {SpriteManager.getSpriteCard(gVars.maxCards)?.name}, -1 -> {SpriteManager.getSpriteCard(-1)?.name ?? "none"}");
        SelfProfile.SelfPlace = placeInRoom.Bot;
        // The five slots take 3 255 12 40 7; the 255 card is hidden and each card sits on its
        // slot, printing 3@0,1 255(hidden)@1,1 and so on.
        o.setEnnemyHand(new byte[] { 3, 255, 12, 40, 7, 9 }, target.left);
        Console.WriteLine("left hand after setEnnemyHand: " + string.Join(" ", scene.hands.leftHand.handCards.Select(slot => Describe(slot.GetComponent<Cardp>().associedCard))));

        SelfProfile.lvl = 3;
        scene.lvl.lvlAvailable(3);
        Console.WriteLine($"level 3: wheel at {scene.lvl.wheel.transform.rotation.eulerAngles.z}°");
        scene.lvl.SetGameLvl();
        // 9 is stored but does not turn the wheel, which stays at 135°; lvlAvailable(5) replaces
        // it before SetGameLvl, so nothing throws.
        scene.lvl.lvlAvailable(9);
        Console.WriteLine($"level 9: wheel at {scene.lvl.wheel.transform.rotation.eulerAngles.z}°");
        scene.lvl.lvlAvailable(5);
        scene.lvl.SetGameLvl();
        Console.WriteLine($"game screen at level 5: {scene.lvl.wheelIG.sprite.name}, {scene.lvl.backgroundIG.sprite.name}, {scene.lvl.lvlAnimsParent.transform.childCount} animation");
        scene.lvl.OnLvlClick();
        Console.WriteLine($"first level click: video playing {scene.videoPlayer.isPlaying}, server requests [{string.Join("; ", GameServer.requests)}]");
        // The second click sends "startMatchMaking 3", the level set above.
        scene.lvl.OnLvlClick();
        Console.WriteLine($"second level click: server requests [{string.Join("; ", GameServer.requests)}]");

        SelfProfile.SelfPlace = placeInRoom.Left;
        // With the own seat Left, the left panel shows Tom, the top Ravi and the right Ana; Me is
        // shown nowhere.
        o.setNames(new infoRoomMessage { bot = "Ana", left = "Me", right = "Ravi", top = "Tom" });
        o.initAllWin();
        Panels("names at Left, wins reset");
        // Level 3 needs 4 wins, so Bot, shown on the right, reads 2/4.
        o.setWin(placeInRoom.Bot, 2);
        o.setWin(1, target.top);
        Panels("Bot wins 2, top wins 1");
        o.vulnerablePlayerOn(placeInRoom.Top);
        o.StartCooldown(placeInRoom.Right);
        OpponentInfos.actualTarget = target.right;
        o.StartBlink(placeInRoom.Bot);
        Panels("Top attacked, Right cooling, Bot (right, targeted) told to blink");
        OpponentInfos.actualTarget = target.none;
        o.StartBlink(placeInRoom.Bot);
        Panels("Bot (untargeted) told to blink");
        // Bot's blink turns idle after one interval, at 0.25 s, while Right's cooldown keeps the
        // top panel orange for level 3's 2.5 s.
        Host.Advance(gVars.blinkInterval);
        Panels($"{Host.time}s later");
        o.StopBlink(placeInRoom.Bot);
        o.vulnerablePlayerOff(placeInRoom.Top);
        // Turning Right off ends its cooldown, so nothing recolours during the next two intervals.
        o.vulnerablePlayerOff(placeInRoom.Right);
        Host.Advance(gVars.blinkInterval * 2);
        Panels($"blink stopped, Top and Right (cooling) off, {Host.time}s later");
        o.sendWinningCards(placeInRoom.Top);
        o.spawnThrower(placeInRoom.Left);
        Host.Advance(1);
        Console.WriteLine($"Top sent its winning cards: {o.cardThrowContainer.transform.childCount} thrown");
        o.StartBlink(placeInRoom.Top);
        o.resetAllBars();
        Panels("resetAllBars during a blink");
        o.hideEnnemy(placeInRoom.Top);
        Console.WriteLine($"hideEnnemy(Top): left panel shown {o.leftPlayer.activeSelf}, onAttack {OpponentInfos.onAttack}");
    }

    static string ShownPage()
    {
        // Array.Find gives the first active page, or null, which would make .name throw.
        return Array.Find(scene.pages, page => page.activeSelf).name;
    }

    static string Describe(Card card)
    {
        Vector3 at = card.transform.position;
        return $"{card.idCard}{(card.GetComponent<Image>().enabled ? "" : "(hidden)")}@{at.x},{at.y}";
    }

    static void Panels(string step)
    {
        Console.WriteLine(step + ":");
        foreach (target t in new[] { target.left, target.top, target.right })
        {
            infoOpponent p = OpponentInfos.opponents[t];
            Console.WriteLine($"  {t}: {p.Name.text} (seat {p.Place}) wins {p.Wins.text} colour {p.Player.GetComponent<Image>().color}");
        }
    }
}
