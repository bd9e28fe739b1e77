/*
 * Sends the player back to CurrentCheckPoint when it is at y 0 or below, or while G is held. Each
 * reset plays an error sound, stops the body's motion and levels whichever level tilt objects are
 * assigned. Checkpoint triggers, portals and the level select all move CurrentCheckPoint.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class CheckYLevel : MonoBehaviour
{
    public GameObject CurrentCheckPoint;
    public AudioSource Errorsfx;
    public GameObject Level1LevelMakeup;
    public GameObject Level2LevelMakeup;
    public GameObject Level3LevelMakeup;
    // Start is called before the first frame update
    void Start()
    {   
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.y <= 0f)
        {      
            ResetToCurrentCheckPoint();
        }
        // GetKey is true on every frame that G is held, so the reset repeats each frame until G is
        // released.
        if (Input.GetKey(KeyCode.G))
        {

            ResetToCurrentCheckPoint();
        }
    }
    public void ResetToCurrentCheckPoint()
    {
        Errorsfx.pitch = Random.Range(0.85f, 1f);
        Errorsfx.Play();
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        transform.position = CurrentCheckPoint.transform.position;
        if (Level1LevelMakeup != null)
        {
            // Levels 1 and 2 can carry either tilt component depending on difficulty; the
            // hard-mode one is used when Tilting is absent.
            if (Level1LevelMakeup.GetComponent<Tilting>() == null)
            {
                Level1LevelMakeup.GetComponent<Tilting_HardMode>().resetToDefaultTilt();
            }
            else
            {
                Level1LevelMakeup.GetComponent<Tilting>().resetToDefaultTilt();
            }
            
        }
        if (Level2LevelMakeup != null)
        {
            if (Level2LevelMakeup.GetComponent<Tilting>() == null)
            {
                Level2LevelMakeup.GetComponent<Tilting_HardMode>().resetToDefaultTilt();
            }
            else
            {
                Level2LevelMakeup.GetComponent<Tilting>().resetToDefaultTilt();
            }
        }
        if (Level3LevelMakeup != null)
        {
            Level3LevelMakeup.GetComponent<Level3PivotHandler>().resetToDefaultTilt();
        }
    }
}
