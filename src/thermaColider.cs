/*
 * Reacts once to a collision with an object tagged termaC: it clears dragTherma and sets
 * moveThermaOnPos on the shared checkupController, then turns on its temprature object after a
 * one-second wait.
 */
using System.Collections;
using UnityEngine;

public class thermaColider : MonoBehaviour
{
    public checkupController checkupSceneObjects;
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.transform.tag == "termaC")
        {
            checkupSceneObjects.dragTherma = false;
            checkupSceneObjects.moveThermaOnPos = true;
            // One-shot, so the reading starts only once.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;

            StartCoroutine(showTemprature());
        }
    }

    IEnumerator showTemprature()
    {
        yield return new WaitForSeconds(1f);
        checkupSceneObjects.temprature.SetActive(true);
    }
}
