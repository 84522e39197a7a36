// Stand-in for MPUIKit (Scrollbie): MPImage, an Image with a shape (Rectangle corner radii), an outline and a gradient.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace MPUIKIT
{
    [Serializable]
    public struct Rectangle
    {
        public Vector4 CornerRadius;
    }

    [Serializable]
    public struct GradientEffect
    {
        public bool Enabled;
        public float Rotation;
    }

    /// <summary>
    /// Only stores the shape, outline and gradient and draws as a plain Image, unlike MPUIKit,
    /// which renders them with its own shader.
    /// </summary>
    public class MPImage : Image
    {
        [SerializeField] private Color m_OutlineColor = Color.black;
        [SerializeField] private Rectangle m_Rectangle;
        [SerializeField] private GradientEffect m_GradientEffect;

        public Color OutlineColor
        {
            get => m_OutlineColor;
            set { m_OutlineColor = value; SetVerticesDirty(); }
        }

        public Rectangle Rectangle
        {
            get => m_Rectangle;
            set { m_Rectangle = value; SetVerticesDirty(); }
        }

        public GradientEffect GradientEffect
        {
            get => m_GradientEffect;
            set { m_GradientEffect = value; SetVerticesDirty(); }
        }
    }
}
