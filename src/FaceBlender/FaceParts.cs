/*
 * Groups race, sex, skin type and class strings with a list of parts and a string-to-string color
 * map.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FaceBlender
{
    public class FaceParts
    {
        public string Race;
        public string Sex;
        public string SkinType;
        public string Class;

        public List<FacePart> Parts;
        public Dictionary<string, string> Colors;
    }
}
