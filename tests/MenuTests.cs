/*
 * Drives the menu scripts: the nationality dropdown after start, PageSwitcher's wrap-round, the
 * level wheel and game screen, and the first and later level clicks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void NationalityAppendsTheCountriesAfterExistingOptionsAndSelectsTheFirst()
    {
        GameScene scene = new GameScene();
        // Set before Host.Start so that Nationality's start meets an existing option and a
        // non-zero selection.
        scene.dropdown.AddOptions(new List<string> { "Choose" });
        scene.dropdown.value = 5;
        Host.Start();
        Assert.Equal(new[] { "Choose", "Afghanistan", "Albania" }, scene.dropdown.options.Take(3));
        Assert.Equal("Zimbabwe", scene.dropdown.options.Last());
        Assert.Equal(0, scene.dropdown.value);
    }

    [Fact]
    public void PageSwitcherShowsOnePageAndWrapsRoundBothEnds()
    {
        GameScene scene = new GameScene();
        // No Host.Start is needed here. From page 0, previous wraps to 2, next wraps back to 0,
        // then goes on to 1.
        scene.pageSwitcher.previousPage();
        Assert.Equal(new[] { false, false, true }, scene.pages.Select(page => page.activeSelf));
        scene.pageSwitcher.nextPage();
        Assert.Equal(new[] { true, false, false }, scene.pages.Select(page => page.activeSelf));
        scene.pageSwitcher.nextPage();
        Assert.Equal(new[] { false, true, false }, scene.pages.Select(page => page.activeSelf));
    }

    [Fact]
    public void lvlAvailableTurnsTheWheel45DegreesALevelAndStoresOtherIdsWithoutTurning()
    {
        GameScene scene = TestScene.Started();
        for (int i = 0; i < 8; i++)
        {
            scene.lvl.lvlAvailable(i);
            Assert.Equal(45 * i, scene.lvl.wheel.transform.rotation.eulerAngles.z);
        }
        scene.lvl.lvlAvailable(8);
        // Level 8 is stored without turning, so the wheel stays at level 7's 315°.
        Assert.Equal(315, scene.lvl.wheel.transform.rotation.eulerAngles.z);
        Assert.Throws<IndexOutOfRangeException>(() => scene.lvl.SetGameLvl());
    }

    [Fact]
    public void SetGameLvlShowsTheLevelsArtAndKeepsOnlyItsAnimation()
    {
        GameScene scene = TestScene.Started();
        scene.lvl.lvlAvailable(2);
        scene.lvl.SetGameLvl();
        scene.lvl.lvlAvailable(6);
        scene.lvl.SetGameLvl();
        Assert.Same(scene.lvl.wheelsIGs[6], scene.lvl.wheelIG.sprite);
        Assert.Same(scene.lvl.backgroundIgs[6], scene.lvl.backgroundIG.sprite);
        Assert.Equal(1, scene.lvl.lvlAnimsParent.transform.childCount);
        // Only level 6's clone remains; Instantiate names each copy with "(Clone)" after the
        // original's name.
        Assert.Equal("lvl anim 6(Clone)", scene.lvl.lvlAnimsParent.transform.GetChild(0).gameObject.name);
    }

    [Fact]
    public void OnLvlClickPlaysTheVideoFirstThenAsksTheServerForAMatchAtThePlayersLevel()
    {
        GameScene scene = TestScene.Started();
        SelfProfile.lvl = 4;
        scene.lvl.OnLvlClick();
        Assert.True(scene.videoPlayer.isPlaying);
        // GameServer.requests and the "videoViewed" pref are static and outlive earlier scenes, so
        // this test needs both empty when it begins.
        Assert.Empty(GameServer.requests);
        scene.lvl.OnLvlClick();
        Assert.Equal(new[] { "startMatchMaking 4" }, GameServer.requests);
    }
}
