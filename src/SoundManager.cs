/*
 * Keeps one AudioSource per sound and one method to play each, so other scripts reach sounds by
 * name through the static instance. instance is set in Awake, so the last SoundManager to wake is
 * the one reached. Each method needs its field assigned first.
 */
using UnityEngine;

/// <summary>
/// One AudioSource a sound. The other scripts play them through instance.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;
    public AudioSource meow, frogScream, horse, catScream, bezanBerim, kalghe, palange, rooster, hiccup1, hiccup2;

    void Awake()
    {
        // Set at Awake, which runs before any Start, so other behaviours' Start can already use
        // it.
        instance = this;
    }

    public bool isPlayingMeow()
    {
        return meow.isPlaying;
    }

    public void playFrogScream()
    {
        frogScream.Play();
    }

    public void playHorse()
    {
        horse.Play();
    }

    public void playCatScream()
    {
        catScream.Play();
    }

    public void playBezanBerim()
    {
        bezanBerim.Play();
    }

    public void playKalghe()
    {
        kalghe.Play();
    }

    public void playPalange()
    {
        palange.Play();
    }

    public void playRooster()
    {
        rooster.Play();
    }

    public void playHiccup1()
    {
        hiccup1.Play();
    }

    public void playHiccup2()
    {
        hiccup2.Play();
    }
}
