/*
 * Builds a small scene for the stub engine and then plays it by script. The constructor links an
 * explosion template to a shell template, the shell to a cannon, and the explosion to a barrel and
 * a crown, whose score holds the cannon and the next scene's name. Play drives input, frames and
 * collision messages in a fixed order and returns the Level for inspection. Main runs Play once
 * and prints the scene name last loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level {
    public Level() {
        var explosion = new GameObject();
        explosion.AddComponent<SphereCollider>().radius = 3;
        explosion.AddComponent<Explosion>().explosionFx = explosion.AddComponent<ParticleSystem>();

        var shell = new GameObject();
        shell.AddComponent<Rigidbody>();
        var projectile = shell.AddComponent<ProjectileScript>();
        projectile.smokeFx = shell.AddComponent<ParticleSystem>();
        projectile.explosion = explosion;

        cannon = new GameObject().AddComponent<Cannon>();
        cannon.fireFx = cannon.gameObject.AddComponent<ParticleSystem>();
        cannon.animator = cannon.gameObject.AddComponent<Animator>();
        cannon.socket = new GameObject();
        cannon.socket.transform.parent = cannon.transform;
        // Turns the socket a quarter turn, π/2 radians, about Y relative to the cannon; the stub
        // composes its world rotation from the parent's.
        cannon.socket.transform.localRotation = Quaternion.CreateFromAxisAngle(Vector3.UnitY, MathF.PI / 2);
        cannon.projPrefab = shell;

        castle.AddComponent<Rigidbody>();
        foreach (var block in blocks) {
            block.transform.parent = castle.transform;
            block.AddComponent<Collider>();
        }

        barrel.AddComponent<ExplodeOnTouch>().explosion = explosion;
        var crownScript = crown.AddComponent<Crown>();
        crownScript.explosion = explosion;
        crownScript.score = score = new GameObject().AddComponent<Score>();
        score.scoreAnimator = score.gameObject.AddComponent<Animator>();
        score.cannon = cannon;
        score.nextLevelName = "Level 2";
    }

    public static Level Play() {
        var level = new Level();
        // Holds Vertical at 1 for 25 frames, half a second at the stub's fixed 0.02 s step.
        Input.axes["Vertical"] = 1;
        Frames(25);
        Input.axes["Vertical"] = 0;
        // GetKeyDown consumes each press when read, and the tests expect only one shell from these
        // two presses.
        for (var press = 0; press < 2; press++) {
            Input.keys.Add(KeyCode.Space);
            Frames(1);
        }
        // Taking the newest object as the shell holds only if nothing was created after it.
        level.shell = Engine.objects[^1];
        Touch(level.barrel, level.ground);
        Touch(level.shell, level.barrel);
        Touch(level.barrel, level.shell);
        // Start calls queued by Instantiate run only at the end of a frame, so this step lets them
        // run before the trigger messages.
        Frames(1);
        foreach (var block in level.blocks)
            Engine.objects[^1].SendMessage("OnTriggerEnter", block.GetComponent<Collider>());
        Touch(level.crown, level.castle);
        Touch(level.crown, level.ground);
        // 260 frames advance Time.time by 5.2 seconds, enough for delayed Invoke calls to come
        // due.
        Frames(260);
        return level;
    }

    public static void Main() {
        Play();
        Console.WriteLine(SceneManager.scene);
    }

    /// <summary>
    /// Reaches every live MonoBehaviour on gameObject that has an OnCollisionEnter method, and does
    /// nothing if none has one.
    /// </summary>
    public static void Touch(GameObject gameObject, GameObject other) =>
        gameObject.SendMessage("OnCollisionEnter", new Collision(other));

    static void Frames(int count) {
        while (count-- > 0) Engine.Step();
    }

    public readonly Cannon cannon;
    public readonly Score score;
    public readonly GameObject castle = new(), barrel = new() { tag = "barrel" }, crown = new() { tag = "Crown" },
        ground = new() { tag = "ground" };
    public readonly GameObject[] blocks = [new(), new()];
    public GameObject shell;
}
