/*
 * Each test follows one job from start to finish as a player would: the title screen, restoring a
 * saved game, the bait clock, spawning and catching fish, the slot machine, inventory moves and
 * crafting, menu panels, sound settings, the tutorial, ads and the title fish. Tests drive the
 * game only through World and Play (launch, send, drag, tap, key and wait) and read back scene
 * objects, GameManager fields, PlayerPrefs and the log in World.Lines. Asserts on both sides of a
 * Play.Wait fix timings, for example the 0.25 s and 0.6 s marks of the start fade. Each test ends
 * with World.NoExceptions.
 */
using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// One test for each job of the game, played as the host plays it.
public class JobTests
{
    const string FoodCell = "Canvas/FoodTool/FOOD_USED/Sheet/Cell";
    const string ToolCell = "Canvas/ItemTool/ITEM_USED/Sheet/Cell";
    const string Mix = "Canvas/Inventory/ITEM_MIX/Sheet/Cell_";

    [Fact]
    public void Title_PlaysTheSea_BackKeyShowsTheEndWindow_StartFadesIntoTheGame()
    {
        // At the title, SeaSound[1] is playing on one of the SoundManager's sources.
        World.Title();
        SoundManager sound = SoundManager.Instance;
        Assert.Contains(sound.gameObject.GetComponents<AudioSource>(), s => s.clip == sound.SeaSound[1] && s.isPlaying);
        // Escape fades FadeBlack2 in within 0.6 s. The end window's rotation has |w| = 1, meaning
        // no turn; the absolute value is taken because q and -q are the same rotation.
        Play.Key(KeyCode.Escape);
        Play.Wait(0.6f);
        Assert.True(World.Find("Canvas/FadeBlack2").activeSelf);
        Assert.Equal(1.0, Math.Abs(World.Find("Canvas/GameEndWindow").transform.localRotation.w), 3);

        // Start runs a fade on FadeBlack5. At 0.25 s its alpha is somewhere between 0.3 and 0.7,
        // and no GameManager exists yet.
        Play.Send("Canvas/StartButton", "_GameSTART", null);
        Play.Wait(0.25f);
        Assert.InRange(World.Get<Image>("Canvas/FadeBlack5").color.a, 0.3f, 0.7f);
        Assert.Null(GameObject.Find("GameManager"));
        // By 0.6 s in all, the game has loaded: the GameManager is there and the title's
        // StartButton is gone.
        Play.Wait(0.35f);
        Assert.NotNull(GameObject.Find("GameManager"));
        Assert.Null(GameObject.Find("Canvas/StartButton"));
        World.NoExceptions();
    }

    [Fact]
    public void Launch_RestoresTheSavedGame()
    {
        // TUTO_SWITCH 1 skips the tutorial. MAXPAGE 3 shows the book's next button, and
        // FISHER_TOOL 9 puts Item09 in the tool cell.
        GameManager gm = World.Game(("TUTO_SWITCH", 1), ("key", World.Ago(300)), ("FISHER_HP", 0.25f), ("MAXPAGE", 3),
            ("SCORE", 120), ("LEVEL", 4), ("NEXTSCORE", 50), ("TOTAL_SCORE", 20), ("KILL_FISHA", 3),
            ("STATE_NO", 2), ("Foodkey", World.Ago(900)), ("FISHER_TOOL", 9),
            ("Item_Cell_5", "Item07"), ("Item_Cell_6", "Item_non(Clone)"));
        // 0.25 saved plus 300 of the 600 s that refill it all.
        Assert.Equal(0.75, World.Stamina, 2);
        Assert.False(World.Find("Canvas/tuto0").activeSelf);
        Assert.True(World.Find("Canvas/Button/Item_Button").activeSelf);
        Assert.True(World.Find("Canvas/Food/Content/Node02B").activeSelf);
        Assert.True(World.Find("Canvas/Book/btn_next").activeSelf);
        Assert.Equal("     :120", gm.scoreText.text);
        Assert.Equal("4", gm.levelText.text);
        // This matches NEXTSCORE minus TOTAL_SCORE: 50 - 20 = 30. Since 20 is below 50, level 4
        // stays.
        Assert.Equal("30", World.Get<Text>("Canvas/NextLevel/level").text);
        Assert.Equal(3, gm.Kill_FishA);
        // 900 of the 1800 s that this bait lasts.
        Assert.Equal(GameState.FOOD_2, gm.currentGameState);
        Assert.Equal(0.5, World.Get<Image>("Canvas/FoodTool/Fill/Gage").fillAmount, 2);
        Assert.Equal("ItemFood02", World.Item(FoodCell));
        Assert.Equal("Item09", World.Item(ToolCell));
        // Cells 1 to 3 keep their defaults, cell 4 has a placeholder, and the seeded Item07 is
        // back in cell 5.
        Assert.Equal(new[] { "Item_def1", "Item_def2", "Item_def3", "Item_non(Clone)", "Item07" }, Enumerable.Range(1, 5).Select(i => World.Item(World.Cell(i))));
        Assert.Equal(19, gm.InvCount);
        Assert.Contains("AdMob: banner shown at Bottom", World.Lines);
        World.NoExceptions();

        // Bait saved with no time: it counts from now.
        World.Playing(("STATE_NO", 1));
        Assert.Equal(1f, World.Get<Image>("Canvas/FoodTool/Fill/Gage").fillAmount);
        World.NoExceptions();
    }

    [Fact]
    public void Clock_DrainsTheBaitEachSecondUntilItRunsOut()
    {
        // Foodkey 897 s ago leaves 3 s of bait 1's 900.
        World.Playing(("STATE_NO", 1), ("Foodkey", World.Ago(897)));
        Image gauge = World.Get<Image>("Canvas/FoodTool/Fill/Gage");
        float left = gauge.fillAmount;
        Play.Wait(1.1f);
        Assert.True(gauge.fillAmount < left);
        Play.Wait(5f);
        // Within 6 s the gauge reaches 0, FOOD_HP is saved as 0 and the food cell gets a
        // placeholder.
        Assert.Equal(0f, gauge.fillAmount);
        Assert.Equal(0f, PlayerPrefs.GetFloat("FOOD_HP", 1f));
        Assert.Equal("Item_non(Clone)", World.Item(FoodCell));
        World.NoExceptions();
    }

    [Fact]
    public void Bait_FillsTheGaugeAndDecidesTheFish()
    {
        GameManager gm = World.Playing();
        // No fish appear before bait is placed.
        Assert.False(World.Find("Place/Coast/FishsAppear").activeSelf);
        World.Feed(3);
        Assert.Equal(GameState.FOOD_3, gm.currentGameState);
        Assert.Equal(1.0, World.Get<Image>("Canvas/FoodTool/Fill/Gage").fillAmount, 3);
        Assert.Equal("ItemFood03", World.Item(FoodCell));
        Assert.True(World.Find("Place/Coast/FishsAppear").activeSelf);
        // Bait 3 brings FishF but not FishC, and the launch then saves STATE_NO 3 and a Foodkey
        // time.
        Assert.True(World.Find("Place/Coast/FishsAppear/Fish_FishF").activeSelf);
        Assert.False(World.Find("Place/Coast/FishsAppear/Fish_FishC").activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("STATE_NO"));
        Assert.NotEqual("", PlayerPrefs.GetString("Foodkey"));
        World.NoExceptions();
    }

    [Fact]
    public void Spawners_KeepTheirAliveAndLifetimeCaps()
    {
        World.Playing();
        World.Feed(1);
        Appear_FishA spawner = World.Get<Appear_FishA>("Place/Coast/FishsAppear/Fish_FishA");
        // A spawn every 0.5 s gives eight chances in 4 s. With total 4 the spawner makes four fish
        // at most over its life.
        spawner.appearTime = 0.5f;
        spawner.total = 4;
        Transform fishes = World.Find("Place/Coast/InstansFish").transform;
        Func<GameObject[]> fishA = () => fishes.Cast<Transform>().Where(t => t.name == "FishA").Select(t => t.gameObject).ToArray();
        Play.Wait(4f);
        // Three FishA are alive at once even with spawns to spare, so the alive cap is 3.
        Assert.Equal(3, fishA().Length);
        foreach (GameObject fish in fishA()) UnityEngine.Object.Destroy(fish);
        Play.Wait(4f);
        // After the three are destroyed only one more appears: 3 + 1 reaches the total of 4.
        Assert.Single(fishA());
        World.NoExceptions();
    }

    [Fact]
    public void Fishing_CatchesWithTheRightTool()
    {
        GameManager gm = World.Playing();
        World.Feed(1);
        GameObject fish = World.Spawn("Fish_BlowNormal");
        // Stamina is read just before the tap, so the difference below is the cost of this one
        // catch.
        float stamina = World.Stamina;
        World.Tap(fish);
        Assert.Equal(1, gm.Kill_Blow);
        Assert.Equal(1, gm.totalscore);
        Assert.Equal("10", World.Get<Text>("Canvas/NextLevel/level").text);
        // A catch pays either a score of 10 with a bone or a coin; the test checks whichever
        // branch happened.
        if (gm.score == 10)
        {
            // A bone, and 0.002 of stamina times 3.5 for the starting rod.
            Assert.Equal(0.007, stamina - World.Stamina, 4);
            Assert.Equal(1, World.Find("Place/Coast/Bone").transform.childCount);
        }
        else Assert.NotNull(GameObject.Find("Coin(Clone)"));
        // The caught fish is destroyed within 1.1 s and KILL_BLOW is saved.
        Play.Wait(1.1f);
        Assert.True(fish == null);
        Assert.Equal(1, PlayerPrefs.GetInt("KILL_BLOW"));
        World.NoExceptions();
    }

    [Fact]
    public void Slot_ACoinRollsIt_ThreeAlikePayAPickup()
    {
        GameManager gm = World.Playing();
        World.Feed(1);
        Vector3 at = World.Coins();
        Play.Tap(at.x, at.y);
        Play.Wait(0.6f);
        // The coin reached the stock and was spent on a roll at once.
        Assert.Equal(0, gm.stockcount);
        Assert.False(SlotMachine.Instance.canRoll());
        // With the stock empty, Lamp1's red channel dims to 0.3.
        Assert.Equal(0.3f, World.Get<SpriteRenderer>("Place/Coast/slotmachine/Stock/Lamp1").color.r);
        // Each pass waits out one 2 s roll, reads the three reel sprites, and stops at the first
        // three-alike, which must spawn a clone named after that sprite.
        for (int roll = 0; roll < 300; roll++)
        {
            Play.Wait(2.1f, 0.5f);
            string[] reels = Enumerable.Range(1, 3).Select(i => World.Get<SpriteRenderer>("Place/Coast/slotmachine/Reel" + i).sprite.name).ToArray();
            if (reels.Distinct().Count() == 1)
            {
                Assert.NotNull(GameObject.Find(reels[0] + "(Clone)"));
                World.NoExceptions();
                return;
            }
            // After a miss the stock is set to 1 so the next wait starts another roll. The loop
            // gives up after 300 rolls.
            gm.stockcount = 1;
        }
        Assert.Fail("no three alike in 300 rolls");
    }

    [Fact]
    public void Inventory_SwapsCopiesPlacesAndThrowsAway()
    {
        World.Playing(("Item_Cell_4", "Item07"));
        // A drop on a filled cell swaps: Item07 and Item_def1 trade places.
        Play.Drag(World.Cell(4), World.Cell(1));
        Assert.Equal("Item07", World.Item(World.Cell(1)));
        Assert.Equal("Item_def1", World.Item(World.Cell(4)));

        // Dragging from the food list copies: the list node keeps ItemFood05.
        Play.Drag("Canvas/Food/Content/Node05", World.Cell(6));
        Assert.Equal("ItemFood05", World.Item(World.Cell(6)));
        Assert.Equal("ItemFood05", World.Item("Canvas/Food/Content/Node05"));

        // Moving bait into the food cell leaves a placeholder behind in cell 6.
        Play.Drag(World.Cell(6), FoodCell);
        Assert.Equal("ItemFood05", World.Item(FoodCell));
        Assert.Equal("Item_non(Clone)", World.Item(World.Cell(6)));

        // A drop on the bare canvas sends the item back to cell 1.
        Play.Drag(World.Cell(1), "Canvas");
        Assert.Equal("Item07", World.Item(World.Cell(1)));

        // The trash empties the cell and saves its placeholder at once.
        Play.Drag(World.Cell(1), "Canvas/TrashBox/Sheet/box_cell");
        Assert.Equal("Item_non(Clone)", World.Item(World.Cell(1)));
        Assert.Equal("Item_non(Clone)", PlayerPrefs.GetString("Item_Cell_1"));
        // After 3 s the trash cell holds only its placeholder again.
        Play.Wait(3f);
        Assert.Equal(new[] { "Item_non(Clone)" }, World.Find("Canvas/TrashBox/Sheet/box_cell").transform.Cast<Transform>().Select(t => t.name));
        World.NoExceptions();
    }

    [Fact]
    public void Equipping_TheToolCellSetsTheRodAndSaves()
    {
        // Item10 in the tool cell becomes FisherTool, and FISHER_TOOL is saved as 10.
        GameManager gm = World.Playing(("Item_Cell_4", "Item10"));
        Play.Send("Canvas/Button/Item_Button", "ButtonPush", "3");
        Play.Drag(World.Cell(4), ToolCell);
        Assert.Equal("Item10", World.Item(ToolCell));
        Assert.Equal("Item10", gm.FisherTool);
        Assert.Equal(10, PlayerPrefs.GetInt("FISHER_TOOL"));
        // The previous tool, Item_def3, lands in cell 4 and is saved there.
        Assert.Equal("Item_def3", PlayerPrefs.GetString("Item_Cell_4"));
        World.NoExceptions();
    }

    [Fact]
    public void Crafting_EachRecipeMakesItsTool()
    {
        // Each triple is first input, second input, result. Default items such as Item_def1 and
        // Item_def2 count as inputs too.
        var recipes = new[]
        {
            ("Item02", "Item_def1", "Item07"), ("Item07", "Item07", "Item06"), ("Item01", "Item01", "Item13"),
            ("Item04", "Item_def2", "Item05"), ("Item05", "Item05", "Item03"), ("Item11", "Item_def2", "Item08"),
            ("Item08", "Item01", "Item09"), ("Item03", "Item06", "Item12"), ("Item12", "Item13", "Item10"),
            ("Item13", "Item13", "Item14"), ("Item14", "Item14", "Item15"), ("Item08", "Item08", "Item16"),
            ("Item16", "Item16", "Item17"), ("Item14", "Item16", "Item18"), ("Item15", "Item17", "Item19"),
            ("Item10", "Item10", "Item20"),
        };
        foreach (var (first, second, made) in recipes)
        {
            // Each recipe gets a fresh launch, so no leftover from the last one can fill the
            // result cell.
            World.Playing(("Item_Cell_4", first), ("Item_Cell_5", second));
            Play.Drag(World.Cell(4), Mix + "1_Mix");
            Play.Drag(World.Cell(5), Mix + "2_Mix");
            // The result cell must hold exactly one child, the made item, while both inputs turn
            // into placeholders.
            Assert.Equal(new[] { made }, World.Find(Mix + "3_Mix").transform.Cast<Transform>().Select(t => t.name));
            Assert.Equal("Item_non(Clone)", World.Item(Mix + "1_Mix"));
            Assert.Equal("Item_non(Clone)", World.Item(Mix + "2_Mix"));
            World.NoExceptions();
        }
    }

    [Fact]
    public void MenuButtons_OpenAndCloseTheirPanels()
    {
        GameManager gm = World.Playing();
        Func<string, float> x = path => World.Find(path).transform.localPosition.x;

        // The Food list slides in over 0.3 s to x -540 and hides the beach. Closing needs no wait:
        // x is 640 straight after the second push.
        Play.Send("Canvas/Button/List_Button", "ButtonPush", "1");
        Play.Wait(0.3f);
        Assert.Equal("戻る", World.Get<Text>("Canvas/Button/List_Button/Text").text);
        Assert.Equal(-540f, x("Canvas/Food"));
        Assert.False(World.Find("Place/Beach").activeSelf);
        Play.Send("Canvas/Button/List_Button", "ButtonPush", "1");
        Assert.Equal("エサ", World.Get<Text>("Canvas/Button/List_Button/Text").text);
        Assert.Equal(640f, x("Canvas/Food"));

        // Place moves the camera to x 13.75 and clears _coast; a second push brings it back to 0.
        // The button text swaps each time.
        Play.Send("Canvas/Button/Place_Button", "ButtonPush", "2");
        Play.Wait(0.4f);
        Assert.False(gm._coast);
        Assert.Equal(13.75f, x("Main Camera"));
        Assert.Equal("島へ", World.Get<Text>("Canvas/Button/Place_Button/Text").text);
        Play.Send("Canvas/Button/Place_Button", "ButtonPush", "2");
        Play.Wait(0.4f);
        Assert.Equal(0f, x("Main Camera"));
        Assert.Equal("沖へ", World.Get<Text>("Canvas/Button/Place_Button/Text").text);

        // The Inventory opens at -540 and closes at once to 740.
        Play.Send("Canvas/Button/Item_Button", "ButtonPush", "3");
        Play.Wait(0.3f);
        Assert.True(gm._inv);
        Assert.Equal(-540f, x("Canvas/Inventory"));
        Play.Send("Canvas/Button/Item_Button", "ButtonPush", "3");
        Assert.Equal(740f, x("Canvas/Inventory"));
        // Closing the inventory saves its cells, for example Item_Cell_3 as Item_def3.
        Assert.Equal("Item_def3", PlayerPrefs.GetString("Item_Cell_3"));

        // The Zukan panel opens at -540 and closes at once to 740.
        Play.Send("Canvas/Button/Zukan_Button", "ButtonPush", "4");
        Play.Wait(0.3f);
        Assert.Equal(-540f, x("Canvas/Zukan"));
        Play.Send("Canvas/Button/Zukan_Button", "ButtonPush", "4");
        Assert.Equal(740f, x("Canvas/Zukan"));

        Play.Send("Canvas/Button/Place_Button", "ButtonPush", "2");
        // The Book opens at x 1 and closes at once to 1325.
        Play.Send("Canvas/Button/Book_Button", "ButtonPush", "5");
        Play.Wait(0.3f);
        Assert.Equal(1f, x("Canvas/Book"));
        Play.Send("Canvas/Button/Book_Button", "ButtonPush", "5");
        Assert.Equal(1325f, x("Canvas/Book"));
        World.NoExceptions();
    }

    [Fact]
    public void Settings_RestoreAndSaveTheVolumesAndMute()
    {
        // Seeded SE and BGM volumes reach their slider and mixer, and MUTE 1 turns on the toggle,
        // the volume mute and the slot machine's source mute.
        World.Playing(("SE_VOL", -12f), ("BGM_VOL", -20f), ("MUTE", 1));
        Assert.Equal(-12f, World.Get<Slider>("Canvas/ConfigPanel/SE/Slider").value);
        Assert.True(SoundManager.Instance.mixer.GetFloat("BGMVolume", out float db) && db == -20f);
        // SLOTSOUND was not seeded, yet it reads -10 and its slider shows -10.
        Assert.Equal(-10f, PlayerPrefs.GetFloat("SLOTSOUND"));
        Assert.Equal(-10f, World.Get<Slider>("Canvas/ConfigPanel/SlotSound/Slider").value);
        Assert.True(World.Get<Toggle>("Canvas/ConfigPanel/Mute").isOn);
        Assert.True(SoundManager.Instance.volume.Mute);
        Assert.True(World.Get<AudioSource>("Place/Coast/slotmachine").mute);

        // Moving a slider saves BGM_VOL and sets the mixer in the same step.
        Play.Set("Canvas/ConfigPanel/BGM/Slider", "-30");
        Assert.Equal(-30f, PlayerPrefs.GetFloat("BGM_VOL"));
        Assert.True(SoundManager.Instance.mixer.GetFloat("BGMVolume", out db) && db == -30f);
        // Unmuting saves MUTE 0 and clears the mute flag on every source of the SoundManager.
        Play.Set("Canvas/ConfigPanel/Mute", "0");
        Assert.Equal(0, PlayerPrefs.GetInt("MUTE", 1));
        Assert.False(SoundManager.Instance.volume.Mute);
        Assert.All(SoundManager.Instance.gameObject.GetComponents<AudioSource>(), s => Assert.False(s.mute));
        World.NoExceptions();
    }

    [Fact]
    public void Sound_PlaysOnItsChannels_AndRReloadsTheTitle()
    {
        World.Title();
        SoundManager sound = SoundManager.Instance;
        AudioSource[] sources = sound.gameObject.GetComponents<AudioSource>();
        // BGM loops on the BGM mixer group, and SE plays on the SE group.
        sound.PlayBGM(0);
        sound.PlaySE(3);
        Assert.Contains(sources, s => s.clip == sound.BGM[0] && s.isPlaying && s.loop && s.outputAudioMixerGroup == sound.BGM_Mixer);
        Assert.Contains(sources, s => s.clip == sound.SE[3] && s.isPlaying && s.outputAudioMixerGroup == sound.SE_Mixer);
        // A third track has no source of its own.
        sound.BGM = sound.BGM.Append(sound.BGM[0]).ToArray();
        sound.SeaSound = sound.SeaSound.Append(sound.SeaSound[0]).ToArray();
        // Only the final NoExceptions checks these two calls with index 2.
        sound.PlayBGM(2);
        sound.PlaySeaSound(2);

        Manager manager = World.Get<Manager>("Manager");
        // PlaySound plays pop as a one-shot at a pitch inside 0.79..1.31.
        Play.Send("Manager", "PlaySound", null);
        AudioSource voice = manager.GetComponent<AudioSource>();
        Assert.Same(manager.pop, voice.lastOneShot);
        Assert.InRange(voice.pitch, 0.79f, 1.31f);

        GameObject start = World.Find("Canvas/StartButton");
        // R reloads the title within 0.1 s: the old start button is destroyed and a new one
        // exists.
        Play.Key(KeyCode.R);
        Play.Wait(0.1f);
        Assert.True(start == null);
        Assert.NotNull(GameObject.Find("Canvas/StartButton"));
        // The SoundManager survives the reload as the same single instance, and AdMob logs its
        // initialisation only once.
        Assert.Single(GameObject.FindGameObjectsWithTag("SoundManager"));
        Assert.Same(sound, SoundManager.Instance);
        Assert.Single(World.Lines, "AdMob: initialized");
        World.NoExceptions();
    }

    [Fact]
    public void Tutorial_BaitThenTheRodThenStep4EndsFiveSecondsLater_AndTheEndingStep()
    {
        // World.Game launches without marking the tutorial as done, so _tutostart can begin it at
        // step 1.
        GameManager gm = World.Game();
        Play.Send("Canvas", "_tutostart", null);
        Assert.True(World.Find("Canvas/tuto1").activeSelf);
        Assert.True(World.Find("Canvas/Button/List_Button").activeSelf);

        // Feeding bait moves the tutorial from step 1 to step 2.
        World.Feed(1);
        Assert.True(World.Find("Canvas/tuto2").activeSelf);
        Play.Send("Canvas/Button/Item_Button", "ButtonPush", "3");
        Play.Wait(0.5f);
        Assert.Equal(-540f, World.Find("Canvas/Inventory").transform.localPosition.x);
        // Equipping Item_def3 and closing the inventory moves the tutorial on: step 4 shows at x
        // 0, step 2 hides, and TUTO_SWITCH is saved as 1.
        Play.Drag(World.Cell(3), ToolCell);
        Assert.Equal("Item_def3", gm.FisherTool);
        Play.Send("Canvas/Button/Item_Button", "ButtonPush", "3");
        Assert.Equal(0f, World.Find("Canvas/tuto4").transform.localPosition.x);
        Assert.False(World.Find("Canvas/tuto2").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("TUTO_SWITCH"));

        Play.Send("Canvas", "Tuto4_out", null);
        Assert.False(gm._tuto4);
        Assert.True(World.Find("Canvas/StartGame").activeSelf);
        // The StartGame panel is still up at 4.8 s and gone by 5.1 s. The Config button and the
        // Coast's seventh child then show.
        Play.Wait(4.8f);
        Assert.True(World.Find("Canvas/StartGame").activeSelf);
        Play.Wait(0.3f);
        Assert.False(World.Find("Canvas/StartGame").activeSelf);
        Assert.True(World.Find("Canvas/Config").activeSelf);
        Assert.True(World.Find("Place/Coast").transform.GetChild(6).gameObject.activeSelf);

        // Five seconds after Tuto5_out the normal sea returns: the slot machine shows, FishL
        // hides, the sea animates and the sky's green is 165/255.
        Play.Send("Canvas", "Tuto5_out", null);
        Play.Wait(5.1f);
        Assert.True(World.Find("Place/Coast/slotmachine").activeSelf);
        Assert.False(World.Find("Place/Coast/FishsAppear/Fish_FishL").activeSelf);
        Assert.True(World.Get<Animator>("Place/Coast/BG/BG_Sea").enabled);
        Assert.Equal(165.0 / 255, World.Get<SpriteRenderer>("Place/Coast/BG/BG_Sky").color.g, 3);
        World.NoExceptions();
        // TUTO_SWITCH was saved, so a relaunch skips the tutorial.
        Assert.False(World.Relaunch()._tutoswitch);
        Assert.False(World.Find("Canvas/tuto0").activeSelf);
    }

    [Fact]
    public void Ads_BannerAtStart_ARewardVideoLeavesAPowerItemBySea()
    {
        World.Playing();
        Assert.Contains("AdMob: banner shown at Bottom", World.Lines);
        // The banner is logged at launch and Unity Ads is initialised.
        Assert.True(Advertisement.isInitialized);
        Play.Send("Canvas/Button/Place_Button", "ButtonPush", "2");
        Play.Wait(1f);
        // The reward lands as Item_Power2 at x 14.02, next to the other place, which is why Place
        // was pushed first.
        Play.Send("AdMobReward", "pushAds", null);
        GameObject power = GameObject.Find("Item_Power2(Clone)");
        Assert.Equal(14.02f, power.transform.position.x);
        World.Tap(power);
        Play.Wait(0.4f);
        // The pickup fills cell 4, the first free cell, while Item_Cell_1 still holds its default.
        Assert.Equal("Item_Power", World.Item(World.Cell(4)));
        Assert.Equal("Item_def1", PlayerPrefs.GetString("Item_Cell_1"));
        // The reward video is loaded again after being shown.
        Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
        World.NoExceptions();
    }

    [Fact]
    public void TitleFish_BurstIntoPartsThatFlyFadeAndGo()
    {
        // Tapping a title fish destroys it at once.
        World.Title();
        GameObject fish = World.Find("TitleFish1");
        World.Tap(fish);
        Assert.True(fish == null);
        Rigidbody2D[] parts = Engine.Components<Rigidbody2D>().ToArray();
        // The burst leaves eight Rigidbody2D parts, all moving upward.
        Assert.Equal(8, parts.Length);
        Assert.All(parts, p => Assert.True(p.velocity.y > 0));
        // The burst plays Manager's Chunks clip as a one-shot.
        Assert.Same(World.Get<Manager>("Manager").Chunks, World.Get<AudioSource>("Manager").lastOneShot);
        // Within 4 s every part has faded and been removed.
        Play.Wait(4f);
        Assert.Empty(Engine.Components<Rigidbody2D>());
        World.NoExceptions();
    }
}
