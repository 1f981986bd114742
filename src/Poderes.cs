/*
 * Player powers, each gated by its own flag: wallrunning on side walls, a timed speed boost and
 * mouse-held slow motion. Update runs Wallrun, then SpeedBoost, then the slow-time logic every
 * frame. Wallrun writes wallrunning, isWallruningRight and hit, which InputManager and
 * PlayerController read for wall jumps, ground handling and facing rotation.
 */
using UnityEngine;

public class Poderes : MonoBehaviour
{
    private PlayerBlackBoard bb;
    private InputManager im;

    public bool doubleJumpActive; 
    public bool wallrunActive;
    public bool wallrunning;
    public bool speedBoostActive;
    public bool activatedspeed;
    public bool activateSpeedBoost;
    public bool wallJumpingActive;
    public bool walljumping;
    public bool teletransportActive;
    public bool teletransporting;

    public float timeSpeedBoosted;

    private Ray ray;
    public RaycastHit hit;
    public bool isWallruningRight;
    public bool enteredWallrun;
    private bool rotated;

    
    void Awake()
    {
        bb = GetComponent<PlayerBlackBoard>();
        im = GetComponent<InputManager>();

    }
    void Start()
    {

    }
    private void FixedUpdate()
    {
    }
    public void Update()
    {

        Wallrun();
        SpeedBoost();
        // Holding the left button halves timeScale while budget remains, and because
        // Time.deltaTime is scaled too, the budget drains at half the real-time rate. Once
        // released, the budget refills at twice deltaTime until it passes the total.
        if (Input.GetMouseButton(0) && bb.CurrentamountOfSlowTime >= 0)
        {

            Time.timeScale = 0.5f;
            bb.CurrentamountOfSlowTime -= Time.deltaTime; 
        }
        else
        {
            Time.timeScale = 1;
            if (bb.CurrentamountOfSlowTime <= bb.TotalamountOfSlowTIme)
            {
                bb.CurrentamountOfSlowTime += Time.deltaTime * 2;
            }
        }

        

    }
    public void Wallrun()
    {

        if (wallrunActive)
        {
            // Airborne, with a wall within 0.5 units on the local right, not wall jumping and not
            // already rolled: vertical speed is zeroed and the body rolls +90 degrees and turns 20
            // degrees.
            if (!im.isGrounded && Physics.Raycast(transform.position, transform.TransformDirection(Vector3.right), out hit, .5f) && !walljumping && !rotated)
            {

                bb.myRigidbody.velocity = new Vector3(bb.myRigidbody.velocity.x, 0, bb.myRigidbody.velocity.z);
                wallrunning = true; isWallruningRight = true;

                if (!rotated)
                {
                    
                    bb.playerTransform.rotation = Quaternion.Euler(bb.playerTransform.rotation.eulerAngles.x, bb.playerTransform.rotation.eulerAngles.y - 20, bb.playerTransform.rotation.eulerAngles.z + 90);
                rotated = true;
                    
                }
            }
            else if (!im.isGrounded && Physics.Raycast(transform.position, transform.TransformDirection(Vector3.left), out hit, .5f) && !walljumping && !rotated)
            {
                bb.myRigidbody.velocity = new Vector3(bb.myRigidbody.velocity.x, 0, bb.myRigidbody.velocity.z);
                wallrunning = true; isWallruningRight = false;

                if (!rotated)
                {
                    bb.playerTransform.rotation = Quaternion.Euler(bb.playerTransform.rotation.eulerAngles.x, bb.playerTransform.rotation.eulerAngles.y + 20, bb.playerTransform.rotation.eulerAngles.z - 90);
                    rotated = true;
                }

            }
            else
            {
                // Once rolled, the local down ray keeps checking for a surface within 1 unit and
                // holds vertical speed at zero while it finds one. RotationFix turns the body back
                // toward the camera's rotation once wallrunning is false.
                if (rotated)
                {
                    im.AnimationSetter("Idle");
                    if (!im.isGrounded && Physics.Raycast(transform.position, transform.TransformDirection(Vector3.down), out hit, 1f) && !walljumping)
                    {
                        bb.myRigidbody.velocity = new Vector3(bb.myRigidbody.velocity.x, 0, bb.myRigidbody.velocity.z);
                        wallrunning = true;
                    }
                    else
                    {
                        rotated = false;
                    }
                }
                else
                {
                    rotated = false;
                    wallrunning = false;
                }

            }
        }
    }
    public void SpeedBoost()
    {
        if (speedBoostActive)
        {
            // Consumes the request flag and scales currentSpeed by 1.4, so 10 becomes 14; after 2
            // seconds it is divided by 1.4 again. Between 1.5 and 2 seconds the main camera's
            // field of view shrinks by 20 degrees per second, about 10 in all.
            if (activateSpeedBoost && !activatedspeed) {
                activateSpeedBoost = false;
                im.currentSpeed = im.currentSpeed * 1.4f;
                activatedspeed = true;
            }
            if (activatedspeed) {
                timeSpeedBoosted += Time.deltaTime;
                if (timeSpeedBoosted > 1.5f)
                {
                    Camera.main.fieldOfView -= Time.deltaTime * 20;
                }
                if (timeSpeedBoosted > 2) {
                    timeSpeedBoosted = 0;
                    im.currentSpeed = im.currentSpeed / 1.4f;
                    activatedspeed = false;
                }
            }
        }
    }
}
