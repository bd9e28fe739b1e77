/*
 * Shows the tutorial panel and freezes time at start; releasing Enter or keypad Enter while the
 * panel is showing hides it and resumes play.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    public GameObject go;
    void Start()
    {
        go.SetActive(true);
        Time.timeScale = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        if((Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.KeypadEnter)) && go.activeSelf)
        {
            Time.timeScale = 1;
            go.SetActive(false);
        }
        
    }
    
}
