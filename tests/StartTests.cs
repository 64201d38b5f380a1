/*
 * Loads a Normal level through the loading scene, expecting a player and, within 30 seconds, at
 * least one mob.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void PlayLoadsTheLevelThroughTheLoadingScene()
    {
        Play.Level(Level.ScenarioType.Normal);
        Assert.NotNull(Object.FindObjectOfType<PlayerManager>());
        Assert.True(Play.Until(() => MobManager.instance.mobCount > 0, 30));
    }
}
