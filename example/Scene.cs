/*
 * Builds the fixed scene that the example and tests share on the stub engine, then offers drivers
 * for it. The constructor clears the engine and wires every Inspector field: the player at the
 * origin, SlenderBaldi 30 along x, Baldi 30 along -x, and Student2 40 along -z behind a wall.
 * Look, Touch and Run all advance time in Run's 0.02-second frames.
 */
using UnityEngine;
using UnityEngine.AI;

// What a scene file would hold, with the Inspector's values.
public class Scene
{
    public GameControllerScript gc;
    public Transform player;
    public SlenderBaldiScript slenderBaldi;
    public Student2Script student;
    public BaldiScript baldi;

    public Scene()
    {
        Engine.LoadScene();
        gc = Spawn<GameControllerScript>(0f, 0f);
        AILocationSelectorScript wanderer = Spawn<AILocationSelectorScript>(0f, 0f);
        // Student2's rooms lie behind a wall; hallways lie far out.
        wanderer.locations = new[] { new Vector3(-5f, 0f, -40f), new Vector3(5f, 0f, -45f) };
        wanderer.hallwayLocations = new[] { new Vector3(100f, 0f, 0f), new Vector3(-100f, 0f, 0f) };
        // The wall: radius 6 at z -20, across the line from the origin to Student2 at z -40.
        Spawn<Collider>(0f, -20f).radius = 6f;
        // Wide enough for SlenderBaldi's ray, 2 units up.
        Collider body = Spawn<Collider>(0f, 0f);
        body.radius = 2.5f;
        body.gameObject.tag = "Player";
        player = body.transform;

        slenderBaldi = Spawn<SlenderBaldiScript>(30f, 0f);
        GameObject sb = slenderBaldi.gameObject;
        sb.AddComponent<NavMeshAgent>();
        slenderBaldi.SlenderBaldiRenderer = slenderBaldi.spriteImage = sb.AddComponent<SpriteRenderer>();
        slenderBaldi.Normal = new Sprite();
        slenderBaldi.Stunned = new Sprite();
        slenderBaldi.SB_Teleport = new AudioClip();
        slenderBaldi.staticSound = sb.AddComponent<AudioSource>();
        slenderBaldi.staticSound.Play();
        slenderBaldi.Static = sb.AddComponent<Animator>();
        slenderBaldi.player = player;
        slenderBaldi.gc = gc;
        slenderBaldi.wanderer = wanderer;
        slenderBaldi.wanderTarget = wanderer.transform;

        baldi = Spawn<BaldiScript>(-30f, 0f);
        // He stays until he hears something.
        baldi.gameObject.AddComponent<NavMeshAgent>().Warp(baldi.transform.position);

        student = Spawn<Student2Script>(0f, -40f);
        student.gameObject.AddComponent<NavMeshAgent>();
        student.gameObject.AddComponent<Collider>().isTrigger = true;
        student.DougIdleSprite = new GameObject();
        student.DougClapAnim = new GameObject();
        student.DougClapAnim.SetActive(false);
        student.player = player;
        student.wanderer = wanderer;
        student.wanderTarget = wanderer.transform;
        student.Baldi = baldi;
    }

    static T Spawn<T>(float x, float z) where T : Component, new()
    {
        GameObject o = new GameObject();
        o.transform.position = new Vector3(x, 0f, z);
        return o.AddComponent<T>();
    }

    public void Look(bool isVisible)
    {
        slenderBaldi.SlenderBaldiRenderer.isVisible = isVisible;
        // Two frames: 0.02 + 0.02 equals 0.04 in float and ends the loop.
        Run(0.04f);
    }

    public void Touch()
    {
        // 2.8 is under 3.0, the body's 2.5 radius plus the trigger's default 0.5, so the frame's
        // overlap check sends OnTriggerStay to Student2.
        player.position = student.transform.position + new Vector3(0f, 0f, -2.8f);
        Run(0.02f);
        player.position = new Vector3();
    }

    public float Away() => (slenderBaldi.transform.position - player.position).magnitude;

    public void Run(float seconds)
    {
        // Float sums drift, so a long run may take one frame more or fewer than seconds / 0.02.
        for (float t = 0f; t < seconds; t += 0.02f)
        {
            Engine.Frame(0.02f);
        }
    }
}
