using System;
using UnityEngine;

/// <summary>
/// Does the host's part that a Unity scene and its prefabs do: builds the game's scene on the
/// engine stand-in, then plays one frame for each line of standard input.
/// </summary>
public static class Example
{
    /// <summary>
    /// Reset runs first, so a repeated call, as each test constructor makes, starts from an empty
    /// scene with no contacts, no held keys and frame zero.
    /// </summary>
    public static void Build()
    {
        Engine.Reset();
        GameObject field = Make("Field", 0, 0, 32, 18, true);
        // Kept out of the scene, so the frame loop never moves or updates it; Instantiate copies
        // it under the name "Bullet(Clone)".
        GameObject bullet = Make("Bullet", 0, 0, 0.5f, 0.5f, false);
        bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<Collision>();
        GameObject bee = Make("BeeEnemy", 0, 0, 1, 1, false);
        bee.AddComponent<Rigidbody2D>();
        bee.AddComponent<EnemyMovement>();
        bee.AddComponent<Collision>();

        GameObject player1 = MakePlayer("Player1", -8, field, KeyCode.A, KeyCode.D, KeyCode.W, KeyCode.S, KeyCode.LeftShift);
        player1.AddComponent<ShootBullet>().Bullet = bullet;
        GameObject player2 = MakePlayer("Player2", 8, field, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.RightShift);
        player2.AddComponent<ShootBullet2>().Bullet = bullet;

        SpawnEnemy spawner = Make("Spawner", 0, 0, 1, 1, true).AddComponent<SpawnEnemy>();
        spawner.player1 = player1;
        spawner.player2 = player2;
        spawner.BeeEnemy = bee;

        // This in-scene object shares the template's name, so looking up "Bullet" in Engine.Scene
        // finds it rather than the template.
        GameObject flying = Make("Bullet", -4, -8, 0.5f, 0.5f, true);
        flying.AddComponent<Rigidbody2D>();
        flying.AddComponent<BulletBehavior>();
        flying.AddComponent<Collision>();
    }

    public static void Main()
    {
        Build();
        string line;
        // ReadLine gives null at end of input; empty entries are dropped, so repeated spaces add
        // no key and a blank line holds none.
        while ((line = Console.ReadLine()) != null)
        {
            Engine.Frame(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }
        foreach (GameObject obj in Engine.Scene)
        {
            Console.WriteLine(obj.name + " " + obj.transform.position + " " + obj.transform.rotation.eulerAngles);
        }
    }

    private static GameObject Make(string name, float x, float y, float width, float height, bool inScene)
    {
        GameObject obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, 0);
        obj.transform.localScale = new Vector3(width, height, 1);
        if (inScene)
        {
            Engine.Scene.Add(obj);
        }
        return obj;
    }

    private static GameObject MakePlayer(string name, float x, GameObject field, KeyCode left, KeyCode right, KeyCode up, KeyCode down, KeyCode dash)
    {
        GameObject player = Make(name, x, 0, 1, 1, true);
        player.AddComponent<Rigidbody2D>();
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        movement.leftKey = left;
        movement.rightKey = right;
        movement.upKey = up;
        movement.downKey = down;
        movement.dashKey = dash;
        movement.field = field;
        player.AddComponent<PlayerHealth>();
        player.AddComponent<PlayerCollision>();
        return player;
    }
}
