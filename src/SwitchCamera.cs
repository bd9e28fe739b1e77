/*
 * Space toggles between the player camera and the current level camera by switching which
 * GameObject is active.
 */
using UnityEngine;

public class SwitchCamera : MonoBehaviour
{
    public GameObject PlayerCam;
    public GameObject LevelCam;
    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (PlayerCam.activeSelf )
            {
                LevelCam.SetActive(true);
                PlayerCam.SetActive(false);
                return;
            }
            else
            {
                PlayerCam.SetActive(true);
                LevelCam.SetActive(false);

            }
        }
    }
    /// <summary>
    /// Replaces the object that counts as the level camera. If the old one is showing, the new one
    /// is shown in its place; otherwise it is only stored until Space switches to it.
    /// </summary>
    public void ChangeLevelCam(GameObject NewLevelCam)
    {
        if (LevelCam.activeSelf)
        {
            LevelCam.SetActive(false);
            LevelCam = NewLevelCam;
            LevelCam.SetActive(true);
        }
        else
        {
            LevelCam = NewLevelCam;
        }
    }
}
