/*
 * Checkpoint trigger: when the player enters, it makes NewSpawnPoint both the kill border's
 * respawn target and the player's CheckYLevel checkpoint, so falling off and touching the border
 * lead to the same place.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ChangeSpawnPoint : MonoBehaviour
{
    public GameObject NewSpawnPoint;
    public GameObject BorderOfLevel;
    public GameObject SecondKillingFloor;
    public GameObject Player;
    // Start is called before the first frame update
    void Start()
    {

    }
    private void OnTriggerEnter(Collider Object)
    {
        if(Object.gameObject.tag == "Player")
        {
            if (BorderOfLevel.GetComponent<SpawnToBeginning>() != null)
            {
                BorderOfLevel.GetComponent<SpawnToBeginning>().ChangeSpawnPoint(NewSpawnPoint);
            }
            else
            {
                // If the border has no easy-mode component, it is assumed to carry
                // SpawnToBeginning_HARD.
                BorderOfLevel.GetComponent<SpawnToBeginning_HARD>().ChangeSpawnPoint(NewSpawnPoint);
            }
            Player.GetComponent<CheckYLevel>().CurrentCheckPoint = NewSpawnPoint;
        }
 
    }
}
