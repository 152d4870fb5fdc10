using UnityEngine;

/// <summary>
/// While enabled, sends this enemy's NavMeshAgent to the object tagged Destination.
/// </summary>
public class EnemyAI : MonoBehaviour
{
    void Update()
    {
        GetComponent<NavMeshAgent>().SetDestination(GameObject.FindGameObjectWithTag("Destination").transform.position);
    }
}
