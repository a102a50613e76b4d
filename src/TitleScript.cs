/*
 * Title screen actions: play the panel-open animation, load "Level 1" as the only scene, and quit
 * the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleScript : MonoBehaviour
{
    public Animator titleAnimator;

    public void StartTransition()
    {
        titleAnimator.SetTrigger("PanelOpen");
    }

    public void LoadLevelOne()
    {
        SceneManager.LoadScene("Level 1", LoadSceneMode.Single);
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
