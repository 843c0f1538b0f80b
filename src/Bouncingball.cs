using UnityEngine;

public class Bouncingball : MonoBehaviour
{
    public AudioClip BounceSFX;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        //Move ball forward in Z axis
        transform.Translate(new Vector3(0, 0, -5 * Time.deltaTime), Space.World);

        //If ball is off screen, destroy it
        if (transform.position.z < -20)
        {
            Destroy(gameObject);
        }
    }

    //When ball hits any object
    void OnCollisionEnter(Collision collis)
    {
        //Cause it to bounce back up
        rigidbody.velocity = new Vector3(0, 8, 0);
        // Sets velocity straight up to 8 and drops any other velocity; forward motion comes from
        // Translate, not from physics.
        rigidbody.AddTorque(10, 10, 10);
        audio.PlayOneShot(BounceSFX);
    }
}
