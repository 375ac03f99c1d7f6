/*
 * Holds one Unity color together with the float value paired with it.
 */
using UnityEngine;

namespace FaceBlender
{
    public class ColorGradientPoint
    {
        public Color Color;
        public float Value;
    }
}
