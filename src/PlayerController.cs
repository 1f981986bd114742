/*
 * Drives the player each frame and reacts to trigger volumes. Update runs the current state's
 * StateInputs, then InputManager.InputKeys, then RotationFix unless Poderes reports wallrunning,
 * and finally the state's Movement. This order means speeds set by the state are in place before
 * forces are applied.
 */
using System.Collections;
using UnityEngine;

public class PlayerController : MonoBehaviour {
    //Get Componenets
    PlayerBlackBoard bb;
    InputManager inputManager;

    private float currentVelocity;
    private float acceleration;

    public float timeToRotate;
    public float timeRotated;
    public GameObject rotObject;
    private bool rotating;

    
    private void Start() {
        bb = GetComponent<PlayerBlackBoard>();
        inputManager = GetComponent<InputManager>();
    }
    private void Update() {
        bb.currentMoveType.StateInputs();
        inputManager.InputKeys();
        if (!bb.powa.wallrunning)
        {
            inputManager.RotationFix();
        }else
        {
            Debug.Log("wallrunning");
        }
        
        bb.currentMoveType.Movement();
    }

    IEnumerator TimeRunning() {
        if (rotating)
        {
            timeRotated += Time.deltaTime;
            if (timeRotated >= timeToRotate)
            {
                rotating = false;
                timeRotated = 0;
            }
        }

        yield return new WaitForSeconds(Time.deltaTime);
    }

    void AngleToRotate(string xyz) {
        
        currentVelocity = Mathf.Sin(timeRotated * 180f * Mathf.PI * 180f);
    }
    
    private void OnTriggerEnter(Collider other) {
        // Entering a Checkpoint trigger makes it the respawn object; entering a MUERTEE trigger
        // calls Respawn, which also costs a life.
        if(other.gameObject.tag == "Checkpoint")
        {
            bb.respawnPos = other.gameObject;
        }
        if (other.gameObject.tag == "MUERTEE")
        {           
            inputManager.Respawn();      
        }
    }
}
