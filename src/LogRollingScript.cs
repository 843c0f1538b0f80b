using UnityEngine;

public class LogRollingScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// This moves in local space, and Rotate also runs each frame, so the z motion follows the
		// log's own turning axes.
		this.transform.Translate(new Vector3(0,0,-5) * Time.deltaTime);
		this.transform.Rotate(new Vector3(0,0,200) * Time.deltaTime);
		
		// Past z -20 the instance is destroyed, since these objects are instantiated and not
		// pooled.
		if(this.transform.position.z<-20)
		{
			GameObject.Destroy(this.gameObject);
		}
		
	}
}
