/*
 * Drives the kalagh character. It cycles between a healthy and a sick face until the Player
 * touches it with exactly three pieces of equipment, then it heals, flies up with the Player and
 * loads scene 4. changeFaceIE holds the running face loop so the collision handler can stop that
 * exact instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class Kalagh : MonoBehaviour
{
    public GameObject dialog;
    public Sprite kalaghSprite, MarizSprite, eyeHeartSprite;
    public float changeFaceInterval;
    [HideInInspector]
    public IEnumerator changeFaceIE;
    private SpriteRenderer mySR;
    private bool isHealing;
    void Start()
    {
        // Calling changeFace() only creates the enumerator; its body first runs inside
        // StartCoroutine, after mySR is set.
        changeFaceIE = changeFace();
        mySR = GetComponent<SpriteRenderer>();
        StartCoroutine(changeFaceIE);
    }


    public void OnCollisionEnter2D(Collision2D target)
    {
        // isHealing stops later collisions from restarting the heal.
        if (target.transform.tag == "Player" && !isHealing)
        {
            if (target.gameObject.GetComponent<Player>().numOfEquipment == 3)
            {
                isHealing = true;
                StopCoroutine(changeFaceIE);
                mySR.sprite = kalaghSprite;
                SoundManager.instance.playKalghe();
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
            mySR.sprite = self? kalaghSprite: MarizSprite;
            // Hiccups play on the sick frame only and are skipped while a meow is playing.
            if (!self && !SoundManager.instance.isPlayingMeow())
            {
                 SoundManager.instance.playHiccup1();
            }
            self = !self;
        }
    }
    private IEnumerator healAndMoveOut(Transform target)
    {
        for (int i =0; i < 2; i++)
        {
            mySR.sprite = eyeHeartSprite;
            yield return new WaitForSecondsRealtime(changeFaceInterval);
            mySR.sprite = kalaghSprite;
            yield return new WaitForSecondsRealtime(changeFaceInterval);
        }

        // This wait uses scaled time, unlike the realtime face flashes before it.
        yield return new WaitForSeconds(1);
        SoundManager.instance.playRooster();
        StartCoroutine(Transitions.moveToPosition(gameObject, new Vector3(transform.position.x, 8, 1), 2.5f));
        // Scene 4 loads only after the Player's move finishes.
        yield return StartCoroutine(Transitions.moveToPosition(target.gameObject, new Vector3(target.position.x, 7, 1), 3));
        SceneManager.LoadScene(4);
    }
}
