/*
 * Starts the oxygen cylinder step when an object tagged termaC collides. It sets the controller's
 * flags, shows the cylinder and, after one second, shows steam and starts the needle animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class oxyColider : MonoBehaviour
{
    public checkupController checkupSceneObjects;
    void OnCollisionEnter2D(Collision2D other)
    {
        // Matches by tag, unlike the other colliders here, which match by object name.
        if (other.transform.tag == "termaC")
        {
            Debug.Log("colliding");
            checkupSceneObjects.dragOxy = false;
            checkupSceneObjects.moveOxyOnPos = true;
            checkupSceneObjects.oxyCylinder.SetActive(true);
            // Disabling the collider makes the step fire once.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;

            StartCoroutine(showOxySteam());
        }
    }

    IEnumerator showOxySteam()
    {
        yield return new WaitForSeconds(1f);
        checkupSceneObjects.oxySteam.SetActive(true);
        checkupSceneObjects.CylinderNeedle.GetComponent<Animator>().enabled = true;
    }
}
