// Stand-in for 2D Toolkit, written from its calls in the game's scripts: a sprite with a colour and
// a sprite name, a text mesh, a camera zoom, and the two tap components that send their message
// to their target object when tapped.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public Color color = Color.white;
    public string spriteName = "";
    public void SetSprite(string name) { spriteName = name; }
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
}

public class tk2dCamera : MonoBehaviour
{
    public float ZoomFactor = 1f;
}

public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName = "";

    void OnMouseUpAsButton()
    {
        if (targetObject != null) targetObject.SendMessage(messageName, gameObject);
    }
}

public class tk2dUIItem : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName = "";

    void OnMouseUpAsButton()
    {
        if (targetObject != null) targetObject.SendMessage(messageName, this);
    }
}
