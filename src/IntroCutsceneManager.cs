/*
 * Plays the intro cutscene while the next scene loads in the background, then switches to it.
 * Start launches three coroutines that run side by side. load prepares SceneEp1 but holds back its
 * activation. enemyController spawns and removes enemies on its own timer. controller runs the
 * main sequence: stopping the gun, pulsing the overlay, typing the messages, waiting for the play
 * button, playing the teleport animations and fading to black. Only controller's last step lets
 * the loaded scene take over.
 */
using System.Collections;
using UnityEngine;



public class IntroCutsceneManager : MonoBehaviour
{

    public float[] delays;
    public float[] enemyDelays;
    public Cannon playerGun;
    public GameObject[] enemies;
    public Transform teleportaionAnimationsContainer;
    public tk2dSprite black;
    public GameObject text;
    public GameObject[] backgrounds;
    public GameObject messageContainer;
    public GameObject playButton;
    public bool waitingForUser = true;
    public string[] message;
    public TextMesh[] txtMessage;
    AsyncOperation async;

    void Start()
    {
        StartCoroutine(controller());
        StartCoroutine(enemyController());
        StartCoroutine(load());
    }

    IEnumerator load()
    {
        async = Application.LoadLevelAsync("SceneEp1");
        // Holding activation stops the scene from replacing the cutscene early, and the yield
        // below does not finish until controller allows activation.
        async.allowSceneActivation = false;
        yield return async;
    }

    void onPlayButtonPressed()
    {
        waitingForUser = false;
    }

    /// <summary>
    /// delays is read at indexes 0, 1, 7 and 8 and at i + 2 for each teleport child, so it needs at
    /// least nine entries and at least childCount + 2. message needs at least as many entries as
    /// txtMessage.
    /// </summary>
    IEnumerator controller()
    {
        yield return new WaitForSeconds(delays[0]);
        playerGun.triggerOff();
        yield return new WaitForSeconds(delays[1]);

        text.SetActive(true);
        yield return StartCoroutine(fadeInOut(black, 0, 2f, 0.75f));
        yield return StartCoroutine(fadeInOut(black, 0, 2f, 0.75f));
        yield return StartCoroutine(fadeInOut(black, 0, 2f, 0.75f));
        yield return StartCoroutine(fadeInOut(black, 0, 2f, 0.75f));

        messageContainer.SetActive(true);

        yield return new WaitForSeconds(1f);

        for (int i = 0; i < txtMessage.Length; i++)
        {
            yield return StartCoroutine(Fill(txtMessage[i], message[i]));
        }

        playButton.SetActive(true);
        // Checked once per frame until onPlayButtonPressed clears the flag.
        while (waitingForUser)
        {
            yield return null;
        }
        messageContainer.SetActive(false);
        text.SetActive(false);
        yield return new WaitForSeconds(1f);

        for (int i = 0; i < teleportaionAnimationsContainer.childCount; i++)
        {
            teleportaionAnimationsContainer.GetChild(i).gameObject.SetActive(true);
            yield return new WaitForSeconds(delays[i + 2]);
        }
        yield return new WaitForSeconds(delays[7]);
        GetComponent<FadeOutAllSprites>().enabled = true;
        yield return new WaitForSeconds(delays[8]);
        black.color = Color.black;
        Color clr = black.color;
        clr.a = 0f;
        // Alpha rises by 0.75 per second from zero, so the final fade to black takes about 1.33
        // seconds before the scene is activated.
        while (clr.a < 1f)
        {
            clr.a += (Time.deltaTime * 0.75f);
            black.color = clr;
            yield return null;
        }

        async.allowSceneActivation = true;
    }

    /// <summary>
    /// Raises the sprite's alpha by multiplier per second until it reaches max, waits centerDelay,
    /// then lowers it to zero. With 2 and 0.75, each pulse takes about 0.375 seconds up and 0.375
    /// seconds down.
    /// </summary>
    IEnumerator fadeInOut(tk2dSprite spr, float centerDelay, float multiplier, float max)
    {
        Color clr = spr.color;
        while (clr.a < max)
        {
            clr.a += (Time.deltaTime * multiplier);
            spr.color = clr;
            yield return null;
        }
        yield return new WaitForSeconds(centerDelay);
        while (clr.a > 0f)
        {
            clr.a -= (Time.deltaTime * multiplier);
            spr.color = clr;
            yield return null;
        }
    }

    IEnumerator enemyController()
    {
        for (int i = 0; i < enemies.Length; i++)
        {
            // The waits run one after another, so each enemy's delay counts from the previous
            // spawn, not from the start of the scene.
            yield return new WaitForSeconds(enemyDelays[i]);
            StartCoroutine(startAndDestroy(enemies[i]));
        }
    }

    IEnumerator startAndDestroy(GameObject enemy)
    {
        enemy.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        enemy.SendMessage("DestructionOverride");
    }

    IEnumerator Fill(TextMesh textField, string Text)
    {
        // The loop runs to Text.Length inclusive so the last step shows the whole string. At 0.02
        // seconds per step, a 50-character message takes about one second to type.
        for (int i = 0; i <= Text.Length; i++)
        {
            textField.text = Text.Substring(0, i);
            yield return new WaitForSeconds(0.02f);
        }
    }
}
