// A plain stand-in for the Unity engine, not Unity: what the scripts, example and tests call.
global using Vector3 = System.Numerics.Vector3;
global using Quaternion = System.Numerics.Quaternion;
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public static class Vectors {
    extension(Vector3) {
        public static Vector3 forward => Vector3.UnitZ;
    }
}

public enum KeyCode { Space }
public enum ForceMode { VelocityChange }

public class RequireComponent(Type requiredComponent) : Attribute;

public record Collision(GameObject gameObject);

public static class Time {
    public static float time, deltaTime = .02f;
}

public static class Input {
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    /// <summary>
    /// Reading a key removes it, so only the first GetKeyDown call after a press returns true,
    /// while Unity returns true for every call in that frame.
    /// </summary>
    public static bool GetKeyDown(KeyCode key) => keys.Remove(key);

    public static Dictionary<string, float> axes = [];
    public static HashSet<KeyCode> keys = [];
}

public class Object {
    public static implicit operator bool(Object o) => o != null && !o.destroyed;

    /// <summary>
    /// Only flags the object, at once, and leaves it in Engine.objects, while Unity destroys it
    /// after the current frame's updates.
    /// </summary>
    public static void Destroy(Object o) => o.destroyed = true;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
        var clone = new GameObject { tag = original.tag };
        (clone.transform.position, clone.transform.localRotation) = (position, rotation);
        // Components are shallow copies whose references still point at the original's components,
        // and children aren't cloned, while Unity copies the hierarchy and remaps references
        // inside it.
        foreach (var c in original.components.Skip(1))
            if (clone.Add((Component)c.MemberwiseClone()) is MonoBehaviour b) b.Invoke("Start", 0);
        return clone;
    }

    bool destroyed;
}

public class GameObject : Object {
    public GameObject() {
        AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new() => Add(new T());

    internal T Add<T>(T component) where T : Component {
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault(c => c);
    public bool CompareTag(string tag) => this.tag == tag;

    public void SendMessage(string methodName, object value = null) {
        foreach (var b in components.OfType<MonoBehaviour>())
            if (b) b.Call(methodName, value);
    }

    public Transform transform => (Transform)components[0];
    public string tag;
    internal List<Component> components = [];
}

public class Component : Object {
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    public T GetComponentInParent<T>() where T : Component =>
        GetComponent<T>() ?? transform.parent?.GetComponentInParent<T>();
    public T GetComponentInChildren<T>() where T : Component =>
        GetComponent<T>() ?? transform.Cast<Transform>().Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c);

    public Transform transform => gameObject.transform;
    public GameObject gameObject;
}

public class Transform : Component, IEnumerable {
    /// <summary>
    /// Only the Z angle is applied, while Unity rotates by all three Euler angles.
    /// </summary>
    public void Rotate(Vector3 eulers) =>
        localRotation *= Quaternion.CreateFromAxisAngle(Vector3.UnitZ, eulers.Z * MathF.PI / 180);

    public IEnumerator GetEnumerator() =>
        Engine.objects.Select(o => o.transform).Where(t => t.parent == this).GetEnumerator();

    public Quaternion rotation => parent ? parent.rotation * localRotation : localRotation;
    public Vector3 forward => Vector3.Transform(Vector3.UnitZ, rotation);
    public Transform parent;
    public Vector3 position;
    public Quaternion localRotation = Quaternion.Identity;
}

public class MonoBehaviour : Component {
    public static void print(object message) => Console.WriteLine(message);

    public void Invoke(string methodName, float time) => Engine.calls.Add((Time.time + time, this, methodName));

    internal void Call(string methodName, object value = null) =>
        GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(this, value == null ? null : [value]);
}

public class Rigidbody : Component {
    public void AddForce(Vector3 force, ForceMode mode) => velocity += force;

    public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier, ForceMode mode) {
        var line = transform.position - position + Vector3.UnitY * upwardsModifier;
        velocity += Vector3.Normalize(line) * force * MathF.Max(0, 1 - line.Length() / radius);
    }

    public Vector3 velocity;
}

public class Collider : Component { }

public class SphereCollider : Collider {
    public float radius;
}

public class ParticleSystem : Component {
    public void Play() => isPlaying = true;

    public bool isPlaying;
}

public class Animator : Component {
    public void SetTrigger(string name) => (state, stateEnd) = (name, Time.time + .5f);
    public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new(Time.time < stateEnd ? state : null);
    public void SetInteger(string name, int value) => integers[name] = value;
    public int GetInteger(string name) => integers[name];

    string state;
    float stateEnd;
    Dictionary<string, int> integers = [];
}

public record AnimatorStateInfo(string state) {
    public bool IsName(string name) => state == name;
}

// Not Unity's API: the scene's objects and one frame of the player's loop.
public static class Engine {
    public static void Step() {
        foreach (var o in objects.ToArray())
            if (o) o.SendMessage("Update");
        Time.time += Time.deltaTime;
        foreach (var call in calls.Where(c => c.time <= Time.time).ToArray())
            if (calls.Remove(call) && call.target) call.target.Call(call.methodName);
    }

    public static List<GameObject> objects = [];
    internal static List<(float time, MonoBehaviour target, string methodName)> calls = [];
}
