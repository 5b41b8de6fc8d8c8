/*
 * Keeps the first instance alive across scene loads and destroys the GameObject of each later
 * duplicate.
 */
using UnityEngine;

public class DontDestoryObjectPopUp : MonoBehaviour 
{
private static DontDestoryObjectPopUp _instance;

	void Awake () 
	{
		if(_instance==null)
		{
		_instance= this;
		DontDestroyOnLoad(this);
		}
		else if (this != _instance)
		{
		Destroy (this.gameObject);
		}

	}
}
