/*
 * Shows a loading screen: one coroutine cycles the dots in Loading every 0.25 s while the other
 * speeds up the animator and then loads the Battle1 scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

using Object = UnityEngine.Object;



public class LoadManager : MonoBehaviour
{
    Animator anim;
    public TMP_Text Loading;
    void Start() {
        anim = GetComponent<Animator>();
        StartCoroutine(LoadGame());
        StartCoroutine(ModifyText());
    }

    public IEnumerator LoadGame() {
        // temp is 1.7 to 2.2, plus 0.5 in low quality, and sets both the animation speed and the
        // wait of 3 − temp; at 2.0 the animation runs at double speed for 1 s. Loading Battle1 in
        // Single mode unloads this scene, which ends ModifyText.
        float temp = Random.Range(1.7f,2.2f);
        if (MainButtons.LowQuality) {
            temp+= 0.5f;
        }
        anim.speed = temp;
        yield return new WaitForSeconds(3 - temp);
        SceneManager.LoadScene("Battle1",LoadSceneMode.Single);
    }

    public IEnumerator ModifyText() {
        yield return new WaitForSeconds(0.25f);
        
        Loading.SetText("Loading..");
        yield return new WaitForSeconds(0.25f);
        Loading.SetText("Loading...");
        yield return new WaitForSeconds(0.25f);
        Loading.SetText("Loading.");
        yield return new WaitForSeconds(0.25f);
        Loading.SetText("Loading..");
        yield return new WaitForSeconds(0.25f);
        Loading.SetText("Loading...");
        yield return new WaitForSeconds(0.25f);
        Loading.SetText("Loading.");
        yield return new WaitForSeconds(0.25f);
        Loading.SetText("Loading..");
        yield return new WaitForSeconds(0.25f);
        Loading.SetText("Loading...");
        yield return new WaitForSeconds(0.25f);
        
        
        
        
    }


}
