/*
 * Starts the ECG step when the object named stethoPointer collides. It sets the controller's flags
 * and swaps the stethoscope marker for the ECG machine. After one second, it starts the ECG trace
 * animation and sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class stethoColider : MonoBehaviour
{
    public checkupController checkupSceneObjects;
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.transform.name == "stethoPointer")
        {
            Debug.Log("colliding");
            checkupSceneObjects.dragStetho = false;
            checkupSceneObjects.moveStethoOnPos = true;
            // With its BoxCollider2D disabled, this object raises no more collisions, so the step
            // runs once.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            checkupSceneObjects.stethoPosition.SetActive(false);
            checkupSceneObjects.ecgMachine.SetActive(true);
            checkupSceneObjects.ecgMachineBack.SetActive(true);
            checkupSceneObjects.ecgCurrent.SetActive(true);
            StartCoroutine(showECGmachine());
        }
    }

    IEnumerator showECGmachine()
    {
        yield return new WaitForSeconds(1f);

        checkupSceneObjects.stethoPosition.SetActive(false);

        // The Animator is enabled only after the 1 s wait, so the trace starts a second after the
        // machine appears.
        checkupSceneObjects.ecgCurrent.GetComponent<Animator>().enabled = true;
        checkupSceneObjects.ecgCurrent.GetComponent<AudioSource>().Play();
    }
}
