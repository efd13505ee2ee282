/*
 * Drives a melee enemy that chases the tagged player over a NavMesh and picks a run, attack or
 * idle animation from the squared distance and the player's height. gotHit sets IsHit and plays a
 * hurt clip, and the next Update consumes that flag by firing the Hit trigger. Once Health is zero
 * or below, Update runs the death sequence one time: it disables the agent and this component,
 * spawns a Money pickup, lowers GamePlay's enemy count and destroys the object after five seconds.
 * FncAttack switches the first two attack colliders on or off together.
 */
using UnityEngine;
using UnityEngine.AI;
public class PoliceMan : MonoBehaviour
{
    public Transform Player;
    public Animator EnemyAnimator;
    public NavMeshAgent agent;
    public Rigidbody EnemyRigdbody;
    public bool once, Death, follow, IsHit;
    public int Health;
    public AudioClip HitSound, DeathSound, DeathSoundF, HitSoundF;
    public AudioSource HitAudioSource;
    public bool audiocheck;
    public GameObject Money;
    GamePlay GameplayScript;
    public bool Male ,Female;
    private float SqrMag;
    public GameObject[] AttackCollider;
    // Use this for initialization
    void Start()
    {
        GameplayScript = FindObjectOfType<GamePlay>();
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        EnemyAnimator = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        EnemyRigdbody = GetComponent<Rigidbody>();

        follow = IsHit = Death = false;
        audiocheck = true;
    }

    // Update is called once per frame
    void Update()
    {
        // The hit reaction fires once per gotHit call because IsHit is cleared here, before the
        // chase and death checks below read it.
        if (IsHit == true && Death == false)
        {

            EnemyAnimator.SetBool("Run", false);
            EnemyAnimator.SetBool("KickPunch", false);
            EnemyAnimator.SetTrigger("Hit");
            if (once == true)
            {

                once = false;
            }
            IsHit = false;
        }
        if (Health > 0 && Death == false)
        {

            // The destination is refreshed every frame, but the agent only moves when a branch has
            // set a nonzero speed.
            agent.SetDestination(Player.position);
            Vector3 distance = Player.position - transform.position;
            float SqrMagDistance = distance.sqrMagnitude;
            // Squared distances: 500 is about 22.4 units, 50 about 7.1 units and 5 about 2.2, within
            // which the attack branch takes over. At or beyond 500 the agent stops and does not
            // attack.
            if (SqrMagDistance >= 500)
            {
                EnemyAnimator.SetBool("Run", false);
                EnemyAnimator.SetBool("KickPunch", false);
                agent.speed = 0;
            }
            else
            if (SqrMagDistance > 5 && SqrMagDistance < 50)
            {
                agent.speed = 5f;

                // Each SpiderFly pair cancels out, so this reduces to: not hit and the player's
                // height strictly inside 9–14, 29–32 or 35–38. For example, y = 30 makes the enemy
                // run, while y = 20 halts it.
                if ((!IsHit && FlyBehaviour.SpiderFly && Player.transform.position.y > 9f
                    && Player.transform.position.y < 14f)
                    || (!IsHit && !FlyBehaviour.SpiderFly && Player.transform.position.y > 9f
                    && Player.transform.position.y < 14f)
                    || (!IsHit && FlyBehaviour.SpiderFly && Player.transform.position.y >  29f
                    && Player.transform.position.y < 32f) || (!IsHit && !FlyBehaviour.SpiderFly
                    && Player.transform.position.y > 29f && Player.transform.position.y < 32f) ||
                    (!IsHit && FlyBehaviour.SpiderFly && Player.transform.position.y > 35f &&
                    Player.transform.position.y < 38f) || (!IsHit && !FlyBehaviour.SpiderFly
                    && Player.transform.position.y > 35f && Player.transform.position.y < 38f)
                    )
                {
                        EnemyAnimator.SetBool("Run", true);
                        EnemyAnimator.SetBool("KickPunch", false);
                }
                else
                {
                    agent.speed = 0f;
                    EnemyAnimator.SetBool("Run", false);
                    EnemyAnimator.SetBool("KickPunch", false);
                }

            }
            else if ((SqrMagDistance <= 5 && FlyBehaviour.SpiderFly) || (SqrMagDistance <= 3 && !FlyBehaviour.SpiderFly))
            {
                // Attack range is a squared distance of 5 (about 2.2 units) while SpiderFly is set
                // and 3 (about 1.7 units) otherwise. The agent halts and faces the player before
                // KickPunch is set.
                agent.speed = 0f;
                if (!IsHit || (SqrMagDistance > 5 && !FlyBehaviour.SpiderFly && (Player.position.y < 1f && SqrMagDistance <= 5)))
                {
                    transform.LookAt(Player.position);
                    EnemyAnimator.SetBool("Run", false);
                    EnemyAnimator.SetBool("KickPunch", true);
                }
                else
                {
                    EnemyAnimator.SetBool("Run", false);
                    EnemyAnimator.SetBool("KickPunch", false);
                }

            }
        }
        else if (Health <= 0 && !IsHit && !Death)
        {
            // Setting Death blocks this branch and the chase branch on later frames, and the
            // component also disables itself, so each enemy lowers TotalEnemy exactly once.
            IsHit = false;
            once = true;
            Death = true;
            agent.enabled = false;
            EnemyAnimator.SetBool("Run", false);
            EnemyAnimator.SetBool("KickPunch", false);
            DeathSoundpPlay();
            EnemyRigdbody.useGravity = true;
            // Direction 0 lays the capsule along the local X axis, and the centre and height are
            // changed to match.
            GetComponent<CapsuleCollider>().direction = 0;
            GetComponent<CapsuleCollider>().center = new Vector3(0f, 1.38f, 0f);
            GetComponent<CapsuleCollider>().height = 0.8f;
            EnemyAnimator.SetTrigger("Death");
            GetComponent<bl_MiniMapItem>().HideItem();
            GetComponent<PoliceMan>().enabled = false;
            Destroy(this.gameObject, 5);
            GameplayScript.TotalEnemy = GameplayScript.TotalEnemy - 1;
            // The pickup appears 2 units along world X and 1 unit above the enemy's position, with
            // the enemy's rotation.
            Instantiate(Money, new Vector3(transform.position.x + 2,
                (transform.position.y) + 1, transform.position.z), transform.rotation);

        }
    }

    /// <summary>
    /// Does nothing once Health is zero or below. audiocheck allows one immediate clip until a male
    /// enemy's HitSoundPlay or DeathSoundpPlay sets it back, while every call also schedules
    /// HitSoundPlay 2 seconds later.
    /// </summary>
    public void gotHit()
    {
        if (Health > 0)
        {
            IsHit = true;

            once = true;
            if (audiocheck)
            {

                HitAudioSource.PlayOneShot(Male ? HitSound : HitSoundF);
                audiocheck = false;
            }
            Invoke("HitSoundPlay", 2);
        }
    }
    public void HitSoundPlay()
    {

        if (Male == true)
        {
            audiocheck = true;
            HitAudioSource.PlayOneShot(HitSound);
        }
        else {
            HitAudioSource.PlayOneShot(HitSoundF);

        }
    }
    public void DeathSoundpPlay()
    {

        if (Male == true)
        {
            audiocheck = true;
            HitAudioSource.PlayOneShot(DeathSound);
        }
        else {
            HitAudioSource.PlayOneShot(DeathSoundF);

        }


    }
    /// <summary>
    /// AttackCollider must hold at least two entries; any entries past index 1 are left untouched.
    /// </summary>
    public void FncAttack(bool isOn)
    {
        AttackCollider[0].SetActive(isOn);
        AttackCollider[1].SetActive(isOn);
    }
}
