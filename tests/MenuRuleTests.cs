/*
 * Tests for the game's menu, ads and sound that drive it as a player would. Each test starts from
 * fresh PlayerPrefs with World.Title, Game or Playing. It then sends messages to named scene
 * objects with Play.Send, drags between cells, and advances simulated time with Play.Wait. Finally
 * it asserts on flags, panel x positions, speech text and the console lines gathered in
 * World.Lines. Every test ends with World.NoExceptions, which fails on any logged line starting
 * with "Exception:".
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The menu buttons, the settings, the ads and the sound (Button, SoundConfig, BannerControl, AdMobReward, SoundManager).
public class MenuRuleTests
{
    /// <summary>
    /// Each send to these two button paths carries the same argument string, "2" for Place and "3"
    /// for Tools.
    /// </summary>
    const string Place = "Canvas/Button/Place_Button";
    const string Tools = "Canvas/Button/Item_Button";

    [Fact]
    public void EveryThirdReturnToTheIsland_ShowsAnInterstitial()
    {
        World.Playing();
        // One trip is two Place pushes, out and back. Integer division trip / 3 expects 0 ads
        // after trips 1 and 2, 1 after trips 3 to 5, and 2 after trip 6.
        for (int trip = 1; trip <= 6; trip++)
        {
            Play.Send(Place, "ButtonPush", "2");
            Play.Send(Place, "ButtonPush", "2");
            Assert.Equal(trip / 3, World.Lines.Count(l => l == "AdMob: interstitial shown"));
        }
        World.NoExceptions();
    }

    [Fact]
    public void TheToolBox_StaysOpenUntilTheBenchTheToolCellAndTheTrashAreRight()
    {
        // The seeded pref puts Item01 in inventory cell 4 so that it can be dragged onto the mix
        // bench.
        GameManager gm = World.Playing(("Item_Cell_4", "Item01"));
        Play.Send(Tools, "ButtonPush", "3");
        Play.Drag(World.Cell(4), "Canvas/Inventory/ITEM_MIX/Sheet/Cell_1_Mix");
        // Each of the three blocking cases below shows its own speech line and leaves _inv true;
        // the item is moved back before the next case.
        Play.Send(Tools, "ButtonPush", "3");
        Assert.Equal("作業台に道具が置きっぱなしです", World.Speech);
        Assert.True(gm._inv);
        Play.Drag("Canvas/Inventory/ITEM_MIX/Sheet/Cell_1_Mix", World.Cell(4));

        Play.Drag(World.Cell(1), "Canvas/TrashBox/Sheet/box_cell");
        Play.Send(Tools, "ButtonPush", "3");
        Assert.Equal("ゴミ箱から道具を戻しましょう", World.Speech);
        Assert.True(gm._inv);
        Play.Drag("Canvas/TrashBox/Sheet/box_cell", World.Cell(1));

        // Emptying the tool cell into inventory cell 5 triggers the third blocking case.
        Play.Drag("Canvas/ItemTool/ITEM_USED/Sheet/Cell", World.Cell(5));
        Play.Send(Tools, "ButtonPush", "3");
        Assert.Equal("道具をセットしましょう", World.Speech);
        Assert.True(gm._inv);
        Play.Drag(World.Cell(5), "Canvas/ItemTool/ITEM_USED/Sheet/Cell");
        // Once nothing blocks closing, _inv turns false and the tool cell is left as DragOnly.
        Play.Send(Tools, "ButtonPush", "3");
        Assert.False(gm._inv);
        Assert.Equal(DragAndDropCell.CellType.DragOnly, World.Get<DragAndDropCell>("Canvas/ItemTool/ITEM_USED/Sheet/Cell").cellType);
        // The speech bubble is expected to be hidden once 4.1 seconds have passed after closing.
        Play.Wait(4.1f);
        Assert.False(World.Find("Canvas/SystemSpeech").activeSelf);
        World.NoExceptions();
    }

    [Fact]
    public void DuringTheTutorial_TheSeaToolsAndEncyclopediaWait()
    {
        // Game leaves out TUTO_SWITCH, unlike Playing, so the game is in its tutorial state.
        GameManager gm = World.Game();
        Play.Send("Canvas", "_tutostart", null);
        Play.Send(Place, "ButtonPush", "2");
        Play.Send(Tools, "ButtonPush", "3");
        Play.Send("Canvas/Button/Zukan_Button", "ButtonPush", "4");
        Play.Wait(0.5f);
        // None of the three pushes took effect: the game is still on the coast, the toolbox is
        // closed and the encyclopedia panel has not moved from x 740.
        Assert.True(gm._coast);
        Assert.False(gm._inv);
        Assert.Equal(740f, World.Find("Canvas/Zukan").transform.localPosition.x);
        // The bait list is the menu that still opens during the tutorial; its panel slides to x
        // -540.
        Play.Send("Canvas/Button/List_Button", "ButtonPush", "1");
        Play.Wait(0.5f);
        Assert.Equal(-540f, World.Find("Canvas/Food").transform.localPosition.x);
        World.NoExceptions();
    }

    [Fact]
    public void TheSettingsPanels_SlideInAndOut()
    {
        World.Playing();
        float X(string path) => World.Find(path).transform.localPosition.x;
        // The argument names Canvas/Config, which is expected to be active again once the panel
        // closes.
        Play.Send("Canvas/ConfigPanel2", "_windowON", "Canvas/Config");
        Play.Wait(0.3f);
        Assert.Equal(0f, X("Canvas/ConfigPanel2"));
        Assert.True(World.Find("Canvas/FadeBlack2").activeSelf);
        // The beach is expected to be hidden while the settings panel is open.
        Assert.False(World.Find("Place/Beach").activeSelf);
        Play.Send("Canvas/ConfigPanel2", "SoundWindow_On", null);
        Play.Wait(0.3f);
        Assert.Equal(0f, X("Canvas/ConfigPanel"));
        // Opening the sound window slides it to x 0 and pushes ConfigPanel2 out to x 1300, the
        // position every closed panel is checked against.
        Assert.Equal(1300f, X("Canvas/ConfigPanel2"));
        Play.Send("Canvas/ConfigPanel2", "SoundWindow_Off", null);
        Play.Send("Canvas/ConfigPanel2", "HelpWindow_On", null);
        Play.Wait(0.3f);
        Assert.Equal(1300f, X("Canvas/ConfigPanel"));
        Assert.Equal(0f, X("Canvas/HelpWindow"));
        Play.Send("Canvas/ConfigPanel2", "HelpWindow_Off", null);
        Play.Send("Canvas/ConfigPanel2", "ConfigPanel2_Off", null);
        // There is no wait before these asserts, so closing puts the panels back at x 1300 at once
        // rather than sliding them.
        Assert.Equal(1300f, X("Canvas/HelpWindow"));
        Assert.Equal(1300f, X("Canvas/ConfigPanel2"));
        Assert.False(World.Find("Canvas/FadeBlack2").activeSelf);
        Assert.True(World.Find("Canvas/Config").activeSelf);
        Assert.True(World.Find("Place/Beach").activeSelf);
        // With no bait on the coast the prompt comes back.
        Assert.True(World.Find("Canvas/StartGame").activeSelf);
        World.NoExceptions();
    }

    [Fact]
    public void AVideoThatFailsToLoad_ShowsLoadError_WhileTheRewardWindowIsOpen_ThenLoadsAgain()
    {
        GameManager gm = World.Playing();
        RewardBasedVideoAd video = RewardBasedVideoAd.Instance;
        // Makes the next video load fail with this error; World.Title clears it before each test.
        video.failNextLoad = "No fill";
        Play.Send("AdMobReward", "pushAds", null);
        Assert.False(video.IsLoaded());
        Play.Send("AdMobReward", "pushAds", null);
        // With the reward window closed, a failed load neither grants the reward nor shows
        // LoadError.
        Assert.False(gm._reward);
        Assert.False(World.Find("Canvas/LoadError").activeSelf);
        // LoadError is only shown when pushAds comes while the reward window is open.
        gm._rewardwindow = true;
        Play.Send("AdMobReward", "pushAds", null);
        Assert.True(World.Find("Canvas/LoadError").activeSelf);
        // Retried ten seconds after the failure; the reward comes back after 300 ticks.
        Play.Wait(10.1f, 0.5f);
        Assert.True(video.IsLoaded());
        Play.Wait(320f, 1.05f);
        Assert.True(gm._reward);
        World.NoExceptions();
    }

    [Fact]
    public void SoundManager_DropsTheSeventeenthEffect_AndKeepsARunningTrack()
    {
        World.Title();
        SoundManager sound = SoundManager.Instance;
        AudioSource[] sources = sound.gameObject.GetComponents<AudioSource>();
        // Seventeen effects are started in one frame, but only sixteen sources play them and
        // SE[16] is given no source.
        for (int i = 0; i < 17; i++) sound.PlaySE(i);
        Assert.Equal(16, sources.Count(s => s.isPlaying && sound.SE.Contains(s.clip)));
        Assert.DoesNotContain(sources, s => s.clip == sound.SE[16]);
        // After 0.6 s a source is free again, so the same effect now plays.
        Play.Wait(0.6f);
        sound.PlaySE(16);
        Assert.Contains(sources, s => s.clip == sound.SE[16] && s.isPlaying);

        sound.PlayBGM_FadeIn(0, 1f);
        AudioSource bgm = sources.First(s => s.clip == sound.BGM[0]);
        Play.Wait(0.5f);
        // At 0.5 s of a 1 s fade the volume is checked to be near half, between 0.4 and 0.6.
        Assert.InRange(bgm.volume, 0.4f, 0.6f);
        Play.Wait(0.6f);
        sound.PlayBGM_PitchChange(0, 0.2f, 0.5f);
        Play.Wait(0.6f);
        // The pitch is raised by 0.2 over 0.5 s, from 1.0 to 1.2.
        Assert.Equal(1.2, bgm.pitch, 3);
        sound.PauseBGM();
        Assert.False(bgm.isPlaying);
        sound.UnPauseBGM();
        sound.StopBGM_FadeOut(0, 0.5f);
        Play.Wait(0.6f);
        Assert.Equal(0f, bgm.volume);
        // Calling PlayBGM on the faded-out track keeps it playing without restoring its volume.
        sound.PlayBGM(0);
        Assert.Equal(0f, bgm.volume);
        Assert.True(bgm.isPlaying);

        // One frame after the Mute setting is set, every source on the manager is muted.
        sound.volume.Mute = true;
        Play.Wait(Play.Frame);
        Assert.All(sources, s => Assert.True(s.mute));
        World.NoExceptions();
    }

    [Fact]
    public void TheBackKey_OpensTheEndWindowOnAndroidOnly()
    {
        World.Playing();
        Application.platform = RuntimePlatform.LinuxPlayer;
        Play.Key(KeyCode.Escape);
        Play.Wait(0.6f);
        Assert.True(World.Find("Canvas/Config").activeSelf);
        // On non-Android platforms Escape leaves the menu up and the fade transparent.
        Assert.Equal(0.0, World.Get<Image>("Canvas/FadeBlack").color.a, 3);
        Application.platform = RuntimePlatform.Android;
        Play.Key(KeyCode.Escape);
        Play.Wait(0.6f);
        Assert.False(World.Find("Canvas/Config").activeSelf);
        Assert.False(World.Find("Canvas/Button").activeSelf);
        Assert.Equal(0.8, World.Get<Image>("Canvas/FadeBlack").color.a, 3);
        // Abs is used because q and -q give the same rotation, so |w| equal to 1 means the end
        // window ends up unrotated.
        Assert.Equal(1.0, System.Math.Abs(World.Find("Canvas/GameEndWindow").transform.localRotation.w), 3);
        World.NoExceptions();
    }
}
