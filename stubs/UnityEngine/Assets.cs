// Stand-in for the Unity engine's audio, particle and animation components and the attributes the
// editor reads; they hold data only.
using System;

namespace UnityEngine;

public sealed class AudioClip : Object
{
    AudioClip() {}

    /// <summary>
    /// Makes a named clip. There is no playback here, so the sample data is not kept.
    /// </summary>
    public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
        new AudioClip { name = name };
}

public class AudioSource : Component
{
    public AudioClip clip { get; set; }
}

public class ParticleSystem : Component {}

public class Animator : Component {}

[AttributeUsage(AttributeTargets.Class)]
public sealed class CreateAssetMenuAttribute : Attribute
{
    public string fileName { get; set; }
    public string menuName { get; set; }
}

[AttributeUsage(AttributeTargets.Field)]
public class SpaceAttribute : Attribute
{
    public SpaceAttribute(float height) {}
}

[AttributeUsage(AttributeTargets.Field)]
public class HeaderAttribute : Attribute
{
    public HeaderAttribute(string header) {}
}
