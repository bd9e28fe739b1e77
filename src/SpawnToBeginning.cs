/*
 * Kill border for easy mode: when the player enters, Reset plays an error sound at a random pitch,
 * stops myObject's Rigidbody, moves it to SpawnPoint and levels each assigned level's Tilting
 * rotation. Checkpoint triggers call ChangeSpawnPoint to move the respawn target.
 */
using UnityEngine;

public class SpawnToBeginning : MonoBehaviour
{
    public GameObject SpawnPoint;
    public GameObject myObject;
    public GameObject Level1LevelMakeup;
    public GameObject Level2LevelMakeup;
    public GameObject Level3LevelMakeup;
    Rigidbody rigidObject;
    public AudioSource Errorsfx;
    // Start is called before the first frame update
    void Start()
    {
        // The Rigidbody is read only once, here; Reset keeps using this cached body even if
        // myObject is reassigned later.
        rigidObject= myObject.GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            Reset();
        }
    }
    public void ChangeSpawnPoint(GameObject NewSpawnPoint)
    {
        SpawnPoint = NewSpawnPoint;
    }
    public void Reset()
    {
     // A pitch between 0.85 and 1 makes repeated error sounds vary slightly.
     Errorsfx.pitch =   Random.Range(0.85f, 1f);
        Errorsfx.Play();
        rigidObject.velocity = Vector3.zero;
        myObject.transform.position = SpawnPoint.transform.position;
        if (Level1LevelMakeup != null)
        {
            Level1LevelMakeup.GetComponent<Tilting>().resetToDefaultTilt();
        }
        if (Level2LevelMakeup != null)
        {
            Level2LevelMakeup.GetComponent<Tilting>().resetToDefaultTilt();
        }
        if (Level3LevelMakeup != null)
        {
            Level3LevelMakeup.GetComponent<Level3PivotHandler>().resetToDefaultTilt();
        }
    }
}
