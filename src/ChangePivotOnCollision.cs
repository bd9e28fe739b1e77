/*
 * When the player enters this trigger, moves LevelObject's rotation pivot to the ball's current
 * position.
 */
using UnityEngine;

public class ChangePivotOnCollision : MonoBehaviour
{
    public GameObject LevelObject;
    private void OnTriggerEnter(Collider Object)
    {
        if (Object.gameObject.tag == "Player")
        {
            LevelObject.GetComponent<Level3PivotHandler>().ReParentToNewPivot();
        }
    }
}
