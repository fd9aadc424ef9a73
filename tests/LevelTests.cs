/*
 * Runs Level.Play once into a static field that every test reads, then checks the outcome: one
 * upward shell, shell and barrel destroyed, the castle broken, three stars and Level 2 loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests {
    static readonly Level level = Level.Play();

    [Fact]
    public void FiresOneShellUpward() {
        Assert.True(level.shell.GetComponent<Rigidbody>().velocity.Y > 0);
        Assert.Equal(1, level.cannon.amtFired);
    }

    [Fact]
    public void ShellSetsOffBarrel() {
        // A destroyed object converts to false through the stub's bool operator.
        Assert.False(level.shell);
        Assert.False(level.barrel);
    }

    [Fact]
    public void ExplosionBreaksCastle() {
        Assert.Null(level.castle.GetComponent<Rigidbody>());
        Assert.Null(level.blocks[0].GetComponent<Collider>());
        Assert.True(level.blocks[1].GetComponent<Rigidbody>().velocity.Y > 0);
    }

    [Fact]
    public void CrownOnGroundScoresAndLoads() {
        Assert.Equal(3, level.score.scoreAnimator.GetInteger("Stars"));
        Assert.Equal("Level 2", SceneManager.scene);
        Level.Touch(level.crown, level.ground);
        Assert.Empty(Engine.objects);
    }
}
