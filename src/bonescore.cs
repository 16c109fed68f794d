using UnityEngine;

public class bonescore : MonoBehaviour
{

	/// <summary>
	/// Sprites set in the Inspector for the minimum, normal and maximum states.
	/// </summary>
	public Sprite minSprite;
	public Sprite normalSprite;
	public Sprite maxSprite;

	// Use this for initialization
	void Start()
	{
	}


}
