/*
 * Loads the next scene in the background and activates it only once the SceneLoader on the same
 * object reports a press.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadBG : MonoBehaviour
{
    string scene = "MainGame";
    // Start is called before the first frame update
    void Start()
    {
        // An unset Tutorial key also reads as 0, so the tutorial scene is chosen by default.
        if(PlayerPrefs.GetInt("Tutorial") == 0){
            scene = "Tutorial";
        }
        StartCoroutine("LoadYourAsyncScene");
    }

    IEnumerator LoadYourAsyncScene()
     {
            
            AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(scene);
            // Activation waits until SceneLoader.pressed becomes true, which
            // ConditionalLoadMainGame sets.
            asyncLoad.allowSceneActivation = false;
            while(!gameObject.GetComponent<SceneLoader>().pressed){
                yield return null;
            }
            asyncLoad.allowSceneActivation = true;
            
       
    }
}
