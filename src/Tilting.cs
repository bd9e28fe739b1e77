/*
 * Tilts this object with WASD by half a degree per frame about its local x and z axes while
 * timeScale is 1, up to about ten degrees either way. R starts a gradual return to no rotation
 * that runs until it finishes, and resetToDefaultTilt snaps back at once.
 */
using UnityEngine;

public class Tilting : MonoBehaviour
{
    public Vector3 rotatePos;
    bool Resetting;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        rotatePos = GetComponent<Transform>().eulerAngles;
        // Pause, tutorial and death freezes set timeScale to 0, which blocks tilting.
        if (Time.timeScale == 1)
        {
            if (Input.GetKey(KeyCode.A))
            {
                // eulerAngles run from 0 to 360, so small negative tilts read near 360. For
                // example, one A step from z 10 gives 10.5, which fails this test, so A stops near
                // +10.5 and D stops near 350.5.
                if ((rotatePos.z <= 10) || (rotatePos.z >= 350))
                {

                    transform.Rotate(0f, 0f, 0.5f);
                }
            }
            if (Input.GetKey(KeyCode.D))
            {
                if ((rotatePos.z >= 351) || (rotatePos.z <= 16))
                {
                    transform.Rotate(0f, 0f, -.5f);
                }
            }

            if (Input.GetKey(KeyCode.W))
            {
                if ((rotatePos.x <= 15) || (rotatePos.x >= 350))
                {

                    transform.Rotate(.5f, 0f, 0f);
                }
            }
            if (Input.GetKey(KeyCode.S))
            {
                if ((rotatePos.x >= 351) || (rotatePos.x <= 16))
                {
                    transform.Rotate(-.5f, 0f, 0f);
                }
            }
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            if (Resetting == false)
            {
                Resetting = true;
            }

        }
        // This branch ignores timeScale. Each frame it turns back by half a degree every axis
        // whose quaternion component is beyond ±0.02.
        if(Resetting)
        {
            if(transform.rotation.x > 0.02 || transform.rotation.x < -0.02)
            {
                if(transform.rotation.x > 0f)
                {
                    transform.Rotate(-.5f, 0f, 0f);
                }
                else
                {
                    transform.Rotate(.5f, 0f, 0f);
                }
            }
            if (transform.rotation.y > 0.02 || transform.rotation.y < -0.02)
            {
                if (transform.rotation.y > 0f)
                {
                    transform.Rotate(0f, -.5f, 0f);
                }
                else
                {
                    transform.Rotate(0f, .5f, 0f);
                }
            }
            if (transform.rotation.z > 0.02 || transform.rotation.z < -0.02)
            {
                if (transform.rotation.z > 0f)
                {
                    transform.Rotate(0f, 0f, -.5f);
                }
                else
                {
                    transform.Rotate(0f, 0f, .5f);
                }
            }
            // The reset ends once x, y and z are all within 0.02; for a tilt about one axis that
            // component is sin(half the angle), so about 2.3 degrees.
            if (transform.rotation.x < 0.02 && transform.rotation.x > -0.02 && transform.rotation.y < 0.02 && transform.rotation.y > -0.02 && transform.rotation.z < 0.02 && transform.rotation.z > -0.02)
            {
                Resetting = false;
            }
        }
        }
    public void resetToDefaultTilt()
    {
        transform.rotation = Quaternion.Euler(Vector3.zero);

    }

    }
