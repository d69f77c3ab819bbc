using UnityEngine;

public class NGUICountingLabelScript : MonoBehaviour {
	public bool endingAnimation = false;
	[HideInInspector]
	public int endingValue = 0;
	private int index = 0;
	// Use this for initialization
	void Start () {
		this.gameObject.GetComponent<UILabel> ().text = string.Empty + 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Counts up by one per frame, so a value of 300 takes 300 frames. Once endingValue is
		// reached, the large index keeps both branches from running again.
		if (index < endingValue) {
			index++;
			this.gameObject.GetComponent<UILabel> ().text = string.Empty + index;
		} else if (index == endingValue) {
			index = 99999999; //para que no entre en este if la proxima vez
			if(endingAnimation)
				iTween.ScaleFrom(this.gameObject,iTween.Hash("x",2,"y",2,"z",2,"Time",1,"EaseType","easeOutBounce"));
		}


	}
}
