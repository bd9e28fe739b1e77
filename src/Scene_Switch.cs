using UnityEngine;
using UnityEngine.SceneManagement;
public class Scene_Switch : MonoBehaviour
{
    public void GotoMainScene()
    {
        // Opens the easy levels scene directly, bypassing difficulty selection.
        SceneManager.LoadScene("Levels");
       
    }  
    public void GotoTutorialScene()
    {
        SceneManager.LoadScene("Tutorial");
        
    }
    public void GotoCreditScene()
    {
        SceneManager.LoadScene("Credits");

    }
    public void GotoMenuScene()
    {
        SceneManager.LoadScene("Main_Menu");
        // Resets time so a menu reached from pause or the tutorial is not frozen.
        Time.timeScale = 1f;
    }
    public void QuitGame()
    {
        Application.Quit();

    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
