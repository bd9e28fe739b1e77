/*
 * Moves this object's rotation pivot onto the player. After a five-second scaled wait, it spawns
 * the pivot prefab at the player's position with the old pivot's rotation and reparents this
 * object under it.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class CustomPivotingLEvel : MonoBehaviour
{
    public GameObject Player;
    public GameObject PivotPointPreFab;
    bool SetNewPivot;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void Update()
    {
        StartCoroutine("WaitForSec");
        if (SetNewPivot == true)
        {
            NewPivot();
        }
        
    }
    IEnumerator WaitForSec()
    {
        yield return new WaitForSeconds(5f);
        SetNewPivot = true;
    }
    void NewPivot()
    {
        GameObject NewParentPivot = Instantiate(PivotPointPreFab, Player.transform.position, transform.parent.rotation);
        GameObject OldParent = transform.parent.gameObject;
        // Reparenting before Destroy keeps this object alive, because destroying a GameObject also
        // destroys its children.
        transform.parent = NewParentPivot.transform;
        Destroy(OldParent);
    }
}
