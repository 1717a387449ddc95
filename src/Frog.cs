/*
 * Scripts the frog scene: changeFace flashes the frog purple and knocks the Player over, then
 * kalagh and palang arrive to drive it off. Control runs as a chain of coroutines: changeFace
 * starts attak and komak, and komak starts end. Start must run first, since it caches the renderer
 * and the original faces that end restores.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Frog : MonoBehaviour
{
    public Sprite banafshSprite, eynakSprite, kalaghSprite, palangSprite, gorbeSprite;
    public GameObject kalagh, palang;
    private Sprite frogSprite;
    private SpriteRenderer mySR;

    void Start()
    {
        mySR = GetComponent<SpriteRenderer>();
        frogSprite = mySR.sprite;
        // These overwrite the inspector values with the live sprites of kalagh, palang and Player,
        // so the blinking loop in end can put each face back.
        kalaghSprite = kalagh.GetComponent<SpriteRenderer>().sprite;
        palangSprite = palang.GetComponent<SpriteRenderer>().sprite;
        gorbeSprite = GameObject.Find("Player").GetComponent<SpriteRenderer>().sprite;
    }

    public IEnumerator changeFace()
    {
        transform.tag = "bigEnemy";
        // GameObject.Find returns only active objects, so Dialog must still be active when this
        // runs.
        GameObject.Find("Dialog").SetActive(false);
        for(int i = 0; i < 2; i++)
        {
            mySR.sprite = banafshSprite;
            yield return new WaitForSecondsRealtime(.7f);
            mySR.sprite = frogSprite;
            yield return new WaitForSecondsRealtime(.7f);
        }
        mySR.sprite = banafshSprite;
        attak();
        StartCoroutine(komak());
    }

    public void attak()
    {
        SoundManager.instance.playFrogScream();
        StartCoroutine(Transitions.rotateZ(GameObject.Find("Player"), 90, false, .2f));
    }

    private IEnumerator komak()
    {
        yield return new WaitForSeconds(1);
        SoundManager.instance.playHorse();
        StartCoroutine(Transitions.moveToPosition(kalagh, new Vector3(6,-4.21f,1), 5));
        // Only palang's move is awaited; kalagh's move runs alongside it without being waited for.
        yield return StartCoroutine(Transitions.moveToPosition(palang, new Vector3(7, -4.21f, 1), 4));
        SoundManager.instance.playCatScream();
        StartCoroutine(end());
    }
    private IEnumerator end()
    {
        GameObject.Find("Player").transform.eulerAngles = new Vector3(0, 0, 0);
        yield return new WaitForSeconds(.2f);
        // Hiding the renderer leaves the frog object and its bigEnemy tag in place.
        mySR.enabled = false;

        StartCoroutine(Transitions.moveToPosition(kalagh, new Vector3(0, -4.21f, 1), 3));
        StartCoroutine(Transitions.moveToPosition(palang, new Vector3(3, -4.21f, 1), 2));
        StartCoroutine(Transitions.moveToPosition(GameObject.Find("Player"), new Vector3(6, -4.21f, 1), 1));
        SoundManager.instance.playBezanBerim();
        // Five rounds of 0.7 s on eynakSprite and then 0.7 s on the cached faces take about 7 s of
        // real time, after which all three keep their own sprites.
        for (int i = 0; i < 5; i++)
        {
            kalagh.GetComponent<SpriteRenderer>().sprite = eynakSprite;
            palang.GetComponent<SpriteRenderer>().sprite = eynakSprite;
            GameObject.Find("Player").GetComponent<SpriteRenderer>().sprite = eynakSprite;
            yield return new WaitForSecondsRealtime(.7f);
            kalagh.GetComponent<SpriteRenderer>().sprite = kalaghSprite;
            palang.GetComponent<SpriteRenderer>().sprite = palangSprite;
            GameObject.Find("Player").GetComponent<SpriteRenderer>().sprite = gorbeSprite;
            yield return new WaitForSecondsRealtime(.7f);
        }

    }
}
