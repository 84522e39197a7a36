// Stand-in for Unity UI Extensions' UIPolygon: a graphic drawn as a regular polygon whose vertices sit at
// VerticesDistances (0..1) of the radius.
using UnityEngine;

namespace UnityEngine.UI.Extensions
{
    public class UIPolygon : MaskableGraphic
    {
        public bool fill = true;
        public float thickness = 5f;
        // the game draws a five-stat chart: five sides, one distance per vertex plus the closing one
        public int sides = 5;
        public float rotation;
        public float[] VerticesDistances = new float[6];
    }
}
