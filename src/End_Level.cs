using UnityEngine;
using UnityEngine.SceneManagement;

public class End_Level : MonoBehaviour
{
    bool finishLevel;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The load happens in Update after the trigger sets the flag. Time is reset so the menu
        // does not open frozen.
        if (finishLevel) 
        {
            SceneManager.LoadScene("Main_Menu");
            Time.timeScale = 1.0f;
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            finishLevel = true;
        }
    }
}
