using UnityEngine;

/// <summary>
/// The look of the car's wheels, seen through while the car is a ghost (widmo).
/// </summary>
public class AttachWheels : MonoBehaviour
{
    public Renderer[] wheels = new Renderer[0];
    public float widmoAlpha = 0.35f;

    public void TurnOnWidmo()
    {
        SetLook(new Color(1f, 1f, 1f, widmoAlpha), LayerMask.NameToLayer("CarWidmo"));
    }

    public void TurnOffWidmo()
    {
        SetLook(Color.white, LayerMask.NameToLayer("Car"));
    }

    private void SetLook(Color color, int layer)
    {
        foreach (Renderer wheel in wheels)
        {
            if (wheel)
            {
                wheel.material.SetColor("_Color", color);
                wheel.gameObject.layer = layer;
            }
        }
    }
}
