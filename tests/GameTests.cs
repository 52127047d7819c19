using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in's state is static and shared, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this runs before every test and clears what the
    /// previous test left in the static input and time fields.
    /// </summary>
    public GameTests()
    {
        Input.axes.Clear();
        Input.buttonsDown.Clear();
        Input.keys.Clear();
        Time.timeScale = 1;
    }

    /// <summary>
    /// Fills every public GameObject field of PlayerMotion with a fresh active object named after
    /// the field, hides levelcrossed so tests can see it being shown, attaches both Text targets
    /// and sets speed 10.
    /// </summary>
    static PlayerMotion Ball()
    {
        PlayerMotion motion = new GameObject("Ball").AddComponent<PlayerMotion>();
        motion.gameObject.AddComponent<Rigidbody2D>();
        // GetFields with no arguments returns public fields only, so a private GameObject field
        // stays null.
        foreach (FieldInfo field in typeof(PlayerMotion).GetFields())
        {
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(motion, new GameObject(field.Name));
            }
        }
        motion.levelcrossed.SetActive(false);
        motion.scoretext = new GameObject("Score").AddComponent<Text>();
        motion.Lives = new GameObject("Lives").AddComponent<Text>();
        motion.speed = 10;
        // Start is sent last, so it runs with every field already wired.
        motion.gameObject.SendMessage("Start");
        return motion;
    }

    /// <summary>
    /// Sends the trigger with the new object's Collider2D, then one Update, so effects applied in
    /// either handler are visible; the touched object is returned so its active state can be
    /// checked.
    /// </summary>
    static GameObject Touch(PlayerMotion motion, string tag)
    {
        GameObject other = new GameObject(tag) { tag = tag };
        motion.gameObject.SendMessage("OnTriggerEnter2D", other.AddComponent<Collider2D>());
        motion.gameObject.SendMessage("Update");
        return other;
    }

    [Fact]
    public void AnantKeepsItsObjectThroughSceneLoads()
    {
        GameObject music = new GameObject("Music");
        music.AddComponent<Anant>();
        new GameObject("Plain");
        // Awake is sent by hand; the asserts expect it to keep Music through LoadScene, while
        // Plain, never kept, is removed and no longer found.
        music.SendMessage("Awake");
        SceneManager.LoadScene(1);
        Assert.Same(music, GameObject.Find("Music"));
        Assert.Null(GameObject.Find("Plain"));
    }

    [Fact]
    public void AntLoadsSceneAndHidesObject()
    {
        Ant ant = new GameObject("Start").AddComponent<Ant>();
        ant.tobeended = new GameObject("Menu");
        ant.LoadByIndex(3);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.False(ant.tobeended.activeSelf);
    }

    [Fact]
    public void SceneLoaderLoadsSceneAndResumesTime()
    {
        // Time starts at 0 so the test can tell that loading sets it back to 1.
        Time.timeScale = 0;
        new GameObject("Retry").AddComponent<SceneLoader>().LoadByIndex(4);
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ExitOnClickQuits()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        new GameObject("Quit").AddComponent<ExitOnClick>().Nikaas();
        Assert.True(quit);
    }

    [Fact]
    public void CancelTogglesPauseMenuAndTime()
    {
        Pause pause = new GameObject("Pause").AddComponent<Pause>();
        pause.pausemenu = new GameObject("PauseMenu");
        pause.pausemenu.SetActive(false);
        pause.gameObject.SendMessage("Start");
        // Cancel stays in buttonsDown across both Updates, so each Update sees a press: the first
        // shows the menu and stops time, the second reverses both.
        Input.buttonsDown.Add("Cancel");
        pause.gameObject.SendMessage("Update");
        Assert.True(pause.pausemenu.activeSelf);
        Assert.Equal(0, Time.timeScale);
        pause.gameObject.SendMessage("Update");
        Assert.False(pause.pausemenu.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CancelTogglesMusic()
    {
        GameObject music = new GameObject("Music");
        AudioSource source = music.AddComponent<AudioSource>();
        AudioPause audioPause = music.AddComponent<AudioPause>();
        audioPause.bgm = new AudioClip();
        // The source is already playing before Start, as play-on-awake would leave it, so the
        // first Cancel has something to pause.
        source.Play();
        music.SendMessage("Start");
        Assert.Same(audioPause.bgm, source.clip);
        Input.buttonsDown.Add("Cancel");
        music.SendMessage("Update");
        Assert.False(source.isPlaying);
        music.SendMessage("Update");
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void CameraMoverFollowsHorizontalAxisOnly()
    {
        CameraMover mover = new GameObject("Camera").AddComponent<CameraMover>();
        Input.axes["Horizontal"] = 0.5f;
        Input.axes["Vertical"] = 1;
        mover.gameObject.SendMessage("FixedUpdate");
        // One FixedUpdate with deltaTime 0.02 and axis 0.5 gives 0.02 × 0.5 × 3 = 0.03, so a speed
        // factor of 3 is expected, while the Vertical axis of 1 must leave y at 0.
        Assert.Equal(0.02f * 0.5f * 3, mover.transform.position.x, 5);
        Assert.Equal(0, mover.transform.position.y);
    }

    [Fact]
    public void CameraFocusAimsAtMovingTarget()
    {
        Camera_Focus focus = new GameObject("Camera").AddComponent<Camera_Focus>();
        focus.focus = new GameObject("Ball").transform;
        focus.focus.position = new Vector3(0, 0, 10);
        focus.gameObject.SendMessage("Update");
        // A target straight ahead at z 10 gives forward (0, 0, 1); moving it to x −4 gives (−1, 0,
        // 0), showing the aim is redone on each Update.
        Assert.Equal(1, focus.transform.forward.z);
        focus.focus.position = new Vector3(-4, 0, 0);
        focus.gameObject.SendMessage("Update");
        Assert.Equal(-1, focus.transform.forward.x);
        Assert.Equal(0, focus.transform.forward.z);
    }

    [Fact]
    public void AxesPushTheBall()
    {
        PlayerMotion motion = Ball();
        Input.axes["Horizontal"] = 1;
        Input.axes["Vertical"] = -0.5f;
        motion.gameObject.SendMessage("FixedUpdate");
        Vector2 velocity = motion.GetComponent<Rigidbody2D>().velocity;
        // The stub's AddForce adds force × 0.02, so 0.2 and −0.1 match each axis × speed 10: 1 ×
        // 10 × 0.02 and −0.5 × 10 × 0.02.
        Assert.Equal(0.2f, velocity.x, 5);
        Assert.Equal(-0.1f, velocity.y, 5);
    }

    [Fact]
    public void PointAddsScoreOnceAndHides()
    {
        PlayerMotion motion = Ball();
        GameObject point = Touch(motion, "Points");
        Assert.Equal(1, motion.score);
        Assert.False(point.activeSelf);
        Assert.Equal("Score : 1", motion.scoretext.text);
    }

    [Fact]
    public void ThirdObstacleLoadsGameOver()
    {
        PlayerMotion motion = Ball();
        // Scene 1 is made active first so that the second hit can be seen to leave the scene
        // unchanged and the third to load scene 2.
        SceneManager.LoadScene(1);
        Touch(motion, "Obstacle");
        Assert.Equal(" Lives : 2", motion.Lives.text);
        Touch(motion, "Obstacle");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Touch(motion, "Obstacle");
        Assert.Equal(" Lives : 0", motion.Lives.text);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void BarriersOpenAtTheirTotals()
    {
        PlayerMotion motion = Ball();
        // From 4, one point gives 5 with blocker still shown and the next gives 6, which hides it;
        // from 36, one point gives 37, which hides vlf and shows panchami.
        motion.score = 4;
        Touch(motion, "Points");
        Assert.True(motion.blocker.activeSelf);
        Touch(motion, "Points");
        Assert.False(motion.blocker.activeSelf);
        motion.score = 36;
        Touch(motion, "Points");
        Assert.False(motion.vlf.activeSelf);
        Assert.True(motion.panchami.activeSelf);
    }

    [Fact]
    public void LevelEndsShowPanelAndFacts()
    {
        // The order matches factset1 to factset6: touching the tag at index i should hide the
        // marker, show levelcrossed and show factset i + 1, read below by its built field name.
        string[] tags = { "Final Point", "IndigoFinal", "BlueFinal", "GreenFinal", "YellowFinal", "OrangeFinal" };
        for (int i = 0; i < tags.Length; i++)
        {
            PlayerMotion motion = Ball();
            GameObject factset = (GameObject)typeof(PlayerMotion).GetField("factset" + (i + 1)).GetValue(motion);
            factset.SetActive(false);
            Assert.False(Touch(motion, tags[i]).activeSelf);
            Assert.True(motion.levelcrossed.activeSelf);
            Assert.True(factset.activeSelf);
        }
        // RedFinal shows factset7 but, unlike the six tags above, leaves levelcrossed hidden.
        PlayerMotion red = Ball();
        red.factset7.SetActive(false);
        Touch(red, "RedFinal");
        Assert.True(red.factset7.activeSelf);
        Assert.False(red.levelcrossed.activeSelf);
    }

    [Fact]
    public void HoldingPMovesToNextLevelOnlyAtLevelEnd()
    {
        PlayerMotion motion = Ball();
        motion.score = 36;
        Touch(motion, "Final Point");
        // With p held, the panel stays shown while the score is 36; at 37 the next Update hides it
        // and places the ball at y −15.87.
        Input.keys.Add("p");
        motion.gameObject.SendMessage("Update");
        Assert.True(motion.levelcrossed.activeSelf);
        motion.score = 37;
        motion.gameObject.SendMessage("Update");
        Assert.False(motion.levelcrossed.activeSelf);
        Assert.Equal(-15.87f, motion.transform.position.y);
    }

    [Fact]
    public void WinMarkerShowsWinText()
    {
        PlayerMotion motion = Ball();
        // Ball leaves wintext active, so it is hidden first to show that Win turns it on.
        motion.wintext.SetActive(false);
        Touch(motion, "Win");
        Assert.True(motion.wintext.activeSelf);
    }
}
