/*
 * Makes the attached 2D light pulse between 0.5 and 1.5 intensity: t grows by 0.009 each frame,
 * and after about 112 frames min and max swap.
 */
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;

public class Souls : MonoBehaviour
{
    public Light2D light;



    private float min = 0.5f;
    private float max = 1.5f;
    private float t;







    // Update is called once per frame
    void Update()
    {
        LerpLight();
    }

    void LerpLight()
    {
        light.intensity = Mathf.Lerp(min, max, t);

        t += 0.009f;

        if (t > 1)
        {
            float temp = max;
            max = min;
            min = temp;

            t = 0;
        }
    }
}
