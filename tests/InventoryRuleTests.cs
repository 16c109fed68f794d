/*
 * Each test seeds inventory cells through World.Playing, drags items between cells with Play.Drag,
 * and then reads which item each cell holds. Together they cover refusals (a default item sent to
 * the trash, a bad pair, a full result cell, the food cell dragged out) and the side effects of an
 * accepted drop: InvCount, returned helper items, saved PlayerPrefs and stamina.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules of the inventory's cells, crafting and the tool cell (DragAndDropCell, ItemMix, DummyControlUnit).
public class InventoryRuleTests
{
    /// <summary>
    /// Mix paths are built by appending: 1_Mix and 2_Mix are the inputs, 3_Mix the result.
    /// </summary>
    const string Mix = "Canvas/Inventory/ITEM_MIX/Sheet/Cell_";
    const string ToolCell = "Canvas/ItemTool/ITEM_USED/Sheet/Cell";
    const string Trash = "Canvas/TrashBox/Sheet/box_cell";

    [Fact]
    public void TheTrash_RefusesTheThreeDefaultItems()
    {
        World.Playing();
        // Cells 1 to 3 hold Item_def1 to Item_def3.
        foreach (int cell in new[] { 1, 2, 3 })
        {
            Play.Drag(World.Cell(cell), Trash);
            Assert.Equal("この道具は捨てられない", World.Speech);
            // After the refusal message the default item still sits in the trash cell, so the test
            // drags it back and checks it is home.
            Assert.StartsWith("Item_def", World.Item(Trash));
            Play.Drag(Trash, World.Cell(cell));
            Assert.StartsWith("Item_def", World.Item(World.Cell(cell)));
        }
        World.NoExceptions();
    }

    [Fact]
    public void TheFoodCell_KeepsItsBait()
    {
        World.Playing();
        World.Feed(1);
        // Dragging out of the food cell moves nothing: the bait stays and cell 6 keeps its
        // placeholder.
        Play.Drag("Canvas/FoodTool/FOOD_USED/Sheet/Cell", World.Cell(6));
        Assert.Equal("ItemFood01", World.Item("Canvas/FoodTool/FOOD_USED/Sheet/Cell"));
        Assert.Equal("Item_non(Clone)", World.Item(World.Cell(6)));
        World.NoExceptions();
    }

    [Fact]
    public void Crafting_WaitsForAFullResultCell_AndRefusesABadPair()
    {
        GameManager gm = World.Playing(("Item_Cell_4", "Item07"), ("Item_Cell_5", "Item07"), ("Item_Cell_6", "Item01"), ("Item_Cell_7", "Item02"));
        int count = gm.InvCount;
        // Two Item07 make Item06.
        Play.Drag(World.Cell(4), Mix + "1_Mix");
        Play.Drag(World.Cell(5), Mix + "2_Mix");
        Assert.Equal("Item06", World.Item(Mix + "3_Mix"));
        // Two notices of one swap count once.
        Assert.Equal(count + 1, gm.InvCount);

        // The result cell still holds Item06, so this pair is refused with a move-it message and
        // both inputs stay in the mix cells.
        Play.Drag(World.Cell(6), Mix + "1_Mix");
        Play.Drag(World.Cell(7), Mix + "2_Mix");
        Assert.Equal("アイテムを移動させてください", World.Speech);
        Assert.Equal("Item01", World.Item(Mix + "1_Mix"));
        Assert.Equal("Item02", World.Item(Mix + "2_Mix"));

        // Emptying the result cell, then retrying the same Item01 with Item02, reaches the recipe
        // check, which finds no such pair. The result stays a placeholder and Item01 stays in its
        // mix cell.
        Play.Drag(Mix + "3_Mix", World.Cell(4));
        Play.Drag(Mix + "2_Mix", World.Cell(7));
        Play.Drag(World.Cell(7), Mix + "2_Mix");
        Assert.Equal("組み合わせが悪いようです", World.Speech);
        Assert.Equal("Item_non(Clone)", World.Item(Mix + "3_Mix"));
        Assert.Equal("Item01", World.Item(Mix + "1_Mix"));
        World.NoExceptions();
    }

    [Fact]
    public void Crafting_ReturnsTheHelperToTheFirstFreeCell()
    {
        World.Playing(("Item_Cell_4", "Item04"));
        // Item04 with the default Item_def2 makes Item05.
        Play.Drag(World.Cell(4), Mix + "1_Mix");
        Play.Drag(World.Cell(2), Mix + "2_Mix");
        Assert.Equal("Item05", World.Item(Mix + "3_Mix"));
        Assert.Equal("Item_def2", World.Item(World.Cell(2)));
        Assert.Equal("Item_non(Clone)", World.Item(World.Cell(4)));
        // The default goes back to cell 2, the first free cell, not to cell 4, and only one child
        // ends up there.
        Assert.Single(World.Find(World.Cell(2)).transform.Cast<Transform>());
        World.NoExceptions();
    }

    [Fact]
    public void ThePowerItem_RefillsStaminaOnce_InTheToolCell()
    {
        // Stamina starts at 0.2 with no offline refill.
        GameManager gm = World.Playing(("FISHER_HP", 0.2f), ("key", World.Ago(0)), ("Item_Cell_4", "Item_Power"));
        int count = gm.InvCount;
        Play.Send("Canvas/Button/Item_Button", "ButtonPush", "3");
        Play.Drag(World.Cell(4), ToolCell);
        Assert.Equal(1f, World.Stamina);
        Assert.Equal("体力が戻りました", World.Speech);
        // Item_Power refills stamina to 1, plays a UI_Bomb effect and leaves the tool cell with a
        // placeholder. Item_def3 ends up in cell 4, one more cell counts as free, and FISHER_TOOL
        // is saved as 14.
        Assert.Equal(new[] { "UI_Bomb(Clone)", "Item_non(Clone)" }, World.Find(ToolCell).transform.Cast<Transform>().Select(t => t.name));
        Assert.Equal("Item_def3", World.Item(World.Cell(4)));
        Assert.Equal(count + 1, gm.InvCount);
        Assert.Equal(14, PlayerPrefs.GetInt("FISHER_TOOL"));
        // The stamina message closes within about 3 s.
        Play.Wait(3.1f);
        Assert.False(World.Find("Canvas/SystemSpeech").activeSelf);
        World.NoExceptions();
    }
}
