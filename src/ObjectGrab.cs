using UnityEngine;

public class ObjectGrab : MonoBehaviour
{
    bool holding;
    // E, read in Update, is kept for the next physics step.
    bool grabKey, grabStep;

    public GameObject objectG;

    // Start is called before the first frame update
    void Start()
    {
        holding = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.E)) grabKey = true;
        if(holding && Input.GetKeyDown(KeyCode.R))
        {
            // Detaches every child, not only the held object, leaving them at the scene root.
            transform.DetachChildren();
            holding = false;
            objectG = null;
        }
    }

    void FixedUpdate()
    {
        grabStep = grabKey;
        grabKey = false;
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.gameObject.CompareTag("Grab"))
        {
            print("YASS");
            if(grabStep)
            {
                print("e");
                // Only one object is held at a time; pressing E while holding does nothing.
                if(!holding)
                {
                    collision.transform.SetParent(transform);
                    holding = true;

                    objectG = collision.gameObject;
                }
            }
        }
    }



}
