/*
 * Plays each scene as the example does and checks the engine log and the final objects. Each Play
 * reloads, which clears the log and restarts game time, while Scene.Run continues the current
 * scene, so a test can stop partway, change something and resume. Log checks match line endings,
 * so the time prefix doesn't matter.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Each scene as the example loads and plays it, on the engine stand-in.
public class SceneTests
{
    /// <summary>
    /// -1 when no such line was logged, so order checks need both lines present.
    /// </summary>
    static int at(string line) => Engine.log.FindIndex(l => l.EndsWith(line));
    static int count(string line) => Engine.log.Count(l => l.EndsWith(line));
    /// <summary>
    /// Find skips inactive objects, so this throws for one that was deactivated.
    /// </summary>
    static Vector3 position(string name) => GameObject.Find(name).transform.position;

    [Fact]
    public void MenuFillsLogoThenLoadsSceneOne()
    {
        // Stops at 3.9 s, before any load; the second Play starts over and runs until the load.
        Scene.Play("menu", 3, 3.9f);
        Assert.Equal(-1, SceneManager.lastLoaded);
        Scene.Play("menu", 3);
        Assert.Equal(1f, GameObject.Find("Logo").GetComponent<Image>().fillAmount);
        Assert.Equal(1, SceneManager.lastLoaded);
    }

    [Fact]
    public void SickCrowHiccupsOnItsSickFaceButNotOverAMeow()
    {
        Scene.Play("kalagh", 3, 1.2f);
        // The hiccup is the log line right after the sick-face sprite.
        Assert.Equal(at("Kalagh sprite MarizSprite") + 1, at("play hiccup1"));
        // The clip lasts one second, so the meow plays until about 2.2 s and covers the face
        // change before 2.1 s, which then gives no second hiccup.
        SoundManager.instance.meow.Play();
        Scene.Run(2.1f);
        Assert.Equal(2, count("Kalagh sprite MarizSprite"));
        Assert.Equal(1, count("play hiccup1"));
    }

    [Fact]
    public void CrowHealsOnlyWithThreeItems()
    {
        // Dialog can only be found if something activated it, since Load starts it hidden.
        Scene.Play("kalagh", 2);
        Assert.True(GameObject.Find("Dialog").activeSelf);
        Assert.Equal(-1, SceneManager.lastLoaded);
        Scene.Play("kalagh", 3);
        Assert.True(at("play kalghe") < at("play rooster"));
        Assert.DoesNotContain(Engine.log.Skip(at("play kalghe")), l => l.EndsWith("MarizSprite"));
        Assert.Equal(8, position("Kalagh").y);
        Assert.Equal(7, position("Player").y);
        Assert.Equal(4, SceneManager.lastLoaded);
    }

    [Fact]
    public void SickLeopardHiccupsEvenOverAMeow()
    {
        Scene.Play("palang", 3, 1.2f);
        SoundManager.instance.meow.Play();
        Scene.Run(2.1f);
        Assert.Equal(2, count("play hiccup2"));
    }

    [Fact]
    public void LeopardHealsOnlyWithThreeItems()
    {
        // 4 items fails like 2, so only exactly 3 heals.
        Scene.Play("palang", 4);
        Assert.True(GameObject.Find("Dialog").activeSelf);
        Scene.Play("palang", 3);
        Assert.True(at("play palange") >= 0);
        Assert.Equal(11, position("Palang").x);
        Assert.Equal(10, position("Player").x);
        Assert.Equal(3, SceneManager.lastLoaded);
    }

    [Fact]
    public void FrogFinale()
    {
        // Load leaves Dialog active in this scene, so the null below means it was deactivated by 5
        // s.
        Scene.Play("frog", 3, 5);
        Assert.Equal("bigEnemy", GameObject.Find("Frog").tag);
        Assert.Null(GameObject.Find("Dialog"));
        Assert.True(at("play frogScream") < at("play horse"));
        Assert.Equal(90, GameObject.Find("Player").transform.eulerAngles.z);
        // Continues the same frog scene to 20 s without reloading.
        Scene.Run(20);
        Assert.True(at("play catScream") < at("play bezanBerim"));
        GameObject player = GameObject.Find("Player");
        Assert.Equal(0, player.transform.eulerAngles.z);
        Assert.Equal(6, player.transform.position.x);
        Assert.False(GameObject.Find("Frog").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(5, count("Player sprite eynakSprite"));
        Assert.Equal("gorbeSprite", player.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("kalaghSprite", GameObject.Find("Kalagh").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("palangSprite", GameObject.Find("Palang").GetComponent<SpriteRenderer>().sprite.name);
    }
}
