/*
 * Turns keyboard input into rigidbody forces, jumps, wall jumps, respawns and animator values. It
 * also runs a repeating ground check that picks the air or ground state and sets global gravity.
 * PlayerController.Update calls InputKeys each frame, right after the current state's StateInputs,
 * and calls RotationFix when the player is not wallrunning. State switches go through
 * bb.currentMoveType: DeInit the old state, assign the new one, then Init it. Jump flags reset
 * only when the ground check finds ground or Poderes reports wallrunning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InputManager : MonoBehaviour
{
    private PlayerBlackBoard bb;
    public bool isGrounded;

    private bool isGroundedSwitcher;

    private float X_Rot;
    private float Z_Rot;


    public float rotationSpeed = 1f;

    public Vector3 InputVector;
    public float currentSpeed;
    [HideInInspector]
    public float turnSpeed;
    public float PlayerMovementSPeed;
    public float PlayerMAXMovementSPeed = 1f;
    
    public float Friction = 1f;
    public float FEforce;
    public float LEForce;
    public float BEForce;

    [HideInInspector]
    public Vector3 MovementDirection;

    [HideInInspector]
    private Rigidbody rbd;

    public bool isRunning;

    private RaycastHit sphereHit;

    private Transform pltrans;

    public Vector3 m_movementDirection;


    public float gravtyAcceleration;

    public Vector3 originalGravity;
    public Vector3 currentGravity;


    bool justJumped;
    bool doubleJumped;

    public bool wallrunJustRotated;
    public bool wallrunJustRotatedMemo;

    public float m_WalkSoundCounter;
    public float m_WalkSoundMaximum = 0.5f;

    void Awake() {
        bb = GetComponent<PlayerBlackBoard>();
        originalGravity = Physics.gravity;

        // Replaces any inspector value; starting the counter at the maximum lets the first
        // grounded W step play its sound at once.
        m_WalkSoundMaximum = 0.35f;
        m_WalkSoundCounter = m_WalkSoundMaximum;
    }
    void Start()
    {
        // Expects bb.myRigidbody to be set already, either in the inspector or by
        // PlayerBlackBoard.Start; Unity does not fix the order of Start calls between components.
        rbd = bb.myRigidbody;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        StartCoroutine(Grounded());
        pltrans = bb.playerTransform;
    }
    void FixedUpdate() {
        bb.myRigidbody.position = transform.position;

    }

    public void InputKeys() {
        m_WalkSoundCounter += Time.deltaTime;
        if (Input.GetKeyDown(KeyCode.W))
        {
            // Key-press burst divided by current speed: FEforce 100 at speed 5 gives 20. Speeds
            // under 0.1 divide by 10 instead, so a standing start gives 10 and zero speed is never
            // a divisor.
            rbd.AddForce(pltrans.forward * FEforce / (rbd.velocity.magnitude < 0.1f ? 10f: rbd.velocity.magnitude));
        }
        if (Input.GetKeyDown(KeyCode.A))
        {
            
            rbd.AddForce(-pltrans.right * LEForce / (rbd.velocity.magnitude < 0.1f ? 10f : rbd.velocity.magnitude));
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            rbd.AddForce(pltrans.right * LEForce / (rbd.velocity.magnitude < 0.1f ? 10f : rbd.velocity.magnitude));
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            rbd.AddForce(-pltrans.forward * BEForce / (rbd.velocity.magnitude < 0.1f ? 10f : rbd.velocity.magnitude));
        }
        if (Input.GetKey(KeyCode.W))
        {
            // Held keys add up here; the sum is normalized before use, so W with D pushes as hard
            // as W alone and opposite keys cancel out.
            MovementDirection += pltrans.forward;
            if (m_WalkSoundCounter >= m_WalkSoundMaximum && isGrounded)
            {
                SoundManager.Instance.PlaySound("Run", transform.position, 0.08f);
                m_WalkSoundCounter = 0;
            }
            bb.myAnimator.SetFloat("Velocity", Mathf.Clamp(Time.deltaTime * 2, 0, 1));
        }
        else
        {
            bb.myAnimator.SetFloat("Velocity", Mathf.Clamp(Time.deltaTime * -5,0 , 1));
        }
        if (Input.GetKey(KeyCode.A))
        {
            MovementDirection -= pltrans.right;
        }
        if (Input.GetKey(KeyCode.D))
        {
            MovementDirection += pltrans.right;
        }
        if (Input.GetKey(KeyCode.S))
        {
            MovementDirection -= pltrans.forward;
        }


        // Adds rigidbody speed and clamps to 0..1, so any speed of 1 or more shows full Velocity;
        // this overwrites what WalkAndRun.StateInputs set earlier in the same frame.
        bb.myAnimator.SetFloat("Velocity", Mathf.Clamp(bb.myAnimator.GetFloat("Velocity") + rbd.velocity.magnitude, 0, 1));


        if (Input.GetKey(KeyCode.W) == false && Input.GetKey(KeyCode.S) == false && Input.GetKey(KeyCode.D) == false && Input.GetKey(KeyCode.A) == false)
        {
            // With no movement key held, velocity loses deltaTime × Friction of itself each frame,
            // so Friction 1 at deltaTime 0.02 removes 2%.
            rbd.velocity -= rbd.velocity * Time.deltaTime * Friction;

        }
        else
        {
            // Above PlayerMAXMovementSPeed velocity is damped but force is still added, so the cap
            // is soft rather than a hard limit.
            if (rbd.velocity.magnitude <= PlayerMAXMovementSPeed)
            {
                rbd.AddForce(MovementDirection.normalized * currentSpeed * Time.deltaTime);


            }
            else
            {
                rbd.velocity -= rbd.velocity * Time.deltaTime * Friction;
                rbd.AddForce(MovementDirection.normalized * currentSpeed * Time.deltaTime);

            }
        }
        MovementDirection = Vector3.zero;

        if (Input.GetKeyDown(KeyCode.R))
        {
            Respawn();
        }
        if (Input.GetKeyDown(KeyCode.U))
        {
            bb.respawnPos.transform.position = bb.playerTransform.transform.position;
        }
        if ((Input.GetKeyDown(KeyCode.Space) && isGrounded) || (Input.GetKeyDown(KeyCode.Space) && !isGrounded && bb.powa.doubleJumpActive))
        {
            Jump();
        }
        if (Input.GetKeyDown(KeyCode.Space) && bb.powa.wallJumpingActive && bb.powa.wallrunning)
        {
            bb.powa.walljumping = true;
            // Impulse upward plus along powa.hit.normal, which is the surface normal from the last
            // wall ray that Poderes.Wallrun stored.
            bb.myRigidbody.AddForce(new Vector3(0, bb.WallJumpYvalue, 0) + bb.powa.hit.normal * bb.WallJumpXZvalue, ForceMode.Impulse);
            bb.currentMoveType.DeInit();
            bb.currentMoveType = bb.i_jumping;
            bb.i_jumping.Init();
        }
    }
    /// <summary>
    /// Moves the player to the respawn object, clears rotation and velocity, then spends a life;
    /// GameOver is called once lives reach 0 or less.
    /// </summary>
    public void Respawn ()
    {
        bb.playerTransform.position = bb.respawnPos.transform.position;
        bb.playerTransform.rotation = Quaternion.Euler(Vector3.zero);
        bb.myRigidbody.velocity = Vector3.zero;
        bb.lives--;
        if(bb.lives <= 0)
        {
            LevelManager.GetInstance().GameOver();
        }
    }
    /// <summary>
    /// On a ground press the first block jumps and sets justJumped, and the second block then fails
    /// its !isGrounded check, so one press never does both. A later airborne press can double jump.
    /// </summary>
    void Jump() {
        if (justJumped == false && !bb.powa.wallrunning)
        {
            bb.myRigidbody.AddForce(new Vector3(0, bb.JumpForce, 0));
            SoundManager.Instance.PlaySound("Jump", transform.position);
            justJumped = true;
        }
        if(justJumped == true && bb.powa.doubleJumpActive && doubleJumped == false && !isGrounded && !bb.powa.wallrunning)
        {
            Vector3 initialSpeed = bb.myRigidbody.velocity;
            // Restores normal gravity and zeroes vertical speed, so the double jump lifts the same
            // amount however fast the player was falling; JumpForce 400 gives 100.
            currentGravity = originalGravity;
            bb.myRigidbody.velocity = new Vector3(bb.myRigidbody.velocity.x, 0, bb.myRigidbody.velocity.z);
            bb.myRigidbody.AddForce(new Vector3(initialSpeed.x, bb.JumpForce / 4f , initialSpeed.z));
            doubleJumped = true;
            bb.currentMoveType.DeInit();
            bb.currentMoveType = bb.i_jumping;
            bb.i_jumping.Init();
        }
        
    }
    public void SetWalljumpFalse() { 
        bb.powa.walljumping = false;
    }
    public void RotationFix() {
        // RotateTowards turns the player at most rotationSpeed degrees per call toward the
        // camera's yaw and roll.
        pltrans.rotation = Quaternion.RotateTowards(pltrans.rotation, Quaternion.Euler(0f, Camera.main.transform.rotation.eulerAngles.y, Camera.main.transform.rotation.eulerAngles.z), rotationSpeed);
    }
    public void RotationWallrun() {
        
        if(wallrunJustRotated= !wallrunJustRotatedMemo)
        {
            if (bb.powa.isWallruningRight)
            {
                pltrans.transform.rotation = Quaternion.Euler(pltrans.transform.rotation.eulerAngles.x, pltrans.transform.rotation.eulerAngles.y, pltrans.transform.rotation.eulerAngles.z + 90);
            }
            else
            {
                pltrans.transform.rotation = Quaternion.Euler(pltrans.transform.rotation.eulerAngles.x, pltrans.transform.rotation.eulerAngles.y, pltrans.transform.rotation.eulerAngles.z - 90);
            }
            wallrunJustRotated = wallrunJustRotatedMemo;
        }
    }
    
    IEnumerator Grounded () {
        // Casts a sphere of radius 0.7 down from 1 unit above the player, reaching 1 unit; any hit
        // counts as grounded.
        isGrounded = Physics.SphereCast(bb.playerTransform.position + (Vector3.up * 1f), .7f, -Vector3.up, out sphereHit, 1f);
        yield return new WaitForSeconds(Time.fixedDeltaTime);
        // StartCoroutine runs the new copy up to its first yield at once, so isGrounded is freshly
        // recast before the checks below read it.
        StartCoroutine(Grounded());
        // Airborne and not wallrunning: switch to jumping unless already there, and gravity grows
        // each tick. For example, gravtyAcceleration 10 at deltaTime 0.02 adds 0.2 downward per
        // tick.
        if (!isGrounded && !bb.powa.wallrunning)
        {
            currentSpeed = bb.AirMovementSpeed;
            if(bb.currentMoveType != bb.i_jumping)
            {
                bb.currentMoveType.DeInit();
                bb.currentMoveType = bb.i_jumping;
                bb.i_jumping.Init();
            }
            currentGravity = currentGravity + (Vector3.down * gravtyAcceleration * Time.deltaTime);
        }
        else
        {
            justJumped = false;
            currentGravity = originalGravity;
            doubleJumped = false;
            bb.powa.walljumping = false;
            if (Physics.Raycast(bb.playerTransform.position + Vector3.up * 1f, Vector3.down, out sphereHit, 1f))
            {
                // A surface tagged Atachao becomes the parent of both the player and the camera,
                // so they move along with it.
                if (sphereHit.collider.gameObject.tag == "Atachao")
                {
                    Debug.Log("IEEEEEEEIEEEEEEIEEEEIEIE ");
                    bb.playerTransform.parent = sphereHit.collider.gameObject.transform;
                    bb.myCamera.transform.parent = sphereHit.collider.gameObject.transform;
                }
            }

        }
        // Physics.gravity is scene-wide, so this sets gravity for every rigidbody, not just the
        // player.
        Physics.gravity = currentGravity;
    }

    /// <summary>
    /// Sets every listed animator bool to false except the one equal to currentAnimation; a name
    /// not in the list leaves all of them false.
    /// </summary>
    public void AnimationSetter(string currentAnimation) {
        for (int i = 0; i < bb.animations.GetLength(0); i++)
        {
            if (bb.animations[i] != currentAnimation)
            {
                bb.myAnimator.SetBool(bb.animations[i], false);
            }
            else
            {
                bb.myAnimator.SetBool(currentAnimation, true);
            }
        }
    }
}
