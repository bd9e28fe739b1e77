/*
 * Hazard that kills the player on contact: it plays an error sound and a particle burst, hides the
 * player and freezes the game for one real second. It then restores the player at NextPos and adds
 * one to UI.Deaths.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BadBall : MonoBehaviour
{
    public Vector3 NextPos;
    public GameObject myObject;
    public GameObject Bball;
    public AudioSource ErrorSound;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            ErrorSound.Play();
            StartCoroutine(WaitDeath());
            StopCoroutine(WaitDeath());
        }
    }
    IEnumerator WaitDeath()
    {
        Bball.GetComponent<ParticleSystem>().Play();
        myObject.SetActive(false);
        Time.timeScale = 0f;
        // WaitForSecondsRealtime is needed because timeScale is 0 at this point, and a scaled wait
        // would never finish.
        yield return new WaitForSecondsRealtime(1f);
        myObject.SetActive(true);
        Time.timeScale = 1f;
        myObject.transform.position = NextPos;
        UI.Deaths += 1;
        
    }
}
