using UnityEngine;

public class Audio : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Keeps this object alive across scene loads instead of being destroyed.
        DontDestroyOnLoad(gameObject);
    }
}
