// A plain stand-in for the Unity engine: the members the scripts call, and a frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 up => new(0f, 1f, 0f);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1f;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public static class Mathf
{
    public const float Infinity = float.PositiveInfinity;
}

public static class Random
{
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Time
{
    public static float deltaTime, time, timeScale = 1f;
}

public class GameObject
{
    public string tag;
    public bool activeSelf = true;
    public List<Component> components = new();
    public GameObject()
    {
        AddComponent<Transform>();
        Engine.objects.Add(this);
    }
    public Transform transform => GetComponent<Transform>();
    public void SetActive(bool value) { activeSelf = value; }
    public T AddComponent<T>() where T : Component, new()
    {
        components.Add(new T { gameObject = this });
        return (T)components[^1];
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position;
}

public class Behaviour : Component
{
    public bool isActiveAndEnabled => gameObject.activeSelf;
}

public class MonoBehaviour : Behaviour
{
    public bool started;
    public void StartCoroutine(IEnumerator routine) { Engine.Resume(routine); }
}

public record WaitForSeconds(float seconds);

public class Collider : Component
{
    public float radius = 0.5f;
    public bool isTrigger;
}

public enum QueryTriggerInteraction { Ignore }

public struct RaycastHit
{
    public Transform transform;
}

public static class Physics
{
    /// <summary>
    /// layerMask is ignored here, and every collider is a sphere of its radius; Unity tests only
    /// colliders on the mask's layers.
    /// </summary>
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
    {
        hitInfo = default;
        Vector3 d = direction * (1f / direction.magnitude);
        foreach (Collider c in Engine.Active<Collider>().Where(c => !(c.isTrigger && queryTriggerInteraction == QueryTriggerInteraction.Ignore)))
        {
            Vector3 o = c.transform.position - origin;
            float along = o.x * d.x + o.y * d.y + o.z * d.z;
            float distance = along - MathF.Sqrt(c.radius * c.radius - o.magnitude * o.magnitude + along * along);
            // NaN on a miss; negative behind the origin or around it.
            if (distance >= 0f && distance <= maxDistance)
            {
                maxDistance = distance;
                hitInfo.transform = c.transform;
            }
        }
        return hitInfo.transform != null;
    }
}

public class AudioClip
{
}

public class AudioSource : Behaviour
{
    public bool isPlaying;
    public List<AudioClip> oneShots = new();
    public void Play() { isPlaying = true; }
    public void Pause() { isPlaying = false; }
    public void UnPause() { isPlaying = true; }
    public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
}

public class Renderer : Component
{
    // Set by the host.
    public bool isVisible;
}

public class Sprite
{
}

public class SpriteRenderer : Renderer
{
    public Sprite sprite;
}

public class Animator : Behaviour
{
    public List<string> triggers = new();
    public void SetTrigger(string name) { triggers.Add(name); }
}

public static class Engine
{
    public static List<GameObject> objects = new();
    static Dictionary<IEnumerator, float> waiting = new();

    public static void LoadScene()
    {
        objects.Clear();
        waiting.Clear();
    }

    // One frame, in Unity's order; timeScale 0 skips physics.
    public static void Frame(float seconds)
    {
        Time.time += Time.deltaTime = seconds * Time.timeScale;
        Send("Start", s => !s.started && (s.started = true));
        if (Time.deltaTime > 0f)
        {
            Active<NavMeshAgent>().ForEach(agent => agent.Step(Time.deltaTime));
            foreach (Collider trigger in Active<Collider>().Where(c => c.isTrigger))
                foreach (Collider other in Active<Collider>().Where(c => c != trigger && (c.transform.position - trigger.transform.position).magnitude < c.radius + trigger.radius))
                    Send("OnTriggerStay", s => s.gameObject == trigger.gameObject, other);
            // FixedUpdate runs once per frame with deltaTime here; Unity runs it on its fixed
            // timestep, zero or more times a frame.
            Send("FixedUpdate", s => true);
        }
        Send("Update", s => true);
        foreach (IEnumerator routine in waiting.Keys.Where(r => waiting[r] <= Time.time).ToList())
        {
            waiting.Remove(routine);
            Resume(routine);
        }
        Send("LateUpdate", s => true);
    }

    public static void Resume(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            // A yield of null throws here at .seconds, while Unity resumes it next frame; only
            // WaitForSeconds is handled.
            waiting[routine] = Time.time + ((WaitForSeconds)routine.Current).seconds;
        }
    }

    public static List<T> Active<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();

    static void Send(string message, Func<MonoBehaviour, bool> to, params object[] args)
    {
        foreach (MonoBehaviour script in Active<MonoBehaviour>().Where(to))
        {
            // Only non-public methods are found here; Unity also calls public Start, Update and
            // the other messages.
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, args);
        }
    }
}
