/*
 * Splash screen: after initalDelay it fills the selvavio image over showLogoTime, holds it, then
 * loads scene 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Menu : MonoBehaviour
{
    public Image selvavio;
    public float initalDelay, totalTimeInScene, showLogoTime;
    void Start()

    {
        StartCoroutine(writeLogo(selvavio, showLogoTime));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private IEnumerator writeLogo(Image selvavio, float totalTime)
    {
        yield return new WaitForSecondsRealtime(initalDelay);
        float currentTime = 0;
        do
        {
            selvavio.fillAmount = currentTime / totalTime;
            currentTime += Time.deltaTime;
            yield return null;
        } while (currentTime <= totalTime);
        // The last frame can stop short of a full fill, so the fill is set to 1 here.
        selvavio.fillAmount = 1;
        // currentTime is not reset, so totalTimeInScene counts from the start of the fill and
        // leaves out initalDelay.
        while (currentTime <= totalTimeInScene)
        {
            currentTime += Time.deltaTime;        
            yield return null;
        }
        SceneManager.LoadScene(1);

    }

}
