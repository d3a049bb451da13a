/*
 * Runs one enemy's state machine, NavMeshAgent steering and legacy animation each frame. Start
 * caches the player and agent and picks an opening clip. A broadcast firing-start event moves idle
 * or walking enemies into running or firing. Update works only while the game is not paused: it
 * makes stationary states kinematic, plays the clip for the state and steers the agent. Before
 * firing starts, the agent patrols walkablePos; after that, it runs between firingPos points and
 * stops at each through WaitAndFire. OnEnable and OnDisable pair the event subscription, so events
 * reach the handler only while it is enabled.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EnemyMovementHandler : MonoBehaviour
{
    public Text debugText;
    public EnemyState enemyState;

    public bool isWalkable;
    public bool isMovable;
    public bool isShowHideable;

    public Transform[] walkablePos;
    /// <summary>
    /// Patrol index; after the last walkablePos point it wraps back to 0.
    /// </summary>
    int walkIndex = 0;

    public Transform[] showHidePos;
    public Transform[] firingPos;

    int showHideIndex = 0;
    /// <summary>
    /// Current firing point, advanced only by WaitAndFire and wrapping to 0.
    /// </summary>
    int firingPosIndex = 0;

    NavMeshAgent agent;
    public bool isFiringStarted = false;
    bool velocityReset;
    Transform pos;
    GameObject player;
    int rand;
    /// <summary>
    /// Squared agent speed truncated to int, so a speed of 1.5 gives 2.25, stored as 2.
    /// </summary>
    int velocity;

    public enum EnemyState
    {
        Idle,
        Walk,
        Run,
        Show,
        Hide,
        Die,
        Firing

    }

    // Use this for initialization
    void Start()
    {
        player = GameObject.Find("Player");

        // The agent is fetched only when a movement flag is set; every later use of agent sits
        // under the same check, so a static enemy needs no NavMeshAgent.
        if (isWalkable || isShowHideable || isMovable)
        {
            agent = GetComponent<NavMeshAgent>();
            velocity = (int)agent.velocity.sqrMagnitude;
        }

        if (enemyState == EnemyState.Walk)
        {
            animation.CrossFade("Walk");
        }

        if (enemyState == EnemyState.Idle)
        {
            // Integer Random.Range excludes its maximum, so rand is 0 or 1 and each idle clip has
            // an even chance.
            rand = Random.Range(0, 2);
            if (rand % 2 == 0)
            {
                animation.CrossFade("Idle");
            }
            else
            {
                animation.CrossFade("Idle_Rifle");
            }

            // A random yaw keeps idle enemies from all facing one way.
            transform.Rotate(new Vector3(0, Random.Range(0, 360), 0));
        }
    }

    void OnEnable()
    {
        EventBroadcaster.EnemyFiringStarted_Event += HandleEnemyFiringStarted_Event;
    }

    void OnDisable()
    {
        EventBroadcaster.EnemyFiringStarted_Event -= HandleEnemyFiringStarted_Event;
    }

    /// <summary>
    /// The order matters. An idle movable enemy first becomes Run, so the next check, which covers
    /// only Walk and Idle, leaves it running. A walking enemy, or an idle one that cannot move,
    /// goes straight to Firing.
    /// </summary>
    void HandleEnemyFiringStarted_Event()
    {
        isFiringStarted = true;
        if (enemyState == EnemyState.Idle && isMovable)
        {
            enemyState = EnemyState.Run;
        }
        if (enemyState == EnemyState.Walk || enemyState == EnemyState.Idle)
        {
            enemyState = EnemyState.Firing;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(debugText != null)
        {
            debugText.text = "Enemy isFiriing Started " + isFiringStarted;
        }

        // While paused, the animation is stopped and no state or steering logic runs.
        if (!MainGame.Instance.Game.isGamePaused)
        {
            if (!animation.isPlaying)
            {
                animation.Play();
            }
            // Firing and Idle enemies stand still, so physics is kept from moving them; every
            // other state is non-kinematic.
            if (enemyState == EnemyState.Firing || enemyState == EnemyState.Idle)
            {
                rigidbody.isKinematic = true;
            }
            else
            {
                rigidbody.isKinematic = false;
            }
            UpdateEnemyMovementAnimations();
            if (isWalkable || isShowHideable || isMovable)
            {

                if ((enemyState == EnemyState.Walk) || (enemyState == EnemyState.Run))
                {
                    velocity = (int)agent.velocity.sqrMagnitude;
                }

                if (enemyState == EnemyState.Firing)
                {
                    // The agent is stopped, detached from the transform and aimed at its own
                    // position, so a later Resume does not head for a stale target.
                    agent.Stop(true);
                    agent.updatePosition = false;
                    agent.destination = this.transform.position;

                }
                else if (enemyState == EnemyState.Run && isFiringStarted)
                {
                    // This runs every frame, so the destination follows firingPosIndex as
                    // WaitAndFire advances it.
                    agent.destination = firingPos[firingPosIndex].position;
                }
                else if (isWalkable == true && isFiringStarted == false)
                {
                    agent.destination = walkablePos[walkIndex].position;
                }

                if (enemyState == EnemyState.Walk)
                {
                    if (isFiringStarted == false)
                    {
                        // Within 1 unit of a point, the next one is chosen. With three points the
                        // order is 0, 1, 2, 0.
                        if (Vector3.Distance(this.transform.position, walkablePos[walkIndex].position) < 1)
                        {
                            if ((walkIndex + 1) == walkablePos.Length)
                            {
                                walkIndex = 0;
                            }
                            else
                            {
                                walkIndex++;
                            }
                        }
                    }
                }

                if ((enemyState == EnemyState.Run) && (isFiringStarted == true))
                {
                    // WaitAndFire sets Firing before its first yield, so on the next frame the
                    // state is no longer Run and the coroutine is not started twice for the same
                    // point.
                    if (Vector3.Distance(this.transform.position, firingPos[firingPosIndex].position) < 1)
                    {
                        StartCoroutine(WaitAndFire());
                    }
                }

                Debug.Log("firing pos " + firingPosIndex);

            }




        }
        else
        {
            animation.Stop();
        }
    }

    /// <summary>
    /// Keeps the enemy firing for 4 seconds of scaled time, then returns it to Run, resumes the
    /// agent and moves to the next firing point, wrapping from the last back to 0.
    /// </summary>
    IEnumerator WaitAndFire()
    {
        enemyState = EnemyState.Firing;
        yield return new WaitForSeconds(4.0f);
        enemyState = EnemyState.Run;
        agent.Resume();
        agent.updatePosition = true;
        if ((firingPosIndex + 1) == firingPos.Length)
        {
            firingPosIndex = 0;
        }
        else
        {
            firingPosIndex++;
        }
    }

    /// <summary>
    /// Cross-fades every frame. Firing also turns the enemy toward the player each frame. Show and
    /// Hide reuse the Run clip, while Walk and Idle keep the clip chosen in Start.
    /// </summary>
    void UpdateEnemyMovementAnimations()
    {
        switch (enemyState)
        {
            case EnemyState.Firing:
                animation.CrossFade("Shot_Rifle");
                transform.LookAt(player.transform.position);
                break;
            case EnemyState.Run:
                animation.CrossFade("Run");
                break;
            case EnemyState.Show:
                animation.CrossFade("Run");
                break;
            case EnemyState.Hide:
                animation.CrossFade("Run");
                break;
            default:
                break;
        }
    }

}
