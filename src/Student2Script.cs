/*
 * Walks a student between random targets from the AILocationSelectorScript. When the player
 * touches it, it alerts Baldi and plays a clap animation for 8.9 seconds. FixedUpdate's ray toward
 * the player sets playerInSight. A stalled agent picks a new target at most once per second, gated
 * by the coolDown that Update counts down.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using System.Collections;
 
public class Student2Script : MonoBehaviour
{
    public bool playerInSight = false;
    public Transform player;
    public Transform wanderTarget;
    public AILocationSelectorScript wanderer;
    public float coolDown;
    public float clapCool;
    NavMeshAgent agent;
    public PlayerScript ps;
    public bool playerSeen;
    public bool playerSpotted;
    public bool playerTouched;
    public GameControllerScript gc;
    public float time = 0f;
    public CursorControllerScript cursorController;
    public GameObject reticle;
    public bool startedClapping;
    public BaldiScript Baldi;
    public GameObject DougClapAnim;
    public GameObject DougIdleSprite;
 
    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        Wander();
    }
    

    void FixedUpdate()
    {
        Vector3 fwd = player.position - transform.position;
        RaycastHit hit;
        // When the player isn't the first hit and the agent has slowed to 1 unit per second or
        // less, it is treated as arrived or stuck.
        if (Physics.Raycast(transform.position, fwd, out hit, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore) && hit.transform.tag == "Player")
        {
            playerInSight = true;
        }
        else
        {
            playerInSight = false;
            if (agent.velocity.magnitude <= 1.0f && coolDown <= 0.0f) {
                Wander();
            }
        }
    }
    void Wander() {
        wanderer.GetNewTarget();
        agent.SetDestination(wanderTarget.position);
        coolDown = 1.0f;
    }
        

    void Update()
    {
        if (coolDown > 0.0f) {
            coolDown -= 1.0f * Time.deltaTime;
        }
    }

    /// <summary>
    /// Runs on every physics step of any trigger overlap, not only the player's, so speed is reset
    /// to 10 each step, even during the clap.
    /// </summary>
    void OnTriggerStay(Collider other) {
        agent.speed = 10;
        clapCool = 15.0f;
        // playerTouched stays true until the coroutine ends, so one contact starts one clap.
        if (other.tag == "Player" && playerTouched == false) {
            playerTouched = true;
            StartCoroutine(ClapperTrigger());
        }
    }
    //Play Clapping Animation and disable idle sprite
    IEnumerator ClapperTrigger() {
        agent.speed = 30;
        if(Baldi.isActiveAndEnabled){
            // Only an active Baldi is told about the clap, along with the student's position.
            Baldi.Hear(transform.position, 5);
        }
        DougIdleSprite.SetActive(false);
        DougClapAnim.SetActive(true);
        yield return new WaitForSeconds(8.9f);
        agent.speed = 15;
        DougClapAnim.SetActive(false);
        DougIdleSprite.SetActive(true);
        playerTouched = false;
    }
}
