/*
 * Spins this object and casts a ray along its facing each frame, with a range set by the stored
 * level number. When the ray hits an object tagged Player or Police, it turns on the EnemyAI on
 * the parent object.
 */
using UnityEngine;

public class RaycastEmitter : MonoBehaviour {
    private Vector3 targetDir;

    private void Start() {}

// Update is called once per frame
    private void Update() {
        // Turns 500 degrees per second about the local up axis.
        transform.Rotate(Vector3.up*Time.deltaTime*500);
        targetDir = transform.forward;
        RaycastHit hit;
        float laserDist;
        // Levels below 7 get a 100-unit ray, so level 6 uses 100 and level 7 uses 350.
        if (PlayerPrefs.GetInt("SelectLevel") < 7)
            laserDist = 100f;
        else
            laserDist = 350;

        if (Physics.Raycast(transform.position, targetDir, out hit, laserDist)) {
            Vector3 incidenceVector = hit.point - transform.position; // Vector going into the collision point. 
            // The reflected ray is only drawn, not cast again.
            Vector3 reflection = Vector3.Reflect(incidenceVector, hit.normal);
            Debug.DrawLine(transform.position,hit.point, Color.red);
            Debug.DrawRay(hit.point, reflection, Color.green);
            if (hit.collider.tag == "Player" || hit.collider.tag == "Police") {
                // The EnemyAI is read from the parent object, not this one.
                EnemyAI enemyAI = gameObject.transform.parent.gameObject.GetComponent<EnemyAI>();
                enemyAI.enabled = true;
            }
        }
    }
}
