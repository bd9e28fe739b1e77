/*
 * Linked portal pair: entering one moves the player to the partner's Facing point, copies that
 * point's rotation and adds an impulse along the partner's facing axis. Start works out each
 * portal's axis from where Facing sits. AboutToEnter makes the destination portal ignore the
 * player for one second, so the player is not sent straight back. A portal can also switch the
 * level camera, set the checkpoint and re-pivot the level 3 geometry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PortalScript : MonoBehaviour
{
    public PortalScript otherPortal;
    public GameObject Facing;
    public GameObject Player;
    public float Thrust;
    public GameObject NextLevelCamera;
    Rigidbody PlayerBody;
    bool CollisionOff;
    /// <summary>
    /// Holds one of "x+", "x-", "z+", "z-", "y+" or "y-", and stays null when Facing is at the same
    /// position as this portal.
    /// </summary>
    string thrustPosition;
    public GameObject Level3LevelMakeup;
    public AudioSource portalsfx;
    public GameObject NextSpawnPoint;
    
    void Start()
    {
        PlayerBody = Player.GetComponent<Rigidbody>();

        Vector3 facingVector = Facing.transform.position;
        // Axes are tested in the order x, z, y, and only the first one that differs counts; for
        // example, Facing at x 3 with the portal at x 1 gives "x+", whatever z and y are.
        if (facingVector.x != transform.position.x)
        {
            thrustPosition = "x-";
            if(facingVector.x > transform.position.x)
            {
                thrustPosition = "x+";
            }
        }
        else if(facingVector.z != transform.position.z) 
        {
            thrustPosition = "z-";
            if (facingVector.z > transform.position.z)
            {
                thrustPosition = "z+";
            }
        }
        else if(facingVector.y != transform.position.y)
        {
            thrustPosition= "y-";
            if (facingVector.y > transform.position.y)
            {
                thrustPosition = "y+";
            }
        }
        else
            print("ERROR - facing and portal do not diverge in positions");
    }
    private void OnTriggerEnter(Collider collisionObject)
    {
        // The steps before the tag check run for any collider that enters. A portal with no
        // otherPortal only does the level 3 re-pivot.
        if (Level3LevelMakeup != null)
        {
            Level3LevelMakeup.GetComponent<Level3PivotHandler>().ReParentToNewPivot();
            Level3LevelMakeup.GetComponent<Level3PivotHandler>().resetToDefaultTilt();
        }


        if (otherPortal == null)
        {
            return;
        }
        if (NextLevelCamera!= null)
        {
            Player.GetComponent<SwitchCamera>().ChangeLevelCam(NextLevelCamera);
        }
        if (NextSpawnPoint != null)
        {
            Player.GetComponent<CheckYLevel>().CurrentCheckPoint = NextSpawnPoint;
        }
        if (collisionObject.gameObject.tag == "Player" && !CollisionOff)
        {
            
            portalsfx.Play();
            print("played sound");
            // Sets the destination's CollisionOff before moving the player onto it, so the
            // destination's own trigger ignores the arrival.
            otherPortal.AboutToEnter();
            collisionObject.transform.position = otherPortal.Facing.transform.position;
            collisionObject.transform.rotation = otherPortal.Facing.transform.rotation;
            // The impulse adds to the player's current velocity, which is not cleared first.
            otherPortal.LaunchPlayer();


        }
    }
    public void AboutToEnter()
    {
        CollisionOff = true;
        StartCoroutine("WaitForSec");
    }
    IEnumerator WaitForSec()
    {
        yield return new WaitForSeconds(1f);
        CollisionOff = false;
    }
    void LaunchPlayer()
    {
        
        if(thrustPosition == "z+")
        {
            PlayerBody.AddForce(0f, 0f, Thrust, ForceMode.Impulse);
        }   
        else if(thrustPosition == "z-")
        {
            PlayerBody.AddForce(0f, 0f, -Thrust, ForceMode.Impulse);
        }
        else if(thrustPosition == "x+")
        {
            PlayerBody.AddForce(Thrust, 0f, 0f, ForceMode.Impulse);
        }
        else if (thrustPosition == "x-")
        {
            PlayerBody.AddForce(-Thrust, 0f, 0f, ForceMode.Impulse);
        }
        else if (thrustPosition == "y+")
        {
            PlayerBody.AddForce(0f, Thrust, 0f, ForceMode.Impulse);
        }
        else if (thrustPosition == "y-")
        {
            PlayerBody.AddForce(0f, -Thrust , 0f, ForceMode.Impulse);
        }
    }
}
