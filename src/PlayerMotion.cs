/*
 * Drives the player ball with physics force, counts collected points and lives, and changes the
 * level in response to tagged triggers. OnTriggerEnter2D changes score, lives and which panels are
 * shown. Update reads that state each frame: it refreshes the score and lives labels, hides the
 * barrier whose score threshold is met, and handles teleporting between stages. The "levelcrossed"
 * panel connects the two methods. A final trigger turns the panel on, and holding "p" while the
 * score equals a stage total turns it off and moves the player.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerMotion : MonoBehaviour
{
    /// <summary>
    /// Three obstacle hits end the run.
    /// </summary>
    int lives = 3;
    /// <summary>
    /// Scene objects assigned in the inspector. Score thresholds in Update hide the barriers, and
    /// final-point triggers show the fact sets and levelcrossed.
    /// </summary>
    public GameObject blocker,dwitiy,tritiy,chaturthi,panchami,shashthi,saptami,ashtami,navmi,dashmi,
                      ekadashi, dwadash, trayodash, chaturdash, panchadash, vlf, gr1, gr2, gr3, gr4,
                      gr5, yl1, yl2, yl3, yl4, yl5, or1, or2, or3, or4, or5, laal1, laal2, laal3,
                      laal4, laal5, shatdash, factset1, factset2, factset3, factset4, factset5, factset6,
                      factset7,levelcrossed;
    public float speed;
    public int score;
    public Text scoretext, Lives;
    public GameObject wintext;
    Rigidbody2D rb2d;
    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {   
        // Axes range from -1 to 1. With speed 10 and full right input, a force of (10, 0) is added
        // each physics step, so velocity keeps building.
        float x = Input.GetAxis("Horizontal");
        float y = Input.GetAxis("Vertical");
        Vector2 movement = new Vector2(x, y);

        rb2d.AddForce(movement * speed);
    }

    void Update()
    {
        // The labels are rewritten every frame, so changes from triggers show up on the next
        // Update.
        SetScore();
        SetLife();
        // A branch matches only while score equals its exact value. Its object then stays inactive
        // after the score moves on. For example, collecting the sixth point hides blocker.
        if(score == 6)
        {
            blocker.SetActive(false);
        }
        else if(score == 13)
        {
            dwitiy.SetActive(false);
        }
        else if(score == 21)
        {
            tritiy.SetActive(false);
        }
        else if(score == 29)
        {
            chaturthi.SetActive(false);
        }
        else if(score == 37)
        {
            // 37 is also the first score that the teleport block below accepts.
            vlf.SetActive(false);
        }
        else if(score == 45)
        {
            panchami.SetActive(false);
        }
        else if(score == 52)
        {
            shashthi.SetActive(false);
        }
        else if(score == 58)
        {
            saptami.SetActive(false);
        }
        else if(score == 66)
        {
            ashtami.SetActive(false);
        }
        else if(score == 77)
        {
            navmi.SetActive(false);
        }
        else if(score == 80)
        {
            dashmi.SetActive(false);
        }
        else if(score == 92)
        {
            ekadashi.SetActive(false);
        }
        else if(score == 97)
        {
            dwadash.SetActive(false);
        }
        else if(score == 108)
        {
            trayodash.SetActive(false);
        }
        else if(score == 121)
        {
            chaturdash.SetActive(false);
        }
        else if(score == 142)
        {
            panchadash.SetActive(false);
        }
        else if(score == 147)
        {
            shatdash.SetActive(false);
        }
        else if(score == 163)
        {
            gr1.SetActive(false);
        }
        else if(score == 188)
        {
            gr2.SetActive(false);
        }
        else if(score == 197)
        {
            gr3.SetActive(false);
        }
        else if(score == 208)
        {
            gr4.SetActive(false);
        }
        else if(score == 225)
        {
            gr5.SetActive(false);
        }
        else if(score == 252)
        {
            yl1.SetActive(false);
        }
        else if(score == 277)
        {
            yl2.SetActive(false);
        }
        else if(score == 300)
        {
            yl3.SetActive(false);
        }
        else if(score == 326)
        {
            yl4.SetActive(false);
        }
        else if(score == 352)
        {
            yl5.SetActive(false);
        }
        else if(score == 377)
        {
            or1.SetActive(false);
        }
        else if(score == 413)
        {
            or2.SetActive(false);
        }
        else if(score == 448)
        {
            or3.SetActive(false);
        }
        else if(score == 475)
        {
            or4.SetActive(false);
        }
        else if(score == 494)
        {
            or5.SetActive(false);
        }
        else if(score == 524)
        {
            laal1.SetActive(false);
        }
        else if(score == 541)
        {
            laal2.SetActive(false);
        }
        else if(score == 570)
        {
            laal3.SetActive(false);
        }
        else if(score == 603)
        {
            laal4.SetActive(false);
        }
        else if(score == 654)
        {
            laal5.SetActive(false);
        }

        // Nothing happens unless the panel is showing and p is held. The score then selects the
        // destination: at 37 the player jumps to (-0.04, -15.87). At any other score the panel
        // stays up.
        if(levelcrossed.activeInHierarchy)
        {
            if(Input.GetKey("p"))
            {
                if(score ==37)
                {
                    levelcrossed.SetActive(false);
                    transform.position = new Vector3(-0.04f,-15.87f,0);
                }
                else if(score ==77)
                {
                    levelcrossed.SetActive(false);
                    transform.position = new Vector3(-1.5f,-46.7f,0);   
                }
                else if(score ==147)
                {
                    levelcrossed.SetActive(false);
                    transform.position = new Vector3(21.03f,-89.49f,0);
                }
                else if(score ==225)
                {
                    levelcrossed.SetActive(false);
                    transform.position = new Vector3(-36.7f,-114.28f,0);
                }
                else if(score ==352)
                {
                    levelcrossed.SetActive(false);
                    transform.position = new Vector3(-39.6f,-154.78f,0);
                }
                else if(score ==494)
                {
                    levelcrossed.SetActive(false);
                    transform.position = new Vector3(-32.5f,-203.2f,0);
                }
            }
        }


    }

    private void OnTriggerEnter2D(Collider2D other)
    {

        // The tags are tested with separate ifs, not else-if, so every matching branch runs.
        if (other.gameObject.CompareTag("Points"))
        {
            score++;
            // Disabling the point stops it from being counted again.
            other.gameObject.SetActive(false);
        }
        if (other.gameObject.CompareTag("Obstacle"))
        {
            lives--;
            // The check is for exactly zero, so the third obstacle hit loads scene index 2.
            if(lives==0)
            {
                SceneManager.LoadScene(2);
            }
        }
        if (other.gameObject.CompareTag("Final Point"))
        {
            // Each colored final shows the panel plus its own fact set and deactivates itself so
            // it fires once.
            levelcrossed.SetActive(true);
            other.gameObject.SetActive(false);
            factset1.SetActive(true);
        }
        if (other.gameObject.CompareTag("IndigoFinal"))
        {
            levelcrossed.SetActive(true);
            other.gameObject.SetActive(false);
            factset2.SetActive(true);
        }
        if (other.gameObject.CompareTag("BlueFinal"))
        {
            levelcrossed.SetActive(true);
            other.gameObject.SetActive(false);
            factset3.SetActive(true);
        }
        if (other.gameObject.CompareTag("GreenFinal"))
        {
            levelcrossed.SetActive(true);
            other.gameObject.SetActive(false);
            factset4.SetActive(true);
        }
        if (other.gameObject.CompareTag("YellowFinal"))
        {
            levelcrossed.SetActive(true);
            other.gameObject.SetActive(false);
            factset5.SetActive(true);
        }
        if (other.gameObject.CompareTag("OrangeFinal"))
        {
            levelcrossed.SetActive(true);
            other.gameObject.SetActive(false);
            factset6.SetActive(true);
        }
        if (other.gameObject.CompareTag("RedFinal"))
        {
            // Unlike the other finals, this one does not show levelcrossed, so the teleport block
            // cannot run from it.
            other.gameObject.SetActive(false);
            factset7.SetActive(true);
        }
        // Deactivating the trigger and showing wintext completes the run.
        if (other.gameObject.CompareTag("Win"))
        {
            other.gameObject.SetActive(false);
            wintext.SetActive(true);
        }
    }

    void SetScore()
    {
        scoretext.text = "Score : " + score.ToString();
    }

    void SetLife()
    {
        Lives.text = " Lives : " + lives.ToString();
    }
}
