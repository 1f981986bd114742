/*
 * Declares a player movement contract that takes a blackboard and input manager and handles Unity
 * trigger collisions.
 */
using UnityEngine;

public interface InterfaceMovement
{
    public void Initialize(PlayerBlackBoard blackboard, InputManager manager);
    public void Init();
    public void Movement();
    public void StateInputs();
    /// <summary>
    /// These signatures match Unity's trigger callback messages.
    /// </summary>
    public void OnTriggerEnter(Collider other);
    public void OnTriggerStay(Collider other);
    public void OnTriggerExit(Collider other);
    public void DeInit();
}
