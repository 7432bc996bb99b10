/*
 * Moves the player by raw axis input, picks a facing sprite and rotates the object holder to
 * match, and toggles pause with P through a UI panel and Time.timeScale. Helpers can raise, lower
 * or oscillate the player's 2D light, and touching a Soul-tagged object sets its intensity to 2
 * and destroys that object.
 */
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;
using UnityEngine.SceneManagement;

public class PlayerMovement : MonoBehaviour
{
    public float runSpeed = 5f;

    public Light2D lightPlayer;

    public float lightSpeed = 0.0001f;

    public Transform objectHolder;

    private bool onPause;

    /// <summary>
    /// Indexed by i alongside sprites: 0 for x&gt;0, 1 for x&lt;0, 2 for y&gt;0, 3 for y&lt;0.
    /// </summary>
    private float[] angulos = { 90, -90, 180, 0 };
    private float max = 1;
    private float intensity = 1;
    public Sprite[] sprites;

    private float min;
    private float t;

    private int i;

    private bool canMove;

    private SpriteRenderer sp;

    public GameObject temp;

    public GameObject UI;
    // Start is called before the first frame update
    void Start()
    {
        lightPlayer.intensity = intensity;
        onPause = false;
        sp = GetComponent<SpriteRenderer>();
        i = 0;
    }


    private void Update()
    {
        float x = Input.GetAxisRaw("Horizontal");
        float y = Input.GetAxisRaw("Vertical");

        // Horizontal input wins over vertical; with no input i keeps its last value.
        if (x > 0)
        {
            i = 0;
        }
        else if (x < 0)
        {
            i = 1;
        }
        else if (y > 0)
        {
            i = 2;
        }
        else if ( y < 0)
        {
            i = 3;
        }

        sp.sprite = sprites[i];
        
        transform.Translate(new Vector3(x, y) * runSpeed * Time.deltaTime);

        objectHolder.eulerAngles = new Vector3(0, 0, angulos[i]);

        if(Input.GetKeyDown(KeyCode.P))
        {
            onPause = !onPause;
        }
        if(onPause)
        {
            UI.SetActive(true);
            // Update still runs at timeScale 0, so P can unpause, while deltaTime becomes 0 and
            // the Translate above moves nothing.
            Time.timeScale = 0;
        }
        else
        {
            UI.SetActive(false);
            Time.timeScale = 1;
        }
    }

    void AddLight()
    {
        lightPlayer.intensity += lightSpeed * Time.deltaTime;

        if(lightPlayer.intensity >= 1)
        {
            lightPlayer.intensity = 1;
        }
        else if (lightPlayer.intensity <= 0)
        {
            lightPlayer.intensity = 0;
        }
    }

    void SubstractLight()
    {
        lightPlayer.intensity -= lightSpeed * Time.deltaTime;

        if (lightPlayer.intensity >= 1)
        {
            lightPlayer.intensity = 1;
        }
        else if (lightPlayer.intensity <= 0)
        {
            lightPlayer.intensity = 0;
        }
    }

    void LerpLight()
    {
        lightPlayer.intensity = Mathf.Lerp(min, max,t);

        t += 0.0009f;

        // From min 0 and max 1 with steps of 0.0009, t passes 1 after about 1112 calls; the bounds
        // then swap so the next pass runs back.
        if(t > 1)
        {
            float temp = max;
            max = min;
            min = temp;

            t = 0;
        }
    }

    void LerpColor()
    {
        lightPlayer.color = Color.Lerp(Color.cyan, Color.white, Mathf.PingPong(Time.time, 1));
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.CompareTag("Soul"))
        {
            lightPlayer.intensity = 2;
            Destroy(collision.gameObject);
        }
    }
}
