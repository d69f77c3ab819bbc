/*
 * Builds a screen-shaped thumbnail texture and, after a chain of timers, shows it as both a sprite
 * and a UI texture. Awake schedules RecordingStarted at 5 s, which clears the sprite and starts
 * TakeThumbnail. That waits 1 s and schedules RecordingStopped 5 s later, which calls UpdateSprite
 * about 11 s after Awake.
 */
using System.Collections;
using UnityEngine;

public class LastThumbnailSprite : MonoBehaviour
{
    private Texture2D myThumbnailTexture;
    private int thumbnailWidth = 128;
    private int thumbnailHeight = 128;
    private Sprite myThumbnailSprite;
    private SpriteRenderer mySpriteRenderer;
    public UITexture thumbnailTexture;
    private bool thumbnailReady = false;
    private void Awake()
    {
        this.mySpriteRenderer = this.GetComponent<SpriteRenderer>();
        float aspect = (float)Screen.height / Screen.width;
        // Height follows the screen's height-to-width ratio: on a 1920-wide, 1080-high screen, 128
        // x 0.5625 gives 72.
        this.thumbnailHeight = Mathf.RoundToInt(this.thumbnailWidth * aspect);
        this.myThumbnailTexture = new Texture2D(this.thumbnailWidth, this.thumbnailHeight, TextureFormat.RGB24, false);
        this.myThumbnailTexture.wrapMode = TextureWrapMode.Clamp;
        base.Invoke("RecordingStarted", 5f);
    }

    private void RecordingStarted()
    {
        this.mySpriteRenderer.sprite = null;
        base.StartCoroutine(this.TakeThumbnail());
    }

    private void ThumbnailTextureReady(Texture2D texture, bool portrait)
    {
        if (texture == this.myThumbnailTexture)
        {
        }
    }

    public void RecordingStopped()
    {
        Debug.LogError("thumbnail everyplay-0");
        this.UpdateSprite();
    }

    private IEnumerator TakeThumbnail()
    {
        yield return new WaitForSeconds(1f);
        Debug.LogError("thumbnail everyplay-1");
        base.Invoke("RecordingStopped", 5f);
    }

    private void UpdateSprite()
    {
        // The pivot Vector2.zero places the sprite's origin at its bottom-left corner.
        this.myThumbnailSprite = Sprite.Create(this.myThumbnailTexture, new Rect(0f, 0f, this.thumbnailWidth, this.thumbnailHeight), Vector2.zero);
        this.mySpriteRenderer.sprite = this.myThumbnailSprite;
        this.thumbnailTexture.mainTexture = this.myThumbnailTexture;
    }
}
