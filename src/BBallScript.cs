using UnityEngine;

public class BBallScript : MonoBehaviour
{
    private float Speed;
    public float StartSpeed = 5;
    private float BounceX = 2;
    private float UpForce = 8;
    private float DownForce = 5;
    public AudioClip BounceSFX;
    // Use this for initialization
    void Start()
    {
        Speed = StartSpeed;
    }

    /// <summary>
    /// Each call raises the bounce height and speed: +1 to both forces and to speed, +0.5 to
    /// sideways drift.
    /// </summary>
    public void IncreaseSpeed()
    {
        UpForce++;
        DownForce++;
        BounceX += 0.5f;
        Speed++;
    }

    // Update is called once per frame
    void Update()
    {
        //Move ball at given speed in Z axis (forward)
        transform.Translate(new Vector3(BounceX * Time.deltaTime, 0, -Speed * Time.deltaTime), Space.World);

        // Extra downward push each Update, on top of gravity.
        rigidbody.AddForce(0, -DownForce, 0);
        //When the ball is off screen, destroy it
        if (transform.position.z < -20)
        {
            Destroy(gameObject);
        }

    }

    //When ball hits any object
    void OnCollisionEnter(Collision collis)
    {
        //Cause it to bounce back up
        rigidbody.velocity = new Vector3(0, UpForce, 0);
        rigidbody.AddTorque(10, 10, 10);
        audio.PlayOneShot(BounceSFX);
        // Sideways drift reverses on every collision, so the ball zigzags.
        BounceX *= -1;
    }
}
