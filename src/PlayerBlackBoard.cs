/*
 * Shared per-player data hub holding component references, tuning values and the current movement
 * state; PlayerController, InputManager, Poderes and the states read and write it. Awake fetches
 * sibling components, creates the WalkAndRun and Jumping states, gives each this blackboard and
 * the InputManager, and makes walk-and-run current. Start makes sure a Rigidbody exists and then
 * initializes that state.
 */
using UnityEngine;
public class PlayerBlackBoard : MonoBehaviour
{
    //Get Components
    [HideInInspector]public PlayerController playerController;
    [HideInInspector]public InputManager inputManager;
    [HideInInspector]public Poderes powa;
    [HideInInspector]public Transform playerTransform;
    //References
    [HideInInspector]public WalkAndRun i_walkAndRun;
    [HideInInspector]public Jumping i_jumping;

    [HideInInspector]public InterfaceMovement currentMoveType;
    
    
    /// <summary>
    /// Animator bool names that InputManager.AnimationSetter toggles; the list is empty by default,
    /// in which case it sets nothing.
    /// </summary>
    public string[] animations = new string[0];

    //Serializable Variables
    public GameObject respawnPos;
    public Rigidbody myRigidbody;
    public Animator myAnimator;
    public GameObject myCamera;
    [SerializeField] public float WalkSpeedMultiplier;
    [SerializeField] public float MaxWalkSpeed;
    [SerializeField] public float RunSpeedMultiplier;
    [SerializeField] public float MaxRunSpeed;

    [SerializeField] public float JumpForce;
    public float WallJumpYvalue;
    public float WallJumpXZvalue;
    [SerializeField] public float AirMovementSpeed;
    [SerializeField, Tooltip("Es el angulo necesario entre donde esta mirando el jugador y el input que recibe para que empiece a moverse")] public float AngleInputVsFacingToMove;
    [SerializeField] public float WalkTurnSpeed;
    [SerializeField] public float JumpTurnSpeed;

    /// <summary>
    /// Slow-motion budget in seconds, which Poderes drains while time is slowed and refills
    /// afterward.
    /// </summary>
    public float TotalamountOfSlowTIme;
    public float CurrentamountOfSlowTime;

    public int lives;
    //Functions
    void Awake()
    {
        //Get Components
        inputManager = GetComponent<InputManager>();
        powa = GetComponent<Poderes>();
        playerTransform = GetComponent<Transform>();
        //Referencias
        i_walkAndRun = new WalkAndRun();
        i_jumping = new Jumping();


        i_walkAndRun.Initialize(this, inputManager);
        i_jumping.Initialize(this, inputManager);
        //Interface current variable for state machine.
        currentMoveType = i_walkAndRun;
    }
    void Start()
    {
        // Adds a Rigidbody when none exists; in either case this overwrites the myRigidbody
        // reference set in the inspector.
        if (GetComponent<Rigidbody>() == null)
        {
            myRigidbody = gameObject.AddComponent(typeof(Rigidbody)) as Rigidbody;
        }
        else
        {
            myRigidbody = GetComponent<Rigidbody>();
        }





        i_walkAndRun.Init();
    }
}
