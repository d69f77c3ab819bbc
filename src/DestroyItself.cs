using UnityEngine;

public class DestroyItself : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// Only objects named exactly "Light" live 3 seconds; all others live 5.
		if (gameObject.name.Equals ("Light")) {
		
		
			Invoke ("destroyNow", 3f);
		} else {
			Invoke ("destroyNow", 5f);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void destroyNow ()
	{  
		Destroy (gameObject);
	}
}
