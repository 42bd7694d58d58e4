/*
 * Plays the built game frame by frame and checks positions, rotations, object counts and logged
 * text. The constructor calls Example.Build, so each test starts from a fresh scene at frame zero.
 * Play holds one fixed set of keys or buttons for a number of frames while capturing console
 * output. Objects are found by name in Engine.Scene, where clones appear in creation order, and
 * positions compare as two-decimal strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The scene and the engine's clock are static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    public GameTests()
    {
        Example.Build();
    }

    private static List<GameObject> All(string name) => Engine.Scene.FindAll(o => o.name == name);

    private static GameObject Find(string name) => All(name)[0];

    private static string Position(GameObject obj) => obj.transform.position.ToString();

    // Plays frames with the same keys held and returns what was logged.
    private static string Play(int frames, params string[] held)
    {
        StringWriter log = new StringWriter();
        // Debug.Log writes to the console, so this captures log lines; a new writer per call keeps
        // the returned text to this call's frames.
        Console.SetOut(log);
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(held);
        }
        return log.ToString();
    }

    [Fact]
    public void WalkMovesTurnsAndStaysInField()
    {
        GameObject player = Find("Player1");
        Play(1, "D");
        Assert.Equal("(-7.80, 0.00, 0.00)", Position(player));
        Play(1, "A", "W");
        // A and W together move 0.14 on each axis, the 0.2 single-key step spread over the
        // diagonal: -7.80 - 0.14 = -7.94.
        Assert.Equal("(-7.94, 0.14, 0.00)", Position(player));
        Assert.Equal("(0.00, 180.00, 45.00)", player.transform.rotation.eulerAngles.ToString());
        Play(1, "A", "S");
        Assert.Equal("(0.00, 180.00, 315.00)", player.transform.rotation.eulerAngles.ToString());
        Play(70, "A", "W");
        // Seventy frames up-left stop at the field's corner: the field is 32 by 18 around the
        // origin, so x is held at -16 and y at 9.
        Assert.Equal("(-16.00, 9.00, 0.00)", Position(player));
    }

    [Fact]
    public void DashGoesOncePerPressAlongLastFacingInsideField()
    {
        Play(1, "LeftShift");
        Assert.Equal("(-8.00, 0.00, 0.00)", Position(Find("Player1")));
        Play(1, "D");
        // Holding LeftShift for three frames is one press, since a key counts as down only on the
        // frame it appears; Player1 moves from -7.80 to -5.80.
        Play(3, "LeftShift");
        Assert.Equal("(-5.80, 0.00, 0.00)", Position(Find("Player1")));
        for (int i = 0; i < 5; i++)
        {
            Play(1, "UpArrow", "RightShift");
            Play(1);
        }
        Assert.Equal("(8.00, 9.00, 0.00)", Position(Find("Player2")));
    }

    [Fact]
    public void ShootSpawnsOneBulletPerPressBesideEachPlayer()
    {
        Play(3, "Fire1", "Fire2");
        List<GameObject> bullets = All("Bullet(Clone)");
        Assert.Equal(2, bullets.Count);
        Assert.Equal("(-5.33, 0.00, 0.00)", Position(bullets[0]));
        Assert.Equal("(5.33, 0.00, 0.00)", Position(bullets[1]));
    }

    [Fact]
    public void SceneBulletFliesDiagonally()
    {
        // Bodies move before Start and Update run, so a velocity set on the first frame shows from
        // the second; 61 frames give 60 steps, or 3.5 units on each axis.
        Play(61);
        Assert.Equal("(-0.50, -4.50, 0.00)", Position(Find("Bullet")));
    }

    [Fact]
    public void BeesSpawnEveryHalfSecondAndChaseAlternatePlayers()
    {
        Play(32);
        List<GameObject> bees = All("BeeEnemy(Clone)");
        Assert.Equal(2, bees.Count);
        Assert.Equal("(-1.50, 0.00, 0.00)", Position(bees[0]));
        Assert.Same(Find("Player2"), bees[1].GetComponent<EnemyMovement>().targetPlayer);
        bees[0].transform.position = new Vector3(0, 12.5f, 0);
        bees[1].GetComponent<EnemyMovement>().targetPlayer = Find("Spawner");
        Play(1);
        Assert.Equal(13, bees[0].transform.position.y);
        Assert.Equal("(0.00, 0.00, 0.00)", Position(bees[1]));
    }

    [Fact]
    public void ContactDestroysBulletsExceptAgainstTheirOwnPrefab()
    {
        GameObject prefab = Find("Player1").GetComponent<ShootBullet>().Bullet;
        UnityEngine.Object.Instantiate(prefab, new Vector3(0, 5, 0), Quaternion.identity);
        UnityEngine.Object.Instantiate(prefab, new Vector3(0, 5, 0), Quaternion.identity);
        Play(1);
        // The two overlapping clones survive their contact with each other; the scene bullet moved
        // onto them then removes all three in one frame.
        Assert.Equal(2, All("Bullet(Clone)").Count);
        Find("Bullet").transform.position = new Vector3(0, 5, 0);
        string log = Play(1);
        Assert.Empty(All("Bullet(Clone)"));
        Assert.Empty(All("Bullet"));
        Assert.Contains("Entered collision with Bullet(Clone)\nI am Bullet\n", log);
    }

    [Fact]
    public void EachContactCostsOneHpAndExactlyZeroKills()
    {
        GameObject player2 = Find("Player2");
        player2.transform.position = new Vector3(-8, 0, 0);
        // The players overlap for three frames, but each logs one hit, because OnCollisionEnter2D
        // fires only when a contact begins; splitting on the message gives two parts for one
        // match.
        string log = Play(3);
        Assert.Equal(2, log.Split("Player1 has 4 hp.").Length);
        Assert.Contains("Player2 has 4 hp.", log);
        PlayerHealth health = Find("Player1").GetComponent<PlayerHealth>();
        health.TakeDamage(5);
        Play(1);
        Assert.Equal(-1, health.Health.Health);
        health.Health.Health = 1;
        // Separating for a frame ends the contact, so the next overlap counts as a new hit, taking
        // Player1 from 1 to 0 hp.
        player2.transform.position = new Vector3(8, 0, 0);
        Play(1);
        player2.transform.position = new Vector3(-8, 0, 0);
        log = Play(1);
        Assert.Contains("Player1 has 0 hp.\nYou Have Died\n", log);
        Assert.Empty(All("Player1"));
        // The bee chasing Player1 stops without an error.
        Play(1);
    }

    [Fact]
    public void HealRaisesHpUpToMax()
    {
        PlayerHealth health = Find("Player1").GetComponent<PlayerHealth>();
        health.Health.Health = 3;
        health.Heal(1);
        Assert.Equal(4, health.Health.Health);
        health.Heal(5);
        Assert.Equal(5, health.Health.Health);
    }

    [Fact]
    public void UnitHealthDamageStopsBelowOneAndHealingOnlyBelowMax()
    {
        UnitHealth health = new UnitHealth(1, 5);
        // From 1 hp, 3 damage gives -2, and the next hit of 1 leaves -2 unchanged.
        health.DmgUnit(3);
        health.DmgUnit(1);
        Assert.Equal(-2, health.Health);
        health = new UnitHealth(5, 5);
        health.HealUnit(-1);
        Assert.Equal(5, health.Health);
    }

    [Fact]
    public void PlayerFieldSpansPositionPlusMinusHalfScale()
    {
        GameObject field = new GameObject("Field");
        field.transform.position = new Vector3(2, 1, 0);
        field.transform.localScale = new Vector3(10, 6, 1);
        // A field at (2, 1) scaled (10, 6) spans 2 ± 5 and 1 ± 3, giving corners (-3, -2) and (7,
        // 4).
        PlayerField bounds = new PlayerField(field);
        Assert.Equal(new Vector2(-3, -2), bounds.bottomLeft);
        Assert.Equal(new Vector2(7, 4), bounds.topRight);
    }
}
