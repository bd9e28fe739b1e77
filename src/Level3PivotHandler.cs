/*
 * Keeps the level 3 geometry under a throwaway pivot parent. ReParentToNewPivot swaps in a new
 * pivot at the ball's position, keeping the old rotation, so the level tilts around the ball.
 * resetToDefaultTilt levels that pivot.
 */
using UnityEngine;

public class Level3PivotHandler : MonoBehaviour
{
    public GameObject PlayerBall;
    public GameObject parentPivotPrefab;
    bool RestartCount;
    Vector3 InitalStartingPosition;
    bool ChangePivot;

    private void Start()
    {
        InitalStartingPosition = transform.position;
    }
    public void ReParentToNewPivot()
    {
        GameObject NewParentPivot = GameObject.Instantiate(parentPivotPrefab, PlayerBall.transform.position, transform.parent.rotation);
        GameObject OldParent = transform.parent.gameObject;
        transform.parent = NewParentPivot.transform;
        Destroy(OldParent);

        print("New pivot parent");
    }

    public void resetToDefaultTilt()
    {
        transform.parent.rotation = Quaternion.Euler(Vector3.zero);

    }
}
