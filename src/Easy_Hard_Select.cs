/*
 * Difficulty buttons: each one passes the choice to StartGame and turns the picked button cyan.
 * The other button gets back the colors saved in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Easy_Hard_Select : MonoBehaviour
{
    public StartGame StartGameButton;
    public Button EasyText;
    public Button HardText;
    ColorBlock EasyColorBackup;
    ColorBlock HardColorBackup;
    
    void Start()
    {
        EasyColorBackup = EasyText.colors;
        HardColorBackup = HardText.colors;
    }

    public void EasySelected()
    {
        StartGameButton.SelectEasy();
        // Button.colors returns a struct copy, so the copy has to be edited and assigned back
        // before the change shows.
        ColorBlock cb = EasyText.colors;
        cb.normalColor = Color.cyan;
        EasyText.colors = cb;
        HardText.colors = HardColorBackup;
    }
    public void HardSelected()
    {
        StartGameButton.SelectHard();
        ColorBlock cb = HardText.colors;
        cb.normalColor = Color.cyan;
        HardText.colors = cb;
        EasyText.colors = EasyColorBackup;
    }
}
