/// <summary>
/// Airborne state that only watches for landing: once InputManager reports ground, it finishes
/// itself and hands control to the walk-and-run state.
/// </summary>
public class Falling : InterfaceMovement
{
    //Initializing variables and Get Componenets
    PlayerBlackBoard bb;
    InputManager im;
    //Interface functions
    public void Initialize(PlayerBlackBoard blackboard, InputManager manager) {
        bb = blackboard;
        im = manager;
    }
    public void Init() {
    }
    public void Movement() {
        if (im.isGrounded)
        {
            DeInit();
            bb.currentMoveType = bb.i_walkAndRun;
            bb.i_walkAndRun.Init();
            // Zeroes only vertical velocity on landing, so horizontal momentum carries over.
            bb.myRigidbody.velocity = new UnityEngine.Vector3(bb.myRigidbody.velocity.x, 0, bb.myRigidbody.velocity.z);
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
    public void DeInit() {
        // Marks the animator grounded, then uses AnimationSetter to turn off every listed animator
        // bool except Idle.
        bb.myAnimator.SetBool("isGrounded",true);
        im.AnimationSetter("Idle");
    }
}
