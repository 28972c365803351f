/*
 * Tests for placing farmland with F, and for watering, planting, ripening and harvesting wheat.
 * They also cover how much a late harvest yields, a cow trampling a crop, and the water well
 * refilling. Clicks and mouse moves are given as ground x and z, as the sword helper in the
 * gathering tests shows. Grow runs one full planting cycle on Farmland 1 at (0, -8) and returns
 * the wheat gained. Wheat lists a farmland's wheat children.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FarmingTests : FarmTest
{
    public FarmingTests()
    {
        // Each test turns off GameInfo's action timer, which the interaction tests leave on.
        // Clicks on interactables then complete with no Space press.
        GameInfo.Instance.enableActionTimer = false;
    }

    [Fact]
    public void FPlacesAFarmlandAtTheMouseThatWorksLikeTheOthers()
    {
        // F shows a preview, "Farmland Model(Clone)", that follows the mouse to (4, -4) even
        // though F was pressed at (3, -3).
        Play("mouse 3 -3", "key F", "mouse 4 -4");
        Assert.Equal(new Vector3(4, 0, -4), Find("Farmland Model(Clone)").transform.position);

        // A second F swaps the preview for a real "Farmland(Clone)" at the preview's spot.
        Play("key F", "wait 0.1");
        Assert.Null(Find("Farmland Model(Clone)"));
        GameObject placed = Find("Farmland(Clone)");
        Assert.Equal(new Vector3(4, 0, -4), placed.transform.position);

        InventoryManager.Instance.AddItem(Item.Water, 1);
        Play("wait 0.1", "click 4 -4", "wait 2");
        // One water on the placed farmland makes all of its cylinders "Wet Dirt", just as on the
        // farmlands already in the scene.
        Assert.All(placed.GetComponentsInChildren<Farmland_cylinder>(), dirt => Assert.Equal("Wet Dirt", dirt.GetComponent<Renderer>().material.name));
    }

    [Fact]
    public void EscapeCancelsThePlacement()
    {
        // After Escape, the final F must neither show a preview nor place any farmland.
        Play("mouse 3 -3", "key F", "key Escape", "wait 0.1", "key F");

        Assert.Null(Find("Farmland Model(Clone)"));
        Assert.Null(Find("Farmland(Clone)"));
    }

    [Fact]
    public void AWateredAndPlantedFarmlandGrowsWheatAndIsHarvested()
    {
        Farmland farmland = Find("Farmland 1").GetComponent<Farmland>();
        InventoryManager.Instance.AddItem(Item.Water, 1);
        InventoryManager.Instance.AddItem(Item.WheatSeed, 1);
        // The two clicks on Farmland 1 use up the water and the seed and plant two wheat.
        Play("wait 0.1", "click 0 -8", "wait 2", "click 0 -8");
        Assert.Equal(0, Count(Item.Water));
        Assert.Equal(0, Count(Item.WheatSeed));
        Assert.Equal(2, Wheat(farmland).Length);

        // 3.6 s after planting, the crop is ripe: the farmland can be clicked, its decay timer
        // runs, and the dirt is dry again.
        Play("wait 3.6");
        Assert.True(farmland.canBeInteracted);
        Assert.True(farmland.decayTimer.IsDecaying);
        Assert.Equal("Dry Dirt", farmland.GetComponentInChildren<Farmland_cylinder>().GetComponent<Renderer>().material.name);

        // A harvest 3 s into decay, 6.6 s after planting, gives 2 wheat and removes both stalks.
        Play("wait 3", "click 0 -8", "wait 0.1");
        Assert.Equal(2, Count(Item.Wheat));
        Assert.Empty(Wheat(farmland));
    }

    [Fact]
    public void TheHarvestGivesOneWheatInTheDecayBlocksAndNoneInTheLoseBlocks()
    {
        // A first click beside Farmland 1 and a 2 s wait come before the cycles. Grow can then
        // click twice in a row without the 2 s pause the previous test leaves.
        Play("click 0 -6.8", "wait 2");
        // The cycles run on the same farmland, one after the other. A harvest 3.6 + 6.5 = 10.1 s
        // after planting yields 1 wheat. At 3.6 + 9.5 = 13.1 s it yields none.
        Assert.Equal(1, Grow("wait 6.5"));
        Assert.Equal(0, Grow("wait 9.5"));
    }

    [Fact]
    public void ATrampledGrowAtStartCropIsReplantedAndNeverClickable()
    {
        Farmland farmland = Find("Farmland 2").GetComponent<Farmland>();
        InventoryManager.Instance.AddItem(Item.Water, 1);
        InventoryManager.Instance.AddItem(Item.WheatSeed, 1);
        Play("wait 3.6");
        // The cow is teleported onto Farmland 2's crop once it has grown. The gathering tests use
        // this same spot to trigger the trample message.
        Find("Cow 1").transform.position = new Vector3(14, 0.75f, -6);
        Play("wait 0.1");

        // A trampled crop is replanted: still two stalks, each small again, and not clickable.
        Assert.All(Wheat(farmland), wheat => Assert.True(wheat.localScale.x < 0.5f));
        Assert.Equal(2, Wheat(farmland).Length);
        Assert.False(farmland.canBeInteracted);
    }

    [Fact]
    public void TheWellFillsUpAndDrawingGivesItsLevelInWater()
    {
        WaterWell well = Find("Water Well").GetComponent<WaterWell>();
        WaterWell_WaterLevel level = well.GetComponentInChildren<WaterWell_WaterLevel>();
        Play("wait 0.1");
        // Right after start the well is empty and cannot be clicked.
        Assert.False(well.canBeInteracted);

        Play("wait 5");
        // After 5 s the level reaches 4. Drawing then gives exactly that many water and lowers the
        // level.
        Assert.Equal(4, level.currentLevel);
        Play("click 4 4", "wait 1.5");
        Assert.Equal(4, Count(Item.Water));
        Assert.True(level.currentLevel < 4);

        Play("wait 4");
        Assert.Equal(4, level.currentLevel);
        // 4 s later the level is back at 4, and the level object's y scale shows it.
        Assert.Equal(4, level.transform.localScale.y);
    }

    /// <summary>
    /// Returns the wheat gained by one water, plant, ripen, wait and harvest cycle on Farmland 1.
    /// It counts the difference, so earlier wheat does not matter.
    /// </summary>
    private static int Grow(string wait)
    {
        int wheat = Count(Item.Wheat);
        InventoryManager.Instance.AddItem(Item.Water, 1);
        InventoryManager.Instance.AddItem(Item.WheatSeed, 1);
        Play("wait 0.1", "click 0 -8", "click 0 -8", "wait 3.6", wait, "click 0 -8");
        return Count(Item.Wheat) - wheat;
    }

    private static Transform[] Wheat(Farmland farmland)
    {
        // GetComponentsInChildren also returns nested children and the farmland itself. The name
        // filter keeps only the spawned wheat.
        return farmland.GetComponentsInChildren<Transform>().Where(child => child.name == "Wheat(Clone)").ToArray();
    }
}
