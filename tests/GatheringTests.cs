/*
 * Tests for gathering from grass, trees, rocks and cows with the action timer off. Clicks are at
 * ground x and z, and HitWithTheSword puts the player within reach of a cow. Where the yield is
 * random, the tests sum the printed gains or check a range.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GatheringTests : FarmTest
{
    public GatheringTests()
    {
        GameInfo.Instance.enableActionTimer = false;
    }

    [Fact]
    public void GrassGivesNoneOneOrTwoWheatSeedsAndDisappears()
    {
        // Clicks the two grass clumps at (-4, -4) and (-6, -4), leaving 3 s for each to be reached
        // and gathered.
        string printed = Play("click -4 -4", "wait 3", "click -6 -4", "wait 3");

        Assert.Null(Find("Grass 1"));
        Assert.Null(Find("Grass 2"));
        // Adds up the single digit from each "Gained N WheatSeed" line. The sum must match the
        // inventory and lie between 1 and 4.
        int gained = Regex.Matches(printed, @"Gained (\d) WheatSeed").Sum(match => int.Parse(match.Groups[1].Value));
        Assert.Equal(gained, Count(Item.WheatSeed));
        Assert.InRange(gained, 1, 4);
    }

    [Fact]
    public void AFullTreeGivesWoodThenAWateredSproutGrowsAndDecays()
    {
        Transform tree = Find("Tree 1").transform;
        // Cutting the full Tree 1 at (-6, 6) gives 3 wood and shrinks it to scale 0.5.
        Play("click -6 6", "wait 3");
        Assert.Equal(3, Count(Item.Wood));
        Assert.Equal(0.5f, tree.localScale.x);

        // A dry sprout does nothing when clicked.
        Play("click -6 6", "wait 1");
        Assert.Equal(0.5f, tree.localScale.x);

        InventoryManager.Instance.AddItem(Item.Water, 1);
        // One water makes it grow to scale 2 or more within 3.5 s and start decaying.
        Play("click -6 6", "wait 3.5");
        Assert.Equal(0, Count(Item.Water));
        Assert.True(tree.localScale.x >= 2);
        Assert.True(tree.GetComponent<DecayTimer>().IsDecaying);

        // A harvest 2 s into decay gives 3 more wood, 6 in all, and stops the decay.
        Play("wait 2", "click -6 6", "wait 0.1");
        Assert.Equal(6, Count(Item.Wood));
        Assert.False(tree.GetComponent<DecayTimer>().IsDecaying);
    }

    [Fact]
    public void ATreeHarvestedInTheLoseBlocksShrinksAwayAndWithTheAxeItIsChopped()
    {
        Play("click -6 6", "wait 3");
        InventoryManager.Instance.AddItem(Item.Water, 1);
        // The harvest comes 9 s into decay, which is too late. The tree is removed and the wood
        // stays at the 3 from the first cut.
        Play("click -6 6", "wait 3.5", "wait 9", "click -6 6", "wait 0.5");
        Assert.Null(Find("Tree 1"));
        Assert.Equal(3, Count(Item.Wood));

        InventoryManager.Instance.keyItems.Add(KeyItem.Axe);
        // With the axe, Tree 2 at (-10, 6) gives 5 wood, 3 to 8, and is removed instead of
        // regrowing.
        Play("click -10 6", "wait 3");
        Assert.Equal(8, Count(Item.Wood));
        Assert.Null(Find("Tree 2"));
    }

    [Fact]
    public void ARockGivesStoneOnlyWithThePickaxe()
    {
        Play("wait 0.1");
        Assert.False(Find("Rock 1").GetComponent<Rock>().canBeInteracted);

        InventoryManager.Instance.keyItems.Add(KeyItem.Pickaxe);
        // With the pickaxe, the rocks at (6, 8) and (9, 8) give 2 to 6 stone between them.
        Play("wait 0.1", "click 6 8", "wait 3", "click 9 8", "wait 2");

        Assert.InRange(Count(Item.Stone), 2, 6);
    }

    [Fact]
    public void CowsWanderMooTrampleRipeCropsAndFallToTheSword()
    {
        Transform cow = Find("Cow 1").transform;
        Vector3 start = cow.position;
        // Over 20 s the cow must move away from its start and moo at least once.
        string printed = Play("wait 20");
        Assert.NotEqual(start, cow.position);
        Assert.Contains("Cow 1 plays Moo", printed);

        cow.position = new Vector3(14, 0.75f, -6);
        // Dropping the cow onto Farmland 2's ripe crop prints the trample warning within one
        // frame.
        Assert.Contains("Oh no! A cow has trampled over your crop! You lost your wheat!", Play("wait 0.1"));

        Assert.False(cow.GetComponent<Animal>().canBeInteracted);
        // The cow becomes clickable only once a sword is held, a frame later.
        InventoryManager.Instance.keyItems.Add(KeyItem.Sword);
        Play("wait 0.1");
        HitWithTheSword(cow);
        // A hit turns the cow's material to "Hurt", and within 0.7 s it is back to "Cow". The hits
        // are spaced 0.7 s apart.
        Assert.Equal("Hurt", cow.GetComponent<Renderer>().material.name);
        Play("wait 0.7");
        Assert.Equal("Cow", cow.GetComponent<Renderer>().material.name);
        Assert.Equal(0, Count(Item.Meat));

        HitWithTheSword(cow);
        Play("wait 0.7");
        HitWithTheSword(cow);
        // The third hit kills the cow: it is removed, giving 1 meat and 0 or 1 leather.
        Assert.Equal(1, Count(Item.Meat));
        Assert.InRange(Count(Item.Leather), 0, 1);
        Assert.Null(Find("Cow 1"));
    }

    private static void HitWithTheSword(Transform cow)
    {
        // Puts the player 1.5 units to the side of the cow and 0.25 units up, so the click acts at
        // once with no walk.
        Find("Player").transform.position = cow.position + new Vector3(1.5f, 0.25f, 0);
        // Formats in the invariant culture, so the coordinates are written with a dot in any
        // locale.
        Play(FormattableString.Invariant($"click {cow.position.x} {cow.position.z}"));
    }
}
