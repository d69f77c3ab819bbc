/*
 * Animates a sprite sheet of _uvTieX by _uvTieY frames by moving the material's texture offset,
 * advancing at _fps frames per second since level load and looping.
 */
using UnityEngine;

public class SpriteSheet : MonoBehaviour
{
	public int _uvTieX = 1;
	public int _uvTieY = 1;
	public int _fps = 10;
	
	private Vector2 _size;
	private Renderer _myRenderer;
	private int _lastIndex = -1;


	// Use this for initialization
	void Start ()
	{
		_size = new Vector2 (1.0f / _uvTieX, 1.0f / _uvTieY);
		_myRenderer = GetComponent<Renderer> ();

		if (_myRenderer == null) {
			enabled = false;// no renderer exit.
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		int index = ( int)(Time.timeSinceLevelLoad * _fps) % (_uvTieX * _uvTieY);

		if (index != _lastIndex) {
			int indexU = index % _uvTieX;
			int indexV = index / _uvTieX;

			// Rows count from the top. With 4×2 tiles, index 5 gives column 1 and row 1, so the
			// offset is (0.25, 0).
			Vector2 offset = new Vector2 (indexU * _size.x, 1.0f - _size.y - indexV * _size.y);

			_myRenderer.material.SetTextureOffset ("_MainTex", offset);
			_myRenderer.material.SetTextureScale ("_MainTex", _size);
			_lastIndex = index;
		}
	}
}
