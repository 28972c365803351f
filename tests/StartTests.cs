/*
 * Checks the farm's starting HUD texts, and that the main camera keeps its offset from the player
 * while the player walks.
 */
using UnityEngine;
using Xunit;

public class StartTests : FarmTest
{
    [Fact]
    public void TheFarmLoadsWithItsHudAndTheCameraFollowsThePlayer()
    {
        // Taken before any movement. The check below expects the same offset after the walk to (3,
        // -3).
        Vector3 offset = Find("Main Camera").transform.position - Find("Player").transform.position;

        Play("wait 1", "click 3 -3", "wait 2");

        Assert.StartsWith("You have to gather:", Text("Goals Text").text);
        Assert.Matches(@"^\d\d:\d\d$", Text("Time Text").text);
        Assert.Equal("Player 0", Text("Player HUD").text);
        Assert.Equal("Players in game: 1", Text("Players Text").text);
        Vector3 player = Find("Player").transform.position;
        Assert.Equal(new Vector3(3, 1, -3), player);
        Assert.Equal(offset, Find("Main Camera").transform.position - player);
    }
}
