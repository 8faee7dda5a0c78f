/*
 * Swaps audio on a ForestGiantAI, and on the PlayAudioAnimationEvent next to its first Animator,
 * for assets assigned on this definition. ApplyTyped first handles the enemy's AudioSources,
 * replacing a clip only where the source already had one. It then overwrites the fall, cry and
 * death clip fields whenever a replacement is set, and finally applies the experimental overrides
 * to the animation-event component. Unassigned fields and empty arrays leave the originals
 * untouched.
 */
using Dusk;
using UnityEngine;

namespace Dusk;

[CreateAssetMenuAttribute(fileName = "New Enemy Replacement Definition", menuName = "Entity Replacements/Enemy Replacements/ForestGiantAI")]
public class DuskEntityReplacementDefinition_ForestGiantAI : DuskEnemyReplacementDefinition<ForestGiantAI>
{
    /// <summary>
    /// giantFall, giantCry and dieSFX are direct clip fields, while the potential fields target
    /// AudioSources that must already have a clip.
    /// </summary>
    [Space(10)]
    public AudioClip giantFall;
    public AudioClip giantCry;
    public AudioClip dieSFX;
    public AudioClip potentialFarWideSFX;
    public AudioClip potentialGiantBurningAudio;
    public AudioClip potentialCreatureVoice;
    public AudioClip potentialCreatureSFX;
    /// <summary>
    /// These overrides go to the animation-event component, not the enemy, and its AudioSources get
    /// the clip even if they were empty.
    /// </summary>
    [Header("Experimental (Usually vanilla only): PlayAudioAnimationEvent overrides")]
    public AudioClip ExperimentalAudioToPlay;
    public AudioClip ExperimentalAudioToPlayB;
    public AudioClip ExperimentalAudioClip;
    public AudioClip ExperimentalAudioClip2;
    public AudioClip ExperimentalAudioClip3;
    public AudioClip[] ExperimentalRandomClips = [];
    public AudioClip[] ExperimentalRandomClips2 = [];
    public ParticleSystem ExperimentalParticle;
    protected override void ApplyTyped(ForestGiantAI enemyAI)
    {

        // The search starts at the enemy's own GameObject, so a component there is found before
        // any child's.
        ForestGiantAI forestGiantAI = enemyAI.gameObject.GetComponentInChildren<ForestGiantAI>();
        // Example: a farWideSFX source with no clip stays clipless even when potentialFarWideSFX
        // is set, because the swap needs both to be non-null.
        if (forestGiantAI.farWideSFX.clip != null && potentialFarWideSFX != null)
        {
            forestGiantAI.farWideSFX.clip = this.potentialFarWideSFX;
        }
        if (forestGiantAI.giantBurningAudio.clip != null && potentialGiantBurningAudio != null)
        {
            forestGiantAI.giantBurningAudio.clip = this.potentialGiantBurningAudio;
        }
        if (forestGiantAI.creatureVoice.clip != null && potentialCreatureVoice != null)
        {
            forestGiantAI.creatureVoice.clip = this.potentialCreatureVoice;
        }
        if (forestGiantAI.creatureSFX.clip != null && potentialCreatureSFX != null)
        {
            forestGiantAI.creatureSFX.clip = this.potentialCreatureSFX;
        }
        // These fields are assigned whenever a replacement exists, with no check on the enemy's
        // current value.
        if (giantFall != null)
        {
            forestGiantAI.giantFall = this.giantFall;
        }
        if(giantCry != null)
        {
            forestGiantAI.giantCry = this.giantCry;
        }
        if (dieSFX != null)
        {
            forestGiantAI.dieSFX = this.dieSFX;
        }

        // Passing true lets an inactive Animator be found; the event component is looked for only
        // on that Animator's GameObject.
        Animator animator = forestGiantAI.GetComponentInChildren<Animator>(true);
        if (animator != null)
        {
            PlayAudioAnimationEvent @event = animator.gameObject.GetComponent<PlayAudioAnimationEvent>();
            if (@event != null)
            {
                if (ExperimentalAudioToPlay != null)
                {
                    @event.audioToPlay.clip = ExperimentalAudioToPlay;
                }
                if (ExperimentalAudioToPlayB != null)
                {
                    @event.audioToPlayB.clip = ExperimentalAudioToPlayB;
                }
                if (ExperimentalAudioClip != null)
                {
                    @event.audioClip = ExperimentalAudioClip;
                }
                if (ExperimentalAudioClip2 != null)
                {
                    @event.audioClip2 = ExperimentalAudioClip2;
                }
                if (ExperimentalAudioClip3 != null)
                {
                    @event.audioClip3 = ExperimentalAudioClip3;
                }
                // Arrays swap only if both sides are non-empty, so an event that had no random
                // clips never gains any.
                if (ExperimentalRandomClips.Length > 0)
                {
                    if (@event.randomClips.Length > 0)
                    {
                        @event.randomClips = this.ExperimentalRandomClips;
                    }
                }
                if (ExperimentalRandomClips2.Length > 0)
                {
                    if (@event.randomClips2.Length > 0)
                    {
                        @event.randomClips2 = this.ExperimentalRandomClips2;
                    }
                }
                if (ExperimentalParticle != null)
                {
                    if (@event.particle != null)
                    {
                        // The replacement is cloned under the old particle's parent and given the
                        // old name, then the old object is destroyed and the field points to the
                        // clone's ParticleSystem.
                        GameObject go = GameObject.Instantiate(ExperimentalParticle.gameObject, @event.particle.transform.parent);
                        go.name = @event.particle.gameObject.name;
                        GameObject.Destroy(@event.particle.gameObject);

                        @event.particle = go.GetComponent<ParticleSystem>();
                    }
                }
            }
        }
    }
}
