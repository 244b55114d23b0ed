/*
 * Shows a loading panel and loads a scene asynchronously, moving a slider with the load progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class pnlLoadingController : MonoBehaviour
{
    // Start is called before the first frame update
    public Slider TheLoadingSlider;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void LoadingNewScene(string SceneName)
    {
        gameObject.SetActive(true);
        StartCoroutine(LoadLevelAsync(SceneName));
    }
    IEnumerator LoadLevelAsync(string levelName)
    {
        AsyncOperation LoadOperation = SceneManager.LoadSceneAsync(levelName);
        while (!LoadOperation.isDone)
        {
            
                // LoadSceneAsync reports progress only up to 0.9 before the scene activates, so
                // dividing by 0.9 lets the slider reach full; 0.45 shows as 0.5.
                TheLoadingSlider.value = Mathf.Clamp01(LoadOperation.progress / .9f);
            
            yield return null;
        }
    }
}
