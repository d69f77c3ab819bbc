using UnityEngine;

/// <summary>
/// Scales the sprite to cover the orthographic camera view.
/// </summary>
public class AutoStretchSprite : MonoBehaviour 
{
	public bool KeepAspectRatio = true;
	public bool ExecuteOnUpdate = true;

	// Use this for initialization
	void Start () 
	{
		Resize(KeepAspectRatio);
	}
	
	
	/// <summary>
	/// Runs on the physics tick and refits every step, so screen size changes are followed.
	/// </summary>
	void FixedUpdate () 
	{
		if(this.ExecuteOnUpdate == true)
			Resize(KeepAspectRatio);
	}
	
	void Resize(bool keepAspect=false) 
	{
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		// The scale is reset first, but the size comes from the sprite bounds, which do not depend
		// on scale.
		transform.localScale = new Vector3(1,1,1);

		float width = sr.sprite.bounds.size.x;
		float height = sr.sprite.bounds.size.y;

        float worldScreenHeight = (Camera.main.orthographicSize * 2);
        // Converts the view height to a width using the screen pixel ratio. With size 5 on
        // 1920x1080, the height is 10 and the width is about 17.8.
        float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;
		
		Vector3 scale = new Vector3(1.0f,1.0f,1.0f);
		if(keepAspect)
		{
			// Scales both axes by the larger of the two ratios so the sprite covers the screen. The
			// other axis overflows and keeps the aspect ratio.
			if(worldScreenWidth/width > worldScreenHeight/height)
			{
				//width
				scale.x = worldScreenWidth/width;
				scale.y = scale.x;
			}
			else
			{
				//height
				scale.y = worldScreenHeight/height;
				scale.x = scale.y;
			}
		}
		else
		{
			//stretch to fit
			scale.x = worldScreenWidth/width;
			scale.y = worldScreenHeight/height;
		}

		
		transform.localScale = scale;
	}
}
