using UnityEngine;

/// <summary>
/// A texture cut into animations of frames. No art ships here: frames are drawn blank.
/// </summary>
[System.Serializable]
public class AnimatedTextureAtlas : ScriptableObject
{
    [System.Serializable]
    public class Animation
    {
        public Rect[] Frames;
    }

    public Animation[] Animations;
}
