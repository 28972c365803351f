/*
 * Tests for click-to-walk, for the swamp that slows the player, and for clicks on things that are
 * not interactable. They also cover the hover outline and the Space timing game that the action
 * timer adds to a gathering action. The timer stays on here, so the tests time Space presses and
 * waits against the "ActionTimer(Clone)" object.
 */
using UnityEngine;
using Xunit;

public class InteractionTests : FarmTest
{
    [Fact]
    public void ClicksWalkToTerrainAndThroughTheSwampWhichSlowsThePlayer()
    {
        Transform player = Find("Player").transform;
        PlayerControl control = player.GetComponent<PlayerControl>();

        Play("click 3 -3", "wait 2");
        // The player walks to the clicked ground point and keeps y = 1.
        Assert.Equal(new Vector3(3, 1, -3), player.position);
        Assert.Equal(control.walkingSpeed, control.agent.speed);

        // (8, 1) lies in the swamp. Entering it prints "COLLISION" and switches the agent to the
        // slow speed.
        string printed = Play("click 8 1", "wait 3");
        Assert.Equal(new Vector3(8, 1, 1), player.position);
        Assert.Equal(control.slowWalkingSpeed, control.agent.speed);
        Assert.Contains("COLLISION", printed);

        // Leaving the swamp restores the normal walking speed.
        Play("click 3 1", "wait 3");
        Assert.Equal(control.walkingSpeed, control.agent.speed);
    }

    [Fact]
    public void AClickOnWhatIsNeitherInteractableNorTerrainDoesNothing()
    {
        // Rock 1 at (6, 8) cannot be used without the pickaxe, so the click neither walks nor
        // acts.
        Play("click 6 8", "wait 1");

        Assert.Equal(new Vector3(0, 1, 0), Find("Player").transform.position);

        // A click on the rock during the tree action leaves that action to finish with its 3 wood.
        Play("click -6 6", "wait 0.5", "click 6 8", "wait 6");
        Assert.Equal(3, Count(Item.Wood));
    }

    [Fact]
    public void TheOutlineShowsOnlyOverWhatCanBeInteractedWith()
    {
        Play("mouse -6 6");
        // Hovering Tree 1 enables its outline. Moving onto Rock 1, which is not usable, turns it
        // off and does not light the rock.
        Assert.True(Find("Tree 1").GetComponent<Outline>().enabled);

        Play("mouse 6 8");
        Assert.False(Find("Tree 1").GetComponent<Outline>().enabled);
        Assert.False(Find("Rock 1").GetComponent<Outline>().enabled);
    }

    [Fact]
    public void SpaceInTheWinZoneGrantsTheResultAtOnce()
    {
        Play("click -6 6", "wait 2");
        Vector3 player = Find("Player").transform.position;
        // After the walk, the player stands within 1 unit of the tree's collider, and the action
        // timer has appeared.
        Assert.True(Vector3.Distance(player, Find("Tree 1").GetComponent<Collider>().ClosestPointOnBounds(player)) < 1);
        Assert.NotNull(Find("ActionTimer(Clone)"));

        // Space 1.5 s into the timer hits the winning zone. The wood is granted at once and the
        // timer is gone a frame later.
        string printed = Play("wait 1.5", "key Space");

        Assert.Contains("plays Win Sound", printed);
        Assert.Equal(3, Count(Item.Wood));
        Play("wait 0.1");
        Assert.Null(Find("ActionTimer(Clone)"));
    }

    [Fact]
    public void AMissWaitsThePenaltyAndWithoutSpaceTheCursorsEndFinishes()
    {
        // Space right at the start misses and plays the lose sound and the sparks. After the miss,
        // the 3 wood arrives between 1.9 and 2.1 s later.
        string printed = Play("click -6 6", "wait 2", "key Space", "wait 1.9");
        Assert.Contains("plays Lose Sound", printed);
        Assert.Contains("Sparks plays", printed);
        Assert.Equal(0, Count(Item.Wood));
        Play("wait 0.2");
        Assert.Equal(3, Count(Item.Wood));

        // On Tree 2, with no Space press, there is still no wood 4 s after the click. By 4.5 s the
        // timer has run out, granting the wood and removing itself.
        Play("click -10 6", "wait 1", "wait 3");
        Assert.Equal(3, Count(Item.Wood));
        Play("wait 0.5");
        Assert.Equal(6, Count(Item.Wood));
        Assert.Null(Find("ActionTimer(Clone)"));
    }
}
