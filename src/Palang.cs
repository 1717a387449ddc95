/*
 * Drives the palang character much like Kalagh. A healthy and sick face loop runs until a Player
 * with exactly three pieces of equipment collides, followed by two eyeHeartSprite blinks, a
 * sideways exit next to the Player, and scene 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Palang : MonoBehaviour
{
    public GameObject dialog;
    public Sprite PalangSprite, MarizSprite, eyeHeartSprite;
    public float changeFaceInterval;
    [HideInInspector]
    public IEnumerator changeFaceIE;
    private SpriteRenderer mySR;
    private bool isHealing;

    void Start()
    {
        changeFaceIE = changeFace();
        mySR = GetComponent<SpriteRenderer>();
        StartCoroutine(changeFaceIE);
    }
    public void OnCollisionEnter2D(Collision2D target)
    {
        // Once healing starts, later Player contacts do nothing, and the dialog is not shown
        // either.
        if (target.transform.tag == "Player" && !isHealing)
        {
            if (target.gameObject.GetComponent<Player>().numOfEquipment == 3)
            {
                isHealing = true;
                // Stopping the stored enumerator ends the face loop so it cannot overwrite the
                // sprites set during healing.
                StopCoroutine(changeFaceIE);
                mySR.sprite = PalangSprite;
                SoundManager.instance.playPalange();
                StartCoroutine(healAndMoveOut(target.transform));
            }
            else
            {
                dialog.SetActive(true);
            }
        }
    }

    private IEnumerator changeFace()
    {
        bool self = true;
        while (true)
        {
            yield return new WaitForSecondsRealtime(changeFaceInterval);
            mySR.sprite = self ? PalangSprite : MarizSprite;
            // Unlike Kalagh, the hiccup plays on every sick frame with no check for a meow.
            if (!self)
            {
                SoundManager.instance.playHiccup2();
            }
            self = !self;
        }
    }
    private IEnumerator healAndMoveOut(Transform target)
    {
        for (int i = 0; i < 2; i++)
        {
            mySR.sprite = eyeHeartSprite;
            yield return new WaitForSecondsRealtime(changeFaceInterval);
            mySR.sprite = PalangSprite;
            yield return new WaitForSecondsRealtime(changeFaceInterval);
        }
        StartCoroutine(Transitions.moveToPosition(gameObject, new Vector3(11, transform.position.y, 1), 2.5f));
        // The Player moves to x 10 while palang heads to x 11, and the scene loads once the
        // Player's move completes.
        yield return StartCoroutine(Transitions.moveToPosition(target.gameObject, new Vector3(10, target.position.y, 1), 3));
        SceneManager.LoadScene(3);
    }
}
