/*
 * Jump pad: when the player enters, it plays a high-pitched sound and launches projectile with an
 * impulse of (directionX, thrust, directionZ).
 */
using UnityEngine;

public class LaunchRev : MonoBehaviour
{
    public Rigidbody projectile;
    public float thrust = 0f;
    public float directionX = 0f;
    public float directionZ = 0f;

    public AudioSource jumpsfx;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {  
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            jumpsfx.pitch = Random.Range(1.85f, 2f);
            jumpsfx.Play();
            // Zeroing velocity first makes every launch the same whatever the incoming speed; for
            // example, thrust 10 on a body of mass 1 gives 10 units/s upward.
            projectile.velocity = Vector3.zero;
            projectile.AddForce(directionX, thrust, directionZ, ForceMode.Impulse);
        }
    }
}
