using System.Reflection;
using UnityEngine;

namespace DuskReplacementEntities.Example;

/// <summary>
/// What the three monsters share: spawning one as the game's prefab holds it, and printing its
/// sound and particle fields.
/// </summary>
public static class Prefab
{
    /// <summary>
    /// Spawns a monster whose every source, clip, clip list and particle holds one named after its
    /// field, with the particles on child objects, and a child holding the Animator and its
    /// PlayAudioAnimationEvent, filled the same way.
    /// </summary>
    public static T Spawn<T>() where T : EnemyAI
    {
        T monster = new GameObject(typeof(T).Name).AddComponent<T>();
        Fill(monster);
        GameObject model = new GameObject("Model");
        model.transform.parent = monster.transform;
        model.AddComponent<Animator>();
        Fill(model.AddComponent<PlayAudioAnimationEvent>());
        return monster;
    }

    public static AudioClip Clip(string name) => AudioClip.Create(name, 44100, 1, 44100, false);

    public static ParticleSystem Particle(string name) => new GameObject(name).AddComponent<ParticleSystem>();

    static void Fill(Component component)
    {
        foreach (FieldInfo field in component.GetType().GetFields())
        {
            object value = field.FieldType.Name switch
            {
                nameof(AudioSource) => component.gameObject.AddComponent<AudioSource>(),
                nameof(AudioClip) => Clip(field.Name),
                "AudioClip[]" => new[] { Clip(field.Name + "[0]") },
                nameof(ParticleSystem) => Particle(field.Name),
                _ => null,
            };
            if (value is AudioSource source)
            {
                source.clip = Clip(field.Name);
            }
            if (value is ParticleSystem particle)
            {
                particle.transform.parent = component.transform;
            }
            field.SetValue(component, value);
        }
    }

    /// <summary>
    /// One line a field: a source's clip, a clip, a clip list, or a particle object and its parent.
    /// </summary>
    public static string Describe(Component component) =>
        string.Join("\n", component.GetType().GetFields().Select(field => $"  {field.Name}: {Show(field.GetValue(component))}"));

    static string Show(object value) => value switch
    {
        AudioSource source => source.clip?.name ?? "(no clip)",
        AudioClip clip => clip.name,
        AudioClip[] clips => $"[{string.Join(", ", clips.Select(clip => clip.name))}]",
        ParticleSystem particle => $"{particle.gameObject.name} under {particle.transform.parent?.gameObject.name}",
        _ => "(none)",
    };

    public static void Print(EnemyAI monster)
    {
        Console.WriteLine($"{monster.gameObject.name}:\n{Describe(monster)}");
        Console.WriteLine($" its animation event:\n{Describe(monster.GetComponentInChildren<PlayAudioAnimationEvent>(true))}\n");
    }
}
