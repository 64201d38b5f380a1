using UnityEngine;

/// <summary>
/// The look of the car's body: its paint, seen through while the car is a ghost (widmo).
/// </summary>
public class CarPaintChange : MonoBehaviour
{
    public Renderer[] body = new Renderer[0];
    public Color paint = Color.white;
    public float widmoAlpha = 0.35f;

    public void TurnOnWidmo()
    {
        Color ghost = paint;
        ghost.a = widmoAlpha;
        SetLook(ghost, LayerMask.NameToLayer("CarWidmo"));
    }

    public void TurnOfWidmo()
    {
        SetLook(paint, LayerMask.NameToLayer("Car"));
    }

    private void SetLook(Color color, int layer)
    {
        foreach (Renderer part in body)
        {
            if (part)
            {
                part.material.SetColor("_Color", color);
                part.gameObject.layer = layer;
            }
        }
    }
}
