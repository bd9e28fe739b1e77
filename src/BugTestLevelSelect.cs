/*
 * On scene start, puts PlayerBall at SpawnPoint with zero velocity and makes SpawnPoint its level
 * camera target and checkpoint, so CheckYLevel resets return there.
 */
using UnityEngine;

public class BugTestLevelSelect : MonoBehaviour
{
    public GameObject PlayerBall;
    public GameObject SpawnPoint;
    public GameObject levelcam;
    // Start is called before the first frame update
    void Start()
    {
        PlayerBall.GetComponent<Rigidbody>().velocity = Vector3.zero;
        PlayerBall.transform.position = SpawnPoint.transform.position;
        PlayerBall.GetComponent<SwitchCamera>().ChangeLevelCam(levelcam);
        PlayerBall.GetComponent<CheckYLevel>().CurrentCheckPoint = SpawnPoint;
    }

 
}
