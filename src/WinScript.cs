/*
 * Calls LevelManager's Win when a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class WinScript : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            LevelManager.GetInstance().Win();
        }
    }
}
