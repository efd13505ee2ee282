/*
 * Throws a rope at whatever the camera aims at and pulls the hit vehicle or enemy toward the
 * player along a ballistic arc. Rayhit is the entry point: it plays the throw animation, spends
 * one rope and raycasts from the camera. For a Cube or Enemy target, and only while RopeLate is
 * true, it then removes the target's Rigidbody and starts SimulateProjectile toward
 * LockPlayerLeftSide. RopeLate and the power button block another grab until the pulled object
 * comes within 3.8 units. Update drives the power slider through the repeating powerslider call
 * and keeps the line's start on this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Assertions;

public class Rope : MonoBehaviour
{
    Transform myTransform;
    Vector3 targetPos;
    public float Force;
    public GameObject Enemyt;
    public float MinDist = 0.2f;
    public float MoveSpeed = 2f;
    public LineRenderer lineRenderer;
    public RaycastHit hit;
    AimBehaviour AimBehaviourScript;
    public GameObject HandLaser;
    public Animator Anim;
    public Transform Projectile;
    public Transform ToHit;
    public bool OneTime;
    public GameObject Player, LockPlayerLeftSide, PlayerLeftSide;
    public float force = 1f;
    public float firingAngle = 45f;
    public float gravity = 9.8f;
    public bool RopeHit;
    public GameObject LineRope;
    public float targetPoss;
    newRopeBeh newRopeBehScript;
    public AudioSource Audiosource;
    public AudioClip CarClip, RopeClip, EnemyClip;
    /// <summary>
    /// True when a throw may grab a target. It is cleared on a grab and set again inside
    /// SimulateProjectile when the target comes within 3.8 units.
    /// </summary>
    bool RopeLate = true;
    crosshairR CrosshairScript;
    public GameObject FireParticle;
    public Transform CarPosition;
    GamePlay GamePlayScript;
    public Slider PowerSlider;
    bool Ropepower;
    public Button PowerButton;

    public bool EnemyBool;
    public EnemyAI EnemyAiScript;
    public bool IsSmoke;
    /// <summary>
    /// Static, so every Rope shares one count that outlives any single instance. Rayhit lowers it
    /// on every call, whether or not anything is grabbed.
    /// </summary>
    public static int RopeCount;
    public Text RopeCountText;
    // Use this for initialization
    void Start()
    {
        RopeCountText.text = RopeCount.ToString();
        OneTime = true;
        CrosshairScript = FindObjectOfType<crosshairR>();
        newRopeBehScript = FindObjectOfType<newRopeBeh>();
        AimBehaviourScript = FindObjectOfType<AimBehaviour>();
        myTransform = transform;
        lineRenderer = GetComponent<LineRenderer>();
        GamePlayScript = FindObjectOfType<GamePlay>();
        lineRenderer.enabled = false;

    }

    // Update is called once per frame
    void Update()
    {

        // Ropepower starts the power slider fill once per throw; it is cleared right away, and a
        // fill still running from the last throw is stopped, so only one repeating invoke runs.
        if (Ropepower)
        {

            CancelInvoke("powerslider");
            InvokeRepeating("powerslider", 0f, .01f);

            Ropepower = false;
        }

        // Exact float check on a full slider. Only the fill is cancelled, so a pending Up still
        // lowers the rope animation layer.
        if (PowerSlider.value == 100)
        {


            PowerSlider.value = 0;

            CancelInvoke("powerslider");
        }



        // OneTime is never set true again in this class, so this aim raycast from this object runs
        // only on the first aiming frame of the object's life.
        if (AimBehaviourScript.aim == true && OneTime == true)
        {

            Ray ray = new Ray(transform.position, Camera.main.transform.forward);
            if (Physics.Raycast(ray, out hit))
            {

                targetPos = hit.point;
                Enemyt = hit.collider.gameObject;
                lineRenderer.SetPosition(1, transform.position);

            }
            OneTime = false;

        }
        // The start point follows this object every frame, while the end point stays where Rayhit
        // or the aim ray placed it.
        lineRenderer.SetPosition(0, transform.position);
    }
    IEnumerator SimulateProjectile(Transform Enemie)
    {
        Projectile = Enemie;


        yield return new WaitForSeconds(.20f);


        // Adding a zero vector leaves the position as it is.
        Projectile.position = Projectile.position + new Vector3(0, 0, 0);

        float target_Distance = Vector3.Distance(Projectile.position, LockPlayerLeftSide.transform.position);


        // This holds the squared launch speed, from range = v²·sin(2θ)/g. For a 45° angle, g = 9.8
        // and a 10-unit distance it is 98, so Vx and Vy are both about 7.0 and flightDuration is
        // 10 / 7 ≈ 1.43 s.
        float projectile_Velocity = target_Distance / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);

        float Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
        float Vy = Mathf.Sqrt(projectile_Velocity) * Mathf.Sin(firingAngle * Mathf.Deg2Rad);

        float flightDuration = target_Distance / Vx;

        // The target faces the lock point, so the local-space Translate below moves it forward by
        // Vx and up by Vy minus g times the elapsed time, tracing the arc.
        Projectile.rotation = Quaternion.LookRotation(LockPlayerLeftSide.transform.position - Projectile.position);

        float elapse_time = 0;

        while (elapse_time < flightDuration)
        {


            targetPoss = Vector3.Distance(Projectile.position, LockPlayerLeftSide.transform.position);

            // Within 3.8 units the grab counts as finished: a new throw is allowed and the button
            // returns if ropes remain. The loop still runs until flightDuration has passed.
            if (targetPoss < 3.8)
            {
                RopeLate = true;
                // The button comes back only while ropes remain; after the last one it stays off.
                if (RopeCount > 0)
                {
                    PowerButton.interactable = true;
                }
                else
                {
                    PowerButton.interactable = false;
                }

                Projectile.LookAt(LockPlayerLeftSide.transform);



                if (EnemyBool == true)
                {
                    // On the first frame inside the 3.8 range the car clip plays once and a new
                    // Rigidbody replaces the one destroyed in Rayhit; the push goes on each frame.
                    if (Projectile.GetComponent<Rigidbody>() == null)
                    {
                        Carsound();
                        Projectile.gameObject.AddComponent<Rigidbody>();
                    }
                    Projectile.gameObject.GetComponent<Rigidbody>().AddForce(Projectile.forward * 500, ForceMode.Force);

                }

            }

            Projectile.Translate(0, (Vy - (gravity * elapse_time)) * Time.deltaTime, Vx * Time.deltaTime);

            // Elapsed time advances by frame time, so the arc takes about flightDuration seconds
            // at any frame rate.
            elapse_time += Time.deltaTime;
            yield return null;
        }

    }

    public void Up()
    {
        Anim.SetLayerWeight(2, 0);
        Anim.SetBool("RopeHit", false);

    }

    /// <summary>
    /// Puts rope animation layer 2 at full weight with RopeHit set, and schedules Up one second
    /// later to drop both back.
    /// </summary>
    public void Down()
    {
        Anim.SetLayerWeight(2, 1);

        Anim.SetBool("RopeHit", true);
        Invoke("Up", 1f);
    }

    /// <summary>
    /// The rope is spent and the animation plays even when the raycast misses or hits an object
    /// with some other tag.
    /// </summary>
    public void Rayhit()
    {
        Down();
        RopeCount--;
        RopeCountText.text = RopeCount.ToString();
     

        if (CrosshairScript.iscrosshair)
        {
            lineRenderer.enabled = true;
        }
        else
        {
            lineRenderer.enabled = false;
        }
        AimBehaviourScript.AimManagement();

        // This ray starts at the camera, whereas the aim ray in Update starts at this object.
        Ray ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
        if (Physics.Raycast(ray, out hit))
        {

            targetPos = hit.point;
            Enemyt = hit.collider.gameObject;
            // For vehicles, EnemyBool makes SimulateProjectile add a new Rigidbody and push the
            // vehicle forward once it arrives, and the vehicle's DestroyVehicle component is
            // switched on.
            if (hit.collider.tag == "Cube" && RopeLate == true)
            {
                IsSmoke = true;
                Ropepower = true;
                RopeThrowSound();
                lineRenderer.enabled = true;
                RopeLate = false;
                PowerButton.interactable = false;
                EnemyBool = true;
                lineRenderer.SetPosition(1, hit.point);
                StartCoroutine(SimulateProjectile(hit.collider.transform));
                // The lock point is copied once, at throw time, so the target flies to where the
                // player stood then.
                LockPlayerLeftSide.transform.position = PlayerLeftSide.transform.position;
                // With the Rigidbody gone, the coroutine's Translate calls alone move the target.
                Destroy(hit.collider.gameObject.GetComponent<Rigidbody>());
                hit.collider.gameObject.GetComponent<DestroyVehicle>().enabled = true;
            }
            else if (hit.collider.tag == "Enemy" && RopeLate == true)
            {
                // Enemies get EnemyBool false, so they are pulled with no push on arrival, and
                // their EnemyAI is told about the rope hit.
                EnemySound();
                EnemyBool = false;
                lineRenderer.SetPosition(1, hit.point);
                lineRenderer.enabled = true;
                StartCoroutine(SimulateProjectile(hit.collider.transform));

                LockPlayerLeftSide.transform.position = PlayerLeftSide.transform.position;
                Destroy(hit.collider.gameObject.GetComponent<Rigidbody>());
                hit.collider.gameObject.GetComponent<EnemyAI>().PlayerRopeHealth();

                Ropepower = true;
                PowerButton.interactable = false;

                RopeLate = false;


                RopeThrowSound();
            }
            // RopeCount was already lowered above, so using the last rope leaves the button off.
            if (RopeCount == 0)
            {
                PowerButton.interactable = false;
            }
        }
    }
    IEnumerator RopeOff()
    {
        yield return new WaitForSeconds(.8f);
        lineRenderer.enabled = false;
    }
    /// <summary>
    /// Fires three seconds after start and reads hit at that moment, not when the coroutine began.
    /// It parents two fire particles 1.5 units above that object and destroys the object 154 s
    /// later.
    /// </summary>
    IEnumerator FireStart()
    {
        yield return new WaitForSeconds(3f);
        GameObject Fire = Instantiate(FireParticle, new Vector3(hit.transform.position.x,
            hit.transform.position.y + 1.5f, hit.transform.position.z), Quaternion.identity);

        GameObject Fire2 = Instantiate(FireParticle, new Vector3(hit.transform.position.x + 1,
           hit.transform.position.y + 1.5f, hit.transform.position.z), Quaternion.identity);
        Fire.transform.parent = hit.collider.transform;
        Fire2.transform.parent = hit.collider.transform;
        Destroy(hit.collider.gameObject, 154f);

    }
    public void LineRendrerOff()
    {
        StartCoroutine(RopeOff());
    }

    public void RopeThrowSound()
    {
        Audiosource.PlayOneShot(RopeClip, .7f);
    }
    public void EnemySound()
    {
        Audiosource.PlayOneShot(EnemyClip, .7f);
    }
    public void Carsound()
    {
        Audiosource.PlayOneShot(CarClip, .7f);
    }


    /// <summary>
    /// Called every 0.01 s by Update's InvokeRepeating, but each call adds 25 times the current
    /// frame's deltaTime. Update resets the slider and stops the calls once the value equals
    /// exactly 100.
    /// </summary>
    void powerslider()
    {

        PowerSlider.value += 25 * Time.deltaTime;
    }

}
