/*
 * Each test launches with chosen saved values and checks a rule decided by GameManager's clock and
 * saved state or by the bait in the food cell: stamina refill, level thresholds, the encyclopedia,
 * endings and the bait's lifetime. Several tests call World.Playing or World.Relaunch a second
 * time in the same test, to show that a value saved during play is read back the same way as one
 * seeded at launch. Bait 1 runs out after about 900 s: Foodkey set 899 s ago still leaves a
 * second, while 901 s ago has used it up.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game clock, a launch from saved values, and what bait decides (GameManager, FoodMix).
public class GameRuleTests
{
    /// <summary>
    /// The one cell that holds the bait in use; drops here are checked by FoodMix's rules.
    /// </summary>
    const string FoodCell = "Canvas/FoodTool/FOOD_USED/Sheet/Cell";

    [Fact]
    public void Stamina_RefillsAQuarterAfter150Ticks()
    {
        World.Playing(("FISHER_HP", 0.25f), ("key", World.Ago(0)));
        // After 150 waits stamina is still 0.25; after ten more it is 0.5. The quarter arrives in
        // one step at the end of a period, not spread over the ticks.
        Play.Wait(150f, 1.05f);
        Assert.Equal(0.25, World.Stamina, 3);
        Play.Wait(10f, 1.05f);
        Assert.Equal(0.5, World.Stamina, 3);
        // The new stamina is saved to FISHER_HP at once.
        Assert.Equal(0.5, PlayerPrefs.GetFloat("FISHER_HP"), 3);
        // The HP label shows stamina times 10000: 0.5 gives 5000.
        Assert.Equal("5000", World.Get<Text>("Canvas/FisherHP/Hp").text);
        World.NoExceptions();
    }

    [Fact]
    public void LevelUp_PassesTheThreshold_AndLevel3BringsTheFoodGlassAndGuidePages()
    {
        GameManager gm = World.Playing(("LEVEL", 2), ("NEXTSCORE", 10), ("TOTAL_SCORE", 11));
        Play.Wait(0.2f);
        // (11 * 2 + 2 * 20) / 2
        Assert.Equal(3, gm.level);
        Assert.Equal(31, gm.nextscore);
        Assert.Equal(31, PlayerPrefs.GetInt("NEXTSCORE"));
        Assert.Equal("3", gm.levelText.text);
        Assert.NotNull(World.Find("Place/Beach/BG/FoodGlass"));
        Assert.True(World.Find("Canvas/NewAlart4").activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("MAXPAGE"));
        Assert.True(World.Find("Canvas/Book/btn_next").activeSelf);
        // The new threshold of 31 is above the total of 11, so two more seconds bring no second
        // level-up.
        Play.Wait(2f);
        Assert.Equal(3, gm.level);
        World.NoExceptions();
    }

    [Fact]
    public void TheEncyclopedia_ShowsWhatWasCaught_AndTheToolChangesTheFisher()
    {
        World.Playing(("KILL_FISHC", 4), ("Item_Cell_4", "Item09"));
        // Four FishC caught shows the count and swaps in the FishC icon.
        Assert.Equal("捕獲数:4", World.Get<Text>("Canvas/Zukan/Content/NodeC/GetScore").text);
        Assert.Equal("FishC", World.Get<Image>("Canvas/Zukan/Content/NodeC/Icon").sprite.name);
        // FishD has never been caught, so its node stays dark grey (0.2, 0.2, 0.2).
        Assert.Equal(new Color(0.2f, 0.2f, 0.2f), World.Get<Image>("Canvas/Zukan/Content/NodeD").color);
        // Item09 hides the line and hook and draws the other fisher.
        Play.Send("Canvas/Button/Item_Button", "ButtonPush", "3");
        Play.Drag(World.Cell(4), "Canvas/ItemTool/ITEM_USED/Sheet/Cell");
        Assert.False(World.Find("Place/Coast/Boat_Fisher/Blow_Anim/Fishing line_0000").activeSelf);
        Assert.False(World.Find("Place/Coast/Boat_Fisher/Blow_Anim/Fishing hook_0000").activeSelf);
        Assert.Equal("Fisher_0001", World.Get<SpriteRenderer>("Place/Coast/Boat_Fisher/Blow_Anim/Fisher_0000").sprite.name);
        World.NoExceptions();
    }

    [Fact]
    public void TheOpenInventory_IsDarkWhileTheResultCellHoldsATool()
    {
        World.Playing(("Item_Cell_4", "Item01"), ("Item_Cell_5", "Item01"));
        Play.Send("Canvas/Button/Item_Button", "ButtonPush", "3");
        // While the result cell is empty, cell 1 shows the normal blue (17, 127, 234)/255.
        Assert.Equal(new Color(17f / 255f, 127f / 255f, 234f / 255f), World.Get<Image>(World.Cell(1)).color);
        Play.Drag(World.Cell(4), "Canvas/Inventory/ITEM_MIX/Sheet/Cell_1_Mix");
        Play.Drag(World.Cell(5), "Canvas/Inventory/ITEM_MIX/Sheet/Cell_2_Mix");
        // Two Item01 craft Item13 (see the recipes in JobTests), which fills the result cell and
        // darkens cell 1 to (11, 34, 56)/255.
        Assert.Equal(new Color(11f / 255f, 34f / 255f, 56f / 255f), World.Get<Image>(World.Cell(1)).color);
        World.NoExceptions();
    }

    [Fact]
    public void Endings_FishLShowsTheLastStepOnce_AndTheCatchesEndTheSea()
    {
        // One FishL caught: within 0.6 s tuto5 slides to x 0, ENDINGSWITCH is saved as 1 and
        // _ending stays false.
        GameManager gm = World.Playing(("KILL_FISHL", 1));
        Play.Wait(0.6f);
        Assert.Equal(0f, World.Find("Canvas/tuto5").transform.localPosition.x);
        Assert.Equal(1, PlayerPrefs.GetInt("ENDINGSWITCH"));
        Assert.False(gm._ending);

        // A fresh launch with 15 FishK and 50 yellow blows ends the sea: the slot machine and menu
        // buttons are hidden, the FishL spawner is active and the sea stops animating.
        gm = World.Playing(("KILL_FISHK", 15), ("KILL_BLOWYELLOW", 50));
        Assert.False(World.Find("Place/Coast/slotmachine").activeSelf);
        Assert.False(World.Find("Canvas/Button").activeSelf);
        Assert.True(World.Find("Place/Coast/FishsAppear/Fish_FishL").activeSelf);
        Assert.False(World.Get<Animator>("Place/Coast/BG/BG_Sea").enabled);
        World.NoExceptions();
    }

    [Fact]
    public void ASavedGame_ResumesItsBaitFromFoodkey_AndItsStaminaFromKey()
    {
        // The first launch feeds bait 1 and lets it run for 2 s. The relaunch must then restore
        // FOOD_1, its cell and stamina from Foodkey and key.
        GameManager gm = World.Playing(("FISHER_HP", 0.5f), ("key", World.Ago(0)));
        World.Feed(1);
        Play.Wait(2f);
        gm = World.Relaunch();
        Assert.Equal(GameState.FOOD_1, gm.currentGameState);
        Assert.Equal("ItemFood01", World.Item(FoodCell));
        // Two seconds of bait 1's 900 leave 898/900, about 0.998, inside 0.99..1.
        Assert.InRange(World.Get<Image>("Canvas/FoodTool/Fill/Gage").fillAmount, 0.99f, 1f);
        Assert.InRange(World.Stamina, 0.5f, 0.51f);

        // Gone long enough: the bait is used up and the stamina full.
        World.Playing(("STATE_NO", 1), ("Foodkey", World.Ago(901)), ("FISHER_HP", 0.1f), ("key", World.Ago(601)));
        // 901 s is past bait 1's 900 s, and 601 s is past the 600 s of a full refill, so the gauge
        // is 0 and stamina 1 right at launch.
        Assert.Equal(0f, World.Get<Image>("Canvas/FoodTool/Fill/Gage").fillAmount);
        Assert.Equal(1f, World.Stamina);
        // The cell empties only on the next clock tick, hence the 1.1 s wait.
        Play.Wait(1.1f);
        Assert.Equal("Item_non(Clone)", World.Item(FoodCell));
        World.NoExceptions();
    }

    [Fact]
    public void AnythingButFood_GoesBackToTheInventoryWithAMessage()
    {
        GameManager gm = World.Playing();
        // Cell 2's default item is not food, so it returns to cell 2, the food cell keeps its
        // placeholder and the state stays FOOD_NONE.
        Play.Drag(World.Cell(2), FoodCell);
        Assert.Equal("Item_def2", World.Item(World.Cell(2)));
        Assert.Equal(new[] { "Item_non(Clone)" }, World.Find(FoodCell).transform.Cast<Transform>().Select(t => t.name));
        Assert.Equal("'えさ'じゃない", World.Speech);
        Assert.Equal(GameState.FOOD_NONE, gm.currentGameState);
        // The SystemSpeech message closes within 1.6 s.
        Play.Wait(1.6f);
        Assert.False(World.Find("Canvas/SystemSpeech").activeSelf);
        World.NoExceptions();
    }

    [Fact]
    public void AWrongDrop_PutsTheBaitInUseBack_AlsoAfterARelaunch()
    {
        GameManager gm = World.Playing();
        // The same refusal runs before and after a relaunch, so bait 4 restored from saved values
        // is put back just like bait set in this session.
        World.Feed(4);
        foreach (bool relaunch in new[] { false, true })
        {
            if (relaunch) gm = World.Relaunch();
            Play.Drag(World.Cell(1), FoodCell);
            Assert.Equal("Item_def1", World.Item(World.Cell(1)));
            Assert.Equal(new[] { "ItemFood04" }, World.Find(FoodCell).transform.Cast<Transform>().Select(t => t.name));
            Assert.Equal(GameState.FOOD_4, gm.currentGameState);
            Play.Wait(1.1f);
            World.NoExceptions();
        }
    }

    [Fact]
    public void EmptyBait_EndsTheFishOnTheNextCatch()
    {
        // Foodkey 899 s ago leaves one second of bait 1. After 2 s the bait is empty, but only the
        // next catch ends the fishing.
        GameManager gm = World.Playing(("STATE_NO", 1), ("Foodkey", World.Ago(899)));
        GameObject fish = World.Spawn("Fish_BlowNormal");
        Play.Wait(2f);
        World.Tap(fish);
        Assert.Equal(GameState.FOOD_NONE, gm.currentGameState);
        Assert.False(World.Find("Place/Coast/FishsAppear").activeSelf);
        Assert.Equal("エサをまきましょう", World.Get<Text>("Canvas/StartGame/Text").text);
        // Default 9 would show a missing key; 0 shows STATE_NO was saved as reset.
        Assert.Equal(0, PlayerPrefs.GetInt("STATE_NO", 9));
        World.NoExceptions();
    }

    [Fact]
    public void FishB_JoinsTheSecondBait_OnlyAfter100FishA()
    {
        // At 99 FishA, bait 2 brings FishC but not FishB; at exactly 100 FishB joins.
        World.Playing(("KILL_FISHA", 99));
        World.Feed(2);
        Assert.False(World.Find("Place/Coast/FishsAppear/Fish_FishB").activeSelf);
        Assert.True(World.Find("Place/Coast/FishsAppear/Fish_FishC").activeSelf);
        World.Playing(("KILL_FISHA", 100));
        World.Feed(2);
        Assert.True(World.Find("Place/Coast/FishsAppear/Fish_FishB").activeSelf);
        World.NoExceptions();
    }
}
