using UnityEngine;

public class ObjectMoveScript : MonoBehaviour {

	public Vector3 Speed = new Vector3(0,0,-20);
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		Vector3 moveV = this.Speed * Time.deltaTime;
		
		this.transform.Translate(moveV);
		
		// Speed is in local space, so it runs along the object's own axis.
		if(this.transform.position.z< -20)
		{
			GameObject.Destroy(this.gameObject);
		}
		
	}
}
