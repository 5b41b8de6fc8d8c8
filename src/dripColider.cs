/*
 * Handles the drip step. A collision with the object named dripPointer sets the controller's drip
 * flags. A coroutine then shows the bottle stand for four seconds before clearing the step and
 * enabling the oxygen button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class dripColider : MonoBehaviour
{
    public checkupController checkupSceneObjects;
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.transform.name == "dripPointer")
        {
            Debug.Log("colliding");
            checkupSceneObjects.dragDrip = false;
            checkupSceneObjects.moveDripOnPos = true;
            // Disabling the collider keeps a second collision from restarting the coroutine.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;

            StartCoroutine(finishDrip());
        }
    }

    IEnumerator finishDrip()
    {
        yield return new WaitForSeconds(1f);
        checkupSceneObjects.dripBottleStand.SetActive(true);
        checkupSceneObjects.dripPointer.SetActive(false);
        // The total wait is 1 + 4 = 5 s before the step is cleared.
        yield return new WaitForSeconds(4f);
        // The characters index is characterID - 1, so IDs start at 1.
        checkupSceneObjects.characters[GameManager.Instance.characterID - 1].transform.GetChild(1).gameObject.SetActive(false);
        checkupSceneObjects.StarParticles.SetActive(true);
        checkupSceneObjects.dripBtn.SetActive(false);
        checkupSceneObjects.dripPointer.SetActive(false);
        checkupSceneObjects.dripBottleStand.SetActive(false);
        // Showing oxyBtn and setting oxyPresable together open the next step.
        checkupSceneObjects.oxyBtn.SetActive(true);
        checkupSceneObjects.oxyPresable = true;
    }
}
