/*
 * Each test builds a game with World.Playing from saved key/value pairs, acts on it by tapping a
 * fish, a coin, a glass piece or a pickup, and reads the outcome from GameManager fields, scene
 * objects found by path, and PlayerPrefs. Asserts placed just before and after a Play.Wait fix how
 * long an effect lasts: something still present before the wait and gone after it. Every test
 * finishes with World.NoExceptions.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules of a tap on the sea (Appear_Blow).
public class FishingRuleTests
{
    /// <summary>
    /// GameObject.Find gives null once the bubble has closed, so reading this then throws; that is
    /// why the later checks look for the clone itself being null.
    /// </summary>
    static string Bubble => GameObject.Find("SpeechBubble(Clone)/Speech").GetComponent<TextMesh>().text;

    [Fact]
    public void AFishIsReleased_WithTheWrongTool_OrBelowItsLevel()
    {
        // FISHER_TOOL 0 is the tool the blow fish refuses. KILL_FISHA 100 is the count at which
        // bait 2 starts bringing FishB (see GameRuleTests), so FishB can be spawned below.
        GameManager gm = World.Playing(("FISHER_TOOL", 0), ("KILL_FISHA", 100));
        World.Feed(2);
        GameObject blow = World.Spawn("Fish_BlowNormal");
        World.Tap(blow);
        Assert.Equal(0, gm.Kill_Blow);
        Assert.Equal("あ…\n使う道具が違う…", Bubble);
        // A released fish loses its collider while the bubble shows and gets it back within 0.6 s,
        // so it can be tapped again. By then the bubble is gone too.
        Assert.False(blow.GetComponent<Collider>().enabled);
        Play.Wait(0.6f);
        Assert.True(blow.GetComponent<Collider>().enabled);
        Assert.Null(GameObject.Find("SpeechBubble(Clone)"));

        // FishB needs level 10: the fish jumps and a bubble says so.
        GameObject fishB = World.Spawn("Fish_FishB");
        World.Tap(fishB);
        Assert.Equal(0, gm.Kill_FishB);
        Assert.Equal("重たくて\n釣れない…", Bubble);
        Play.Wait(0.6f);
        Assert.Null(GameObject.Find("SpeechBubble(Clone)"));
        World.NoExceptions();
    }

    [Fact]
    public void TheShark_HurtsTheFisherWithAWeakTool_AndNoStaminaStopsFishing()
    {
        // Saving key as now means no offline refill is added at launch, so stamina starts at
        // exactly 0.15.
        GameManager gm = World.Playing(("FISHER_HP", 0.15f), ("key", World.Ago(0)));
        World.Feed(1);
        GameObject shark = World.Spawn("Fish_Shark");
        World.Tap(shark);
        // Each shark tap costs 0.1 here. The first takes 0.15 down to 0.05; the second, below at
        // 219, would give -0.05 but ends at 0, so stamina stops at zero.
        Assert.Equal(0.05, World.Stamina, 3);
        Assert.True(shark.GetComponentInChildren<Animator>().GetBool("Is_Angry"));
        Assert.True(World.Get<Animator>("Place/Coast/BG/BG_Sea").GetBool("Is_Damage"));
        Assert.Equal(0, gm.Kill_Shark);
        // The sea's Is_Damage flag and the angry shark last about a second; after 1.1 s the flag
        // is off again.
        Play.Wait(1.1f);
        Assert.False(World.Get<Animator>("Place/Coast/BG/BG_Sea").GetBool("Is_Damage"));
        World.Tap(shark);
        Assert.Equal(0f, World.Stamina);

        // With stamina at 0 a tap catches nothing; it opens the StartGame panel with the
        // no-stamina message instead.
        GameObject fish = World.Spawn("Fish_BlowRed");
        World.Tap(fish);
        Assert.Equal(0, gm.Kill_BlowRed);
        Assert.True(World.Find("Canvas/StartGame").activeSelf);
        Assert.StartsWith("体力がありません", World.Get<Text>("Canvas/StartGame/Text").text);
        World.NoExceptions();
    }

    [Fact]
    public void Coins_FillTheSlotStockUpToFive()
    {
        GameManager gm = World.Playing();
        World.Feed(1);
        Vector3 at = World.Coins();
        // A roll takes one coin and keeps the machine busy for two seconds.
        gm.stockcount = 5;
        // A single frame is enough for a full stock of 5 to start a roll and drop to 4.
        Play.Wait(Play.Frame);
        Assert.Equal(4, gm.stockcount);
        // Tapping a coin brings the stock back to 5. The fifth lamp's red channel then reads 255.
        Play.Tap(at.x, at.y);
        Play.Wait(0.6f);
        Assert.Equal(5, gm.stockcount);
        Assert.Equal(255f, World.Get<SpriteRenderer>("Place/Coast/slotmachine/Stock/Lamp5").color.r);
        int coins = GameObject.FindGameObjectsWithTag("Coin").Length;
        // A coin tapped while the stock is already 5 leaves the stock at 5 but is still used up,
        // leaving one fewer Coin-tagged object.
        Play.Tap(at.x, at.y);
        Play.Wait(0.6f);
        Assert.Equal(5, gm.stockcount);
        Assert.Equal(coins - 1, GameObject.FindGameObjectsWithTag("Coin").Length);
        World.NoExceptions();
    }

    [Fact]
    public void SixPiecesOfTheFoodGlass_MakeAPowerItem()
    {
        // On launch these values raise the level from 2 to 3, and level 3 is what brings the food
        // glass. The 0.2 s wait lets that happen before _glass is read.
        GameManager gm = World.Playing(("LEVEL", 2), ("TOTAL_SCORE", 11));
        Play.Wait(0.2f);
        GameObject glass = GameObject.Find("FoodGlass");
        Assert.True(gm._glass);
        // Place button 2 switches the view from the coast to the other place, where the glass
        // stands.
        Play.Send("Canvas/Button/Place_Button", "ButtonPush", "2");
        Play.Wait(0.5f);
        // The children are copied to an array first, so the list stays fixed while taps change the
        // glass. Each tap is given 1.1 s before the next one.
        Transform[] pieces = glass.transform.Cast<Transform>().ToArray();
        foreach (Transform piece in pieces.Take(5))
        {
            World.Tap(piece.gameObject);
            Play.Wait(1.1f);
        }
        // Five pieces make nothing. The sixth destroys the glass (Unity's == null is true for a
        // destroyed object), spawns Item_Power2 and clears _glass.
        Assert.Null(GameObject.Find("Item_Power2(Clone)"));
        World.Tap(pieces[5].gameObject);
        Play.Wait(1.1f);
        Assert.True(glass == null);
        Assert.NotNull(GameObject.Find("Item_Power2(Clone)"));
        Assert.False(gm._glass);
        World.NoExceptions();
    }

    [Fact]
    public void APickup_FillsAFreeCell_AndAFullInventoryRefusesIt()
    {
        // Item01 is saved in all 20 cells, Item_Cell_1 to Item_Cell_20.
        var full = Enumerable.Range(1, 20).Select(i => ("Item_Cell_" + i, (object)"Item01")).ToArray();
        GameManager gm = World.Playing(full);
        Play.Send("Canvas/Button/Place_Button", "ButtonPush", "2");
        Play.Wait(0.5f);
        var pickup = (GameObject)Object.Instantiate(Resources.Load("Prefabs/Item/Items02"), new Vector3(14f, -1f, -6f), Quaternion.identity);
        // The count of free cells is spent; at zero the player is told.
        gm.InvCount = 0;
        World.Tap(pickup);
        // A refused pickup keeps its collider on so it can be tapped later, and no cell changes.
        Assert.True(pickup.GetComponent<Collider>().enabled);
        Assert.StartsWith("道具箱がいっぱい", World.Get<Text>("Canvas/StartGame/Text").text);
        Assert.DoesNotContain(Enumerable.Range(1, 20), i => World.Item(World.Cell(i)) != "Item01");

        // Throwing cell 7 away frees it and raises InvCount from 0 to 1. The next tap then puts
        // the pickup in that cell, saves it under Item_Cell_7, spends the count back to 0 and
        // destroys the pickup.
        Play.Drag(World.Cell(7), "Canvas/TrashBox/Sheet/box_cell");
        Assert.Equal(1, gm.InvCount);
        World.Tap(pickup);
        Play.Wait(0.4f);
        Assert.Equal("Item02", World.Item(World.Cell(7)));
        Assert.Equal("Item02", PlayerPrefs.GetString("Item_Cell_7"));
        Assert.Equal(0, gm.InvCount);
        Assert.True(pickup == null);
        Assert.True(gm._newalart2);
        World.NoExceptions();
    }
}
