/*
 * Start button for the level menu. LevelSelect holds 0 for none, 1 for easy and 2 for hard, set
 * through SelectEasy and SelectHard. LoadLevel opens "Levels" or "Levels_Hard"; if nothing is
 * chosen, it flashes both buttons red and plays an error sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class StartGame : MonoBehaviour
{
    public int LevelSelect;
    public Button EasyText;
    public Button HardText;
    public AudioSource Errorsfx;
    ColorBlock EasyColorBackup;
    ColorBlock HardColorBackup;
    // Start is called before the first frame update
    void Start()
    {
        // Every load of the menu starts with no difficulty chosen.
        LevelSelect = 0;
        EasyColorBackup = EasyText.colors;
        HardColorBackup = HardText.colors;
    }
    void ErrorFeedBack()
    {
        ColorBlock cb = EasyText.colors;
        cb.normalColor = Color.red;
        EasyText.colors = cb;
        ColorBlock cb2 = HardText.colors;
        cb2.normalColor = Color.red;
        HardText.colors = cb2;
        // WaitForSec puts back the colors saved in Start after half a second of scaled time.
        StartCoroutine("WaitForSec");
        Errorsfx.pitch = Random.Range(0.85f, 1f);
        Errorsfx.Play();
    }
    IEnumerator WaitForSec()
    {
        yield return new WaitForSeconds(0.5f);
        EasyText.colors = EasyColorBackup;
        HardText.colors = HardColorBackup;
    }
    public void SelectEasy()
    {
        LevelSelect = 1;
    }
    public void SelectHard()
    {
        LevelSelect = 2;
    }
    public void LoadLevel()
    {
        // Values other than 0, 1 or 2 do nothing.
        if (LevelSelect == 0)
        {
            ErrorFeedBack();
        }
        else if (LevelSelect == 1)
        {
            SceneManager.LoadScene("Levels");
        }
        else if (LevelSelect == 2)
        {
            SceneManager.LoadScene("Levels_Hard");
        }
    }
}
