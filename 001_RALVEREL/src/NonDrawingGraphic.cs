using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A custom UI Graphic that prevents its mesh from being drawn, suitable for use as a raycast receiver or layout element.
/// </summary>
[RequireComponent(typeof(CanvasRenderer))]
public class NonDrawingGraphic : Graphic {
    /// <summary>
    /// Empty overrides keep the graphic from being rebuilt, so it only serves as a raycast target.
    /// </summary>
    public override void SetMaterialDirty() {
    }

    public override void SetVerticesDirty() {
    }

    protected override void OnPopulateMesh(VertexHelper vh) {
        // Leaves the mesh empty so nothing is drawn.
        vh.Clear();
    }
}
