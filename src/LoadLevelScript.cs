/*
 * Handles scene navigation and end-of-level UI: loads levels by scene name, loads the menu at
 * build index 0, reloads the active scene for retries, and reveals the next-level or retry button
 * objects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLevelScript : MonoBehaviour
{
    public Animator retryAnimator;
    public Animator levelAnimator;
    [SerializeField] private GameObject levelButton;
    [SerializeField] private GameObject retryButton;

    public void LoadLevelTwo()
    {
        SceneManager.LoadScene("Level 2", LoadSceneMode.Single);
    }

    public void LoadLevelThree()
    {
        SceneManager.LoadScene("Level 3", LoadSceneMode.Single);
    }

    public void ReloadLevel()
    {
        // get current scene
        // reload current scene
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void OpenLevelButton()
    {
        levelButton.SetActive(true);
    }

    public void ShowRetryButton()
    {
        retryButton.SetActive(true);
    }

    public void LoadMenu()
    {
        SceneManager.LoadScene(0, LoadSceneMode.Single);
    }
}
