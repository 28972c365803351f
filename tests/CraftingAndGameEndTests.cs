/*
 * Tests for crafting the key items with P, A and S, for the Tab, Space and C keys, and for the two
 * ways a stage ends: every goal gathered, or the clock running out. Each test starts from the
 * fresh farm that FarmTest loads. It puts items straight into InventoryManager and drives keys and
 * waits through Play. It then checks the printed lines, inventory counts, the style of the
 * crafting texts, the goals and clock texts, and the active scene's build index.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CraftingAndGameEndTests : FarmTest
{
    [Fact]
    public void KeyItemsAreCraftedOnceTheirRecipeIsMet()
    {
        // With an empty inventory, P only prints the warning and adds no key item.
        Assert.Contains("[Warning] You don't have the necessary items to craft a pickaxe", Play("key P"));
        Assert.Empty(InventoryManager.Instance.keyItems);

        // Five wood is enough for the pickaxe and not for the axe, so only the pickaxe text turns
        // black and bold.
        InventoryManager.Instance.AddItem(Item.Wood, 5);
        Assert.Equal(Color.black, Text("Pickaxe Text").color);
        Assert.Equal(FontStyles.Bold, Text("Pickaxe Text").fontStyle);
        Assert.Equal(FontStyles.Normal, Text("Axe Text").fontStyle);

        // Crafting uses up all 5 wood, so the pickaxe costs exactly 5. Once crafted, its text goes
        // back to normal.
        Assert.Contains("Successfully crafted a pickaxe! You can now break rocks!", Play("key P"));
        Assert.Equal(0, Count(Item.Wood));
        Assert.Equal(FontStyles.Normal, Text("Pickaxe Text").fontStyle);

        InventoryManager.Instance.AddItem(Item.Wood, 20);
        InventoryManager.Instance.AddItem(Item.Stone, 20);
        // With the pickaxe already owned, a second P prints nothing about a pickaxe.
        Assert.DoesNotContain("pickaxe", Play("key P"));
        Assert.Contains("Successfully crafted a axe! You can now chop some trees!", Play("key A"));
        Assert.Contains("Successfully crafted a sword! You can finally get rid of the cows!", Play("key S"));
        // keyItems keeps crafting order. 20 wood and 20 stone go in and 5 wood and 0 stone are
        // left, so the axe and sword together cost 15 wood and 20 stone.
        Assert.Equal(new[] { KeyItem.Pickaxe, KeyItem.Axe, KeyItem.Sword }, InventoryManager.Instance.keyItems);
        Assert.Equal(5, Count(Item.Wood));
        Assert.Equal(0, Count(Item.Stone));
    }

    [Fact]
    public void TabPrintsSpaceSellsAllButGoldAndCAddsEverything()
    {
        InventoryManager.Instance.AddItem(Item.Wood, 3);
        InventoryManager.Instance.AddItem(Item.Gold, 2);
        // Tab prints one "Name: count" line per held item, in the order the items were added.
        Assert.Contains("Wood: 3\nGold: 2", Play("key Tab"));

        // Space takes wood from 3 to 0 while gold rises from 2 to 5.
        Play("key Space");
        Assert.Equal(0, Count(Item.Wood));
        Assert.Equal(5, Count(Item.Gold));

        // Cheat mode sets meat to 9999 and makes all three recipes show as craftable.
        Assert.Contains("Enabled cheat mode", Play("key C"));
        Assert.Equal(9999, Count(Item.Meat));
        Assert.All(new[] { "Pickaxe Text", "Axe Text", "Sword Text" }, text => Assert.Equal(FontStyles.Bold, Text(text).fontStyle));
    }

    [Fact]
    public void GatheringEveryGoalLoadsTheNextStage()
    {
        InventoryManager.Instance.AddItem(Item.Wood, 10);
        // The goals text is checked after a short wait rather than straight after AddItem.
        Play("wait 0.1");
        Assert.DoesNotContain("Wood", Text("Goals Text").text);
        // Once 10 wood is reached, the wood goal drops out of the list while the stone goal of 5
        // stays.
        Assert.Contains("-Stone: 5", Text("Goals Text").text);

        InventoryManager.Instance.AddItem(Item.Stone, 5);
        InventoryManager.Instance.AddItem(Item.Wheat, 2);
        Play("wait 0.1");
        Assert.StartsWith("You have gathered all the items!", Text("Goals Text").text);

        // About 3.5 s after all goals are met, the Cross Fade trigger fires. Some 0.6 s later,
        // scene 1 is active and the inventory is empty.
        Assert.Contains("Cross Fade triggers Start", Play("wait 3.5"));
        Play("wait 0.6");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(0, Count(Item.Wood));
        // One more frame in the new scene must print no exception.
        Assert.DoesNotContain("[Exception]", Play("wait 0.1"));
    }

    [Fact]
    public void WhenTimeRunsOutTheSameStageLoadsAgain()
    {
        InventoryManager.Instance.AddItem(Item.Wood, 3);
        // The base constructor has already run 0.02 s, so 298.52 s have passed here and the clock
        // should read 00:01.
        Play("wait 298.5");
        Assert.Equal("00:01", Text("Time Text").text);

        // 1.6 s later the time is up while the goals are still unmet, so the failure message
        // shows.
        Play("wait 1.6");
        Assert.StartsWith("You have not gathered all the items!", Text("Goals Text").text);
        Play("wait 4");
        // The same build index 0 reloads with an emptied inventory. Its clock starts again and
        // reads 04:5x.
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(0, Count(Item.Wood));
        Assert.StartsWith("04:5", Text("Time Text").text);
    }
}
