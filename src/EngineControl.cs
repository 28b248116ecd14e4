/*
 * Button handlers set one of seven fixed arrow angles in z, Update turns the arrow pivot to z
 * every frame, and GetEngine and GetSail map that same angle to a thrust factor and a sail factor.
 */
using UnityEngine;

public class EngineControl : MonoBehaviour
{
    public RectTransform arrow;
    float z;

    public void Start()
    {
        // Overrides any arrow assigned in the inspector with the object named pivot.
        arrow = GameObject.Find("pivot").GetComponent<RectTransform>();
    }

    //hold touch button
    public void SlowR()
    {
        // With a factor of 1, Lerp returns its target, so z becomes exactly -60; the other
        // handlers behave alike.
        z = Mathf.Lerp(arrow.rotation.eulerAngles.z, -60f, 1.0f);
    }
    public void SlowA()
    {
        z = Mathf.Lerp(arrow.rotation.eulerAngles.z, 60f, 1.0f);
    }
    public void HalfR()
    {
        z = Mathf.Lerp(arrow.rotation.eulerAngles.z, -90f, 1.0f);
    }
    public void HalfA()
    {
        z = Mathf.Lerp(arrow.rotation.eulerAngles.z, 90f, 1.0f);
    }
    public void FullR()
    {
        z = Mathf.Lerp(arrow.rotation.eulerAngles.z, -120f, 1.0f);
    }
    public void FullA()
    {
        z = Mathf.Lerp(arrow.rotation.eulerAngles.z, 120f, 1.0f);
    }
    public void STOP()
    {
        z = Mathf.Lerp(arrow.rotation.eulerAngles.z, 0f, 1.0f);
    }

    void Update()
    {
        //rotate arrow pivot
        arrow.rotation = Quaternion.Euler(0, 0, z);

    }
    public float GetEngine()
    {
        // Exact comparison holds because z only takes these literal values; 0 maps to no thrust.
        if(z == 120)
        {
            return 0.6f;
        }
        else if(z == 90)
        {
            return 0.3f;
        }
        else if (z == 60)
        {
            return 0.1f;
        }
        else if (z == -120)
        {
            return -0.6f;
        }
        else if (z == -90)
        {
            return -0.3f;
        }
        else if (z == -60)
        {
            return -0.1f;
        }
        return 0.0f;
    }
    public float GetSail()
    {
        if (z == 120)
        {
            return 1;
        }
        else if (z == 90)
        {
            return 0.5f;
        }
        return 0.2f;
    }
}
