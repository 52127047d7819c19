// Does the engine's part: builds the objects the scenes would hold, steps frames with input and
// prints what a player would see. Every figure comes from the scripts and the stand-in.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Runs the game's scripts without an engine loop. It builds the menu and level objects, sends
// Awake to each object in a group before any Start, then steps frames with chosen axis values,
// button presses and held keys, and prints a status line after each step. Frame, Touch and Show
// read the ball, camera, title, pause and music source created above them, so those must exist
// before the first call. The quitting handler exits the process, so the quit button ends the run.
Application.quitting += () =>
{
    Console.WriteLine("Quit button: the game closes");
    Environment.Exit(0);
};

// Menu, scene 0, with the music that Anant keeps loaded.
GameObject music = new GameObject("Music");
music.AddComponent<Anant>();
AudioSource source = music.AddComponent<AudioSource>();
music.AddComponent<AudioPause>().bgm = new AudioClip { name = "bgm" };
GameObject title = new GameObject("Title");
Ant startButton = new GameObject("StartButton").AddComponent<Ant>();
startButton.tobeended = title;
Begin(music, title, startButton.gameObject);
source.Play();

// The start button loads the level, scene 1: the ball, the camera on it and the pause menu.
startButton.LoadByIndex(1);
PlayerMotion ball = new GameObject("Ball").AddComponent<PlayerMotion>();
ball.gameObject.AddComponent<Rigidbody2D>();
ball.speed = 10;
// Each public GameObject field of PlayerMotion gets a new object named after the field, so Show
// and the ball's Awake never find these fields unset.
foreach (FieldInfo field in typeof(PlayerMotion).GetFields().Where(f => f.FieldType == typeof(GameObject)))
{
    field.SetValue(ball, new GameObject(field.Name));
}
// These three start hidden, so Show lists them only after a script activates them.
ball.levelcrossed.SetActive(false);
ball.factset1.SetActive(false);
ball.wintext.SetActive(false);
ball.scoretext = new GameObject("ScoreText").AddComponent<Text>();
ball.Lives = new GameObject("LivesText").AddComponent<Text>();
GameObject camera = new GameObject("Camera");
camera.transform.position = new Vector3(0, 0, -10);
camera.AddComponent<CameraMover>();
camera.AddComponent<Camera_Focus>().focus = ball.transform;
Pause pause = new GameObject("Pause").AddComponent<Pause>();
pause.pausemenu = new GameObject("PauseMenu");
pause.pausemenu.SetActive(false);
// Begin sends Awake to all three objects before any Start, as the engine does within a loaded
// scene.
Begin(ball.gameObject, camera, pause.gameObject);
Frame();
Show("Start button: level");

for (int i = 0; i < 10; i++)
{
    Frame(1, 0.5f);
}
Show("Right and up, 10 frames");
// Frame clears the buttons and keys from the previous call, so Cancel counts as pressed for this
// one frame only.
Frame(button: "Cancel");
Show("Cancel");
Frame(1, 1);
Show("Right and up while paused");
Frame(button: "Cancel");
Show("Cancel again");

for (int i = 0; i < 37; i++)
{
    Touch("Points");
}
Show("37 points");
Touch("Final Point");
Show("Level-end marker");
Frame(key: "p");
Show("Holding p");
Touch("Win");
Show("Win marker");
for (int i = 0; i < 3; i++)
{
    Touch("Obstacle");
    Show($"Obstacle {i + 1}");
}

// Game over, scene 2, then the menu again with its quit button.
SceneLoader menuButton = new GameObject("MenuButton").AddComponent<SceneLoader>();
menuButton.LoadByIndex(0);
ExitOnClick quitButton = new GameObject("QuitButton").AddComponent<ExitOnClick>();
Show("Game over menu button: menu");
quitButton.Nikaas();

void Begin(params GameObject[] objects)
{
    foreach (GameObject o in objects)
    {
        o.SendMessage("Awake");
    }
    foreach (GameObject o in objects)
    {
        o.SendMessage("Start");
    }
}

void Frame(float x = 0, float y = 0, string button = null, string key = null)
{
    Input.axes["Horizontal"] = x;
    Input.axes["Vertical"] = y;
    Input.buttonsDown.Clear();
    Input.keys.Clear();
    if (button != null)
    {
        Input.buttonsDown.Add(button);
    }
    if (key != null)
    {
        Input.keys.Add(key);
    }
    // The active set is taken before any message is sent. An object activated during this frame
    // first runs on the next one, while one deactivated during it still gets this frame's
    // messages.
    GameObject[] active = SceneManager.loaded.Where(o => o.activeSelf).ToArray();
    // At time scale 0, FixedUpdate is skipped like the engine's physics step, but Update still
    // runs, so Cancel can still be read while paused.
    if (Time.timeScale != 0)
    {
        foreach (GameObject o in active)
        {
            o.SendMessage("FixedUpdate");
        }
    }
    foreach (GameObject o in active)
    {
        o.SendMessage("Update");
    }
}

// A contact the player makes: the engine would report it from its physics.
void Touch(string tag)
{
    // Each contact gets a new object carrying the tag. Its Collider2D is what OnTriggerEnter2D
    // receives, and the Frame that follows lets Update react to the result.
    GameObject other = new GameObject(tag) { tag = tag };
    ball.gameObject.SendMessage("OnTriggerEnter2D", other.AddComponent<Collider2D>());
    Frame();
}

void Show(string step)
{
    // Only these objects are checked, and the names they were created with make up the shown list.
    GameObject[] watched = { title, pause.pausemenu, ball.blocker, ball.vlf, ball.levelcrossed, ball.factset1, ball.wintext };
    Console.WriteLine($"{step} | {ball.scoretext.text} |{ball.Lives.text} | shown: "
        + string.Join(", ", watched.Where(o => o.activeSelf).Select(o => o.name))
        + $" | scene {SceneManager.GetActiveScene().buildIndex} | ball velocity {ball.GetComponent<Rigidbody2D>().velocity}"
        + $" at {ball.transform.position} | camera at {camera.transform.position} aim {camera.transform.forward}"
        + $" | music {(source.isPlaying ? "playing" : "paused")} | time scale {Time.timeScale}");
}
