/*
 * Activates all eight assigned GameObjects when a collider tagged Player enters this trigger;
 * objects that are already active stay as they are.
 */
using UnityEngine;

public class Rascacielos_Trigger : MonoBehaviour
{
    public GameObject m_rascacielo;
    public GameObject dos;
    public GameObject tres;
    public GameObject a;
    public GameObject w;
    public GameObject q;
    public GameObject e;
    public GameObject r;

    void OnTriggerEnter(Collider other)
    {
        // An unassigned field makes SetActive throw before the remaining objects are activated.
        if (other.tag == "Player")
        {
            m_rascacielo.SetActive(true);
            dos.SetActive(true);
            tres.SetActive(true);
            a.SetActive(true);
            w.SetActive(true);
            q.SetActive(true);
            e.SetActive(true);
            r.SetActive(true);
        }
    }
}
