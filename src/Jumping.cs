/// <summary>
/// Airborne movement state: Init switches to air speed and the Jumping animation, and Movement sets
/// Falling once the player descends. Movement returns to walk-and-run on landing, and DeInit clears
/// both animator flags. InputManager's ground check enters this state whenever the player leaves
/// the ground without wallrunning.
/// </summary>
public class Jumping : InterfaceMovement
{
    //Initializing variables and Get Componenets
    PlayerBlackBoard bb;
    InputManager im;
    //Private variables
    bool alreadyJumped;
    float jumpingAnimationSet;
    //Interface functions
    public void Initialize(PlayerBlackBoard blackboard, InputManager manager) {
        bb = blackboard;
        im = manager;
    }
    public void Init()
    {
        alreadyJumped = false;
        im.currentSpeed = bb.AirMovementSpeed;
        bb.myAnimator.SetBool("Jumping", true);
    }
    public void Movement() {
        if(bb.myRigidbody.velocity.y < 0 && !im.isGrounded)
        {
            bb.myAnimator.SetBool("Falling", true);
        }
        // On landing, DeInit runs before the state switch, so both animator flags are already
        // cleared.
        if (im.isGrounded)
        {
            DeInit();
            bb.currentMoveType = bb.i_walkAndRun;
            bb.i_walkAndRun.Init();
        }

    }

    public void StateInputs() {
    }
    public void OnTriggerEnter(UnityEngine.Collider other) {
    }
    public void OnTriggerStay(UnityEngine.Collider other) {
    }
    public void OnTriggerExit(UnityEngine.Collider other) {
    }
    public void DeInit()
    {
        alreadyJumped = false;
        bb.myAnimator.SetBool("Jumping", false);
        bb.myAnimator.SetBool("Falling", false);
    }
}
