using UnityEngine;

public class RockScripts : MonoBehaviour
{
	public ParticleSystem explosion;
	
	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
	
	/// <summary>
	/// Any contact destroys the rock. The Destroy call is deferred to frame end, so transform is
	/// still valid for the explosion spawned below.
	/// </summary>
	private void OnCollisionEnter(Collision collis)
	{
		Destroy(gameObject);
		Object.Instantiate(explosion, transform.position, transform.rotation);
	}
}
