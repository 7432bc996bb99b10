using UnityEngine;

public class ObjectScript : MonoBehaviour
{
    public int id;
    private bool delivered;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.CompareTag("Player"))
        {
            print("Player");
            // Player's held item, searched in children; null when empty-handed.
            if(collision.gameObject.GetComponentInChildren<ObjectGrab>().objectG != null)
            {
                // A delivery counts once, and only when the held item's Objeto id equals this spot's id.
                if(collision.gameObject.GetComponentInChildren<ObjectGrab>().objectG.GetComponent<Objeto>().id == id)
                {
                    Door.keys += delivered ? 0 : 1;
                    delivered = true;
                }
                else
                {
                    print("No es");
                }
            }
        }
    }
}
