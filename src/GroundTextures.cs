using UnityEngine;

public class GroundTextures : MonoBehaviour
{
	public Material bg;
	public Material ground;
	public static int TexturesNumber = 1;
	// Use this for initialization
	void Start ()
	{
		// The int max is exclusive, giving 1 to 5, which selects Textures/N and Textures/gN.
		int textureNumber = Random.Range (1, 6);
		TexturesNumber = textureNumber;
		bg.mainTexture = Instantiate (Resources.Load ("Textures/" + textureNumber))as Texture2D;
		ground.mainTexture = Instantiate (Resources.Load ("Textures/" + "g" + textureNumber))as Texture2D;

	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
