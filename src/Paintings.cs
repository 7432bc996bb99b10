/*
 * Shows a UI image with this painting's sprite when a Player-tagged collider enters the trigger,
 * and hides and clears it on exit. The image starts hidden in Start.
 */
using UnityEngine;
using UnityEngine.UI;
public class Paintings : MonoBehaviour
{
    public Sprite sprite;
    public Image image;

    // Start is called before the first frame update
    void Start()
    {
        image.gameObject.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            image.gameObject.SetActive(true);
            image.sprite = sprite;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            image.gameObject.SetActive(false);
            image.sprite = null;
        }
    }
}
