/*
 * Drives a chasing enemy that steers a NavMeshAgent at the player, stops while any camera renders
 * it, and jumps to a distant hallway after a random countdown. Start picks a chase speed from gc's
 * notebook count, and FixedUpdate applies it only when the enemy is unseen and unstunned.
 * LateUpdate refreshes Visible, which Update and FixedUpdate read on the next frame. Flashed,
 * called from outside, starts a stun that Update turns into the Stunning flag and stunned sprite.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
 
public class SlenderBaldiScript : MonoBehaviour
{
    public bool Visible;
    public bool Stunning;
    public float StunTimer;
    public float coolDown;
    public float TeleportTimer;
    public float TeleportCool;
    public float currentSpeed;
    public float currentSlowSpeed;
    public AudioSource staticSound;
    public Renderer SlenderBaldiRenderer = null;
    public SpriteRenderer spriteImage;
    public Sprite Normal;
    public Sprite Stunned;
    public Transform wanderTarget;
    public Transform player;
    public AILocationSelectorScript wanderer;
    public GameControllerScript gc;
    NavMeshAgent agent;
    public Animator Static;
    public AudioSource audioDevice;
    public AudioClip SB_Teleport;
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        audioDevice = GetComponent<AudioSource>();
        TeleportTimer = Random.Range(60.0f, 120.0f);
        TargetPlayer();
        // Speed rises by 2 per notebook: 0 notebooks gives 6, and 3 gives 12. Counts above 6 leave
        // the inspector values in place.
        if (gc.notebooks == 0) {
            currentSpeed = 6.0f;
            currentSlowSpeed = 2.0f;
        } else if (gc.notebooks == 1) {
            currentSpeed = 8.0f;
            currentSlowSpeed = 4.0f;
        } else if (gc.notebooks == 2) {
            currentSpeed = 10.0f;
            currentSlowSpeed = 6.0f;
        } else if (gc.notebooks == 3) {
            currentSpeed = 12.0f;
            currentSlowSpeed = 8.0f;
        } else if (gc.notebooks == 4) {
            currentSpeed = 14.0f;
            currentSlowSpeed = 10.0f;
        } else if (gc.notebooks == 5) {
            currentSpeed = 16.0f;
            currentSlowSpeed = 12.0f;
        } else if (gc.notebooks == 6) {
            currentSpeed = 18.0f;
            currentSlowSpeed = 14.0f;
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        // The countdown only runs while the enemy is more than 40 units away, unseen, unstunned
        // and past the post-teleport cooldown, so looking at it or standing near it pauses it.
        if ((((gameObject.transform.position - player.position).magnitude > 40.0f) & Visible == false) && (TeleportTimer > 0.0f) && (TeleportCool <= 0.0f) && (!Stunning)) {
            TeleportTimer -= 1.0f * Time.deltaTime;
        }
        if (coolDown > 0.0f) {
            coolDown -= 1.0f * Time.deltaTime;
        }
        // Teleport has already drawn the next 60 to 120 second timer; TeleportCool then blocks
        // both the countdown and another jump for 30 seconds.
        if ((TeleportTimer <= 0.0f) && TeleportCool <= 0.0f){ 
            Teleport();
            audioDevice.PlayOneShot(SB_Teleport);
            Static.SetTrigger("Static");
            TeleportCool = 30.0f;
        }
        if (TeleportCool > 0.0f) {
            TeleportCool -= 1.0f * Time.deltaTime;
        }
        if (StunTimer > 0.0f) {
            StunTimer -= 1.0f * Time.deltaTime;
        }
        // Stunning mirrors StunTimer each frame; FixedUpdate checks StunTimer for speed and
        // Stunning for retargeting.
        if (StunTimer > 0.0f) {
            spriteImage.sprite = Stunned;
            Stunning = true;
        }
        else if (StunTimer <= 0.0f) {
            spriteImage.sprite = Normal;
            Stunning = false;
        }
        // Keeps the static sound silent while timeScale is 0 and resumes it once time runs again.
        if ((staticSound.isPlaying == true) & (Time.timeScale == 0.0f)) {
            staticSound.Pause();
        } else if (Time.timeScale > 0.0f) {
            staticSound.UnPause();
        }
    }
    void FixedUpdate()
    {
        if (Stunning == false) {
            TargetPlayer();
        }
        // Being on screen halts it just like a stun.
        if (Visible == false & StunTimer <= 0) {
            agent.speed = currentSpeed;
        }
        else {
            agent.speed = 0f;
        }
    }
    void LateUpdate() {
        // Renderer.isVisible is true when any camera renders the object, so this is not a
        // line-of-sight test from the player.
        if (((gameObject.transform.position - player.position).magnitude > 0.0f) & (SlenderBaldiRenderer.isVisible)) {
            Visible = true;
        } else {
            Visible = false;
        }
    }
    void TargetPlayer()
    {
        agent.SetDestination(player.position);
        coolDown = 1.0f;
    }
    public void Teleport() {
        TeleportTimer = Random.Range(60.0f, 120.0f);
        wanderer.GetNewTargetHallway();
        agent.Warp(wanderTarget.position);
        // Redraws hallway targets until the warp lands at least 50 units from the player.
        while ((gameObject.transform.position - player.position).magnitude < 50.0f) {
            wanderer.GetNewTargetHallway();
            agent.Warp(wanderTarget.position);
        }
    }
    public void Flashed() {
        Vector3 fwd = player.position - transform.position;
        RaycastHit hit;
        // Casts from 2 units up toward the player. A stun starts only if the player is the first
        // hit, within 100 units, the enemy is on screen and it isn't already stunned.
        if (Physics.Raycast(transform.position + Vector3.up * 2f, fwd, out hit, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore))
        {
            if (hit.transform.tag == "Player" && (transform.position - player.position).magnitude <= 100.0f & Stunning == false & Visible == true)
            {
                StunTimer = Random.Range(30.0f, 40.0f);
            }
        }
    }
}
