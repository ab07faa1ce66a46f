/*
 * Loads scenes with a progress display. Start registers the static instance and hides the loading
 * image. LoadNextScene shows the image, mutes all audio and starts a coroutine that loads the
 * scene asynchronously, updating a percentage label and slider until loading completes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneLoader : MonoBehaviour
{
    public Text LoadingText;
    public static SceneLoader sceneloader;
    public GameObject loadingImg;
    public UnityEngine.UI.Slider myslider;
    float progress;
    // Use this for initialization
    void Start()
    {
        sceneloader = this;

        if (loadingImg)
            loadingImg.SetActive(false);
    }

    public void LoadNextScene(string scenename)

    {
        loadingImg.SetActive(true);
        AudioListener.volume = 0;
        StartCoroutine(LoadScene(scenename));
    }

    IEnumerator LoadScene(string scenename)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(scenename);
        // With activation held back, Unity reports progress up to 0.9 until activation is allowed.
        operation.allowSceneActivation = false;

        while (!operation.isDone)
        {

            // Dividing by 0.9 maps 0 to 0.9 onto 0 to 1. For example, 0.45 becomes 0.5 and shows
            // "50 %".
            progress = Mathf.Clamp01(operation.progress / 0.9f);

            if (operation.progress >= 0.9f)
            {
                // Activation is allowed only once loading reaches 0.9; after that, isDone can
                // become true and the loop ends.
                operation.allowSceneActivation = true;
            }

            LoadingText.text = Mathf.RoundToInt(progress * 100) + " %";
            myslider.value = progress;
            yield return new WaitForSeconds(.001f);
        }

        LoadingText.text = "100%";

    }

}
