/*
 * Reacts to a 2D collision with the object named injectionPointer by playing the injection
 * animation and sound. After two seconds, it shows balloons and the next button through the shared
 * checkupController references.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InjectionColider : MonoBehaviour
{
    public checkupController checkupSceneObjects;
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.transform.name == "injectionPointer")
        {
            Debug.Log("colliding");
            checkupSceneObjects.dragInj = false;
            checkupSceneObjects.injPointer.SetActive(false);
            // Disabling this BoxCollider2D stops further collisions, so the sequence starts once.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            checkupSceneObjects.injection.GetComponent<Animator>().enabled = true;
            checkupSceneObjects.injection.GetComponent<Animator>().Play("injectionPerforming");
            checkupSceneObjects.injection.GetComponent<AudioSource>().Play();
            StartCoroutine(finishInjection());
        }
    }
    IEnumerator finishInjection()
    {
        yield return new WaitForSeconds(2f);
        checkupSceneObjects.balloons.SetActive(true);
        checkupSceneObjects.nextBtn.SetActive(true);
        checkupSceneObjects.injection.SetActive(false);
        // characterID is used as 1-based: ID 3 selects characters[2], whose second child is
        // hidden.
        checkupSceneObjects.characters[GameManager.Instance.characterID - 1].transform.GetChild(1).gameObject.SetActive(false);

    }
}
