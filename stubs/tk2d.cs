// Stand-in for the 2D Toolkit plug-in: a sprite's colour and a button that sends its message when pressed.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color { get; set; } = Color.white;
}

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;
	public void Press() { if (targetObject && !string.IsNullOrEmpty(messageName)) targetObject.SendMessage(messageName); }
}
