/*
 * Holds two strings: a part name and that part's variation.
 */
using System.Xml.Serialization;
using UnityEngine;


namespace FaceBlender
{
    public class FacePart
    {
        public string Name;
        public string Variation;
    }
}
