/*
 * Escape pauses or resumes the game. Pausing shows ControlsCanvas and sets timeScale to 0, which
 * also stops tilting, since the tilt scripts only read keys when timeScale is 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Pause_StartX : MonoBehaviour
{
    public GameObject ControlsCanvas;
    // Start is called before the first frame update
    void Start()
    {   
       ControlsCanvas.SetActive(false);
    }

    // Update is called once per frame
    
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PauseStartGame();
        }

    }
    public void PauseStartGame()
    {
        // Any timeScale other than exactly 1, such as the 0 set by pausing, takes the resume
        // branch.
        if(Time.timeScale == 1f)
        {
            ControlsCanvas.SetActive(true);
            Time.timeScale = 0;
            StartCoroutine(waitForKeyPress());
            StopCoroutine(waitForKeyPress());
        }
        else
        {
            StartCoroutine(waitForKeyPress());
            StopCoroutine(waitForKeyPress());
            Time.timeScale = 1f;
            ControlsCanvas.SetActive(false);
        }
    }
    IEnumerator waitForKeyPress()
    {
        while (!Input.GetKeyDown(KeyCode.Escape))
        {
            yield return null;
        }
    }
}
