/// <summary>
/// Ground movement state: each frame StateInputs reads the Run axis and sets
/// InputManager.currentSpeed to the walk or run multiplier. It sends speed divided by the matching
/// maximum to the animator, so speed 3 with MaxWalkSpeed 6 gives 0.5. Init restores walk speed and
/// the Idle animation when the state is entered.
/// </summary>
public class WalkAndRun : InterfaceMovement
{
    //Initializing variables and Get Componenets
    PlayerBlackBoard bb;
    InputManager im;
    //Private variables
    bool isRunning;
    float InputMagnitude;
    public UnityEngine.RaycastHit rayPullPush;
    //Interface functions
    public void Initialize(PlayerBlackBoard blackboard, InputManager manager) {
        bb = blackboard;
        im = manager;
    }
    public void Init()
    {
        im.currentSpeed = bb.WalkSpeedMultiplier;
        im.AnimationSetter("Idle");
    }
    public void Movement() {    

    }

    public void StateInputs() {
        isRunning = UnityEngine.Input.GetAxis("Run") > 0;
        if (!isRunning)
        {
             // A maximum speed of zero makes this value infinity or NaN.
             InputMagnitude = bb.myRigidbody.velocity.magnitude/ bb.MaxWalkSpeed;
            
            im.currentSpeed = bb.WalkSpeedMultiplier;
        }
        else
        {
            InputMagnitude = bb.myRigidbody.velocity.magnitude / bb.MaxRunSpeed;
            im.currentSpeed = bb.RunSpeedMultiplier;
        }
        bb.myAnimator.SetFloat("Velocity", InputMagnitude);
    }

    public void OnTriggerEnter(UnityEngine.Collider other) {
    }
    public void OnTriggerStay(UnityEngine.Collider other) {
    }
    public void OnTriggerExit(UnityEngine.Collider other) {
    }
    public void DeInit() {

    }
}
