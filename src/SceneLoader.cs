using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Slider = UnityEngine.UI.Slider;

public class SceneLoader : MonoBehaviour
{
    public Text LoadingText;
    public static SceneLoader sceneloader;
    public GameObject loadingImg;
    public Slider myslider;
    float progg;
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
        // AudioListener.volume is global, so it stays at 0 in the loaded scene.
        AudioListener.volume = 0;
        StartCoroutine(LoadScene(scenename));
    }

    IEnumerator LoadScene(string scenename)
    {
        AsyncOperation asy = SceneManager.LoadSceneAsync(scenename);
        // Unity holds progress at 0.9 until activation is allowed.
        asy.allowSceneActivation = false;

        while (!asy.isDone)
        {

            // Rescales so that 0.9 reads as full. For example, progress 0.45 shows 50 %.
            progg = Mathf.Clamp01(asy.progress / 0.9f);

            if (asy.progress >= 0.9f)
            {
                asy.allowSceneActivation = true;
            }

            LoadingText.text = Mathf.RoundToInt(progg * 100) + " %";
            myslider.value = progg;
            yield return new WaitForSeconds(.001f);
        }

        LoadingText.text = "100%";

    }

}
