/*
 * Holds a 2D point in double precision, built either from two numbers or from the x and y of a
 * Unity Vector3.
 */
using UnityEngine;

namespace AltaLor
{
    public class DoublePoint
    {
        public double X { get; set; }
        public double Y { get; set; }

        public DoublePoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Drops the z component, and the float x and y widen to double without loss.
        /// </summary>
        public DoublePoint(Vector3 pos_)
        {
            X = pos_.x;
            Y = pos_.y;
        }

        public override string ToString()
        {
            return $"X={X},Y={Y}";
        }
    }
}
