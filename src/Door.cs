/*
 * Hides this door once the shared static key count reaches three; each Door's Start resets that
 * count to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Door : MonoBehaviour
{
    private bool locked = false;
    public static int keys;
    void Start()
    {
        keys = 0;
    }
    // Update is called once per frame
    void Update()
    {
        if (keys >= 3)
        {
            locked = false;
        }
        else
        {
            locked = true;
        }

        if (!locked)
        {
            // An inactive object gets no Update calls, so the door stays hidden.
            gameObject.SetActive(false);
        }
    }
}
