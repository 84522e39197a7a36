// Stand-in for the UIGradient mesh effect (a global class in this project): a two-colour gradient at an angle
// over its graphic.
using UnityEngine;

public class UIGradient : MonoBehaviour
{
    public Color m_color1 = Color.white;
    public Color m_color2 = Color.white;
    [Range(-180f, 180f)] public float m_angle;

    public float Angle
    {
        get => m_angle;
        set { m_angle = value; Refresh(); }
    }

    public void SetColor(Color color1, Color color2)
    {
        m_color1 = color1;
        m_color2 = color2;
        Refresh();
    }

    // "#rrggbb" or "#rrggbbaa"
    public void SetColor(string color1, string color2)
    {
        if (ColorUtility.TryParseHtmlString(color1, out Color c1)) m_color1 = c1;
        if (ColorUtility.TryParseHtmlString(color2, out Color c2)) m_color2 = c2;
        Refresh();
    }

    void Refresh()
    {
        var graphic = GetComponent<UnityEngine.UI.Graphic>();
        if (graphic != null) graphic.SetVerticesDirty();
    }
}
