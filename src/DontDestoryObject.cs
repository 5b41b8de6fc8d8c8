using UnityEngine;

/// <summary>
/// Keeps the first instance alive across scene loads; any later copy destroys its whole GameObject.
/// </summary>
public class DontDestoryObject : MonoBehaviour
{
    private static DontDestoryObject _instance;

    private void Awake()
    {
        //if we don't have an [_instance] set yet
        if (!_instance)
        {
            _instance = this;
            // Passing the component keeps its GameObject, and so the whole object, across loads.
            DontDestroyOnLoad(this);
        }
        //otherwise, if we do, kill this thing
        else
        {
            if (this != _instance)
                Destroy(this.gameObject);
        }
    }


    private void Update() 
    {



    }

}
