/*
 * Overrides the sounds of a PufferAI, and of the PlayAudioAnimationEvent on its first Animator,
 * with assets assigned on this definition. ApplyTyped replaces the footstep and fright arrays when
 * they are non-empty. It swaps the creature voice and SFX clips only on AudioSources that already
 * hold one, and writes each single clip field whose replacement is set. The animation-event block
 * then overrides clips, random clip arrays and its particle. Nothing here touches a field whose
 * replacement is left unset.
 */
using Dusk;
using UnityEngine;

namespace Dusk;

[CreateAssetMenuAttribute(fileName = "New Enemy Replacement Definition", menuName = "Entity Replacements/Enemy Replacements/PufferAI")]
public class DuskEntityReplacementDefinition_PufferAI : DuskEnemyReplacementDefinition<PufferAI>
{
    /// <summary>
    /// Single clips from stomp to dieSFX replace the enemy's fields of the same name whenever set;
    /// a null keeps the original.
    /// </summary>
    [Space(10)]
    public AudioClip stomp;
    public AudioClip angry;
    public AudioClip puff;
    public AudioClip nervousMumbling;
    public AudioClip rattleTail;
    public AudioClip bitePlayerSFX;
    public AudioClip dieSFX;
    /// <summary>
    /// Initialised empty so the Length checks below always have an array to read; empty means no
    /// override.
    /// </summary>
    public AudioClip[] footstepsSFX = [];
    public AudioClip[] frightenSFX = [];
    public AudioClip potentialCreatureVoice;
    public AudioClip potentialCreatureSFX;
    [Header("Experimental (Usually vanilla only): PlayAudioAnimationEvent overrides")]
    public AudioClip ExperimentalAudioToPlay;
    public AudioClip ExperimentalAudioToPlayB;
    public AudioClip ExperimentalAudioClip;
    public AudioClip ExperimentalAudioClip2;
    public AudioClip ExperimentalAudioClip3;
    public AudioClip[] ExperimentalRandomClips = [];
    public AudioClip[] ExperimentalRandomClips2 = [];
    public ParticleSystem ExperimentalParticle;
    protected override void ApplyTyped(PufferAI enemyAI)
    {

        // The lookup starts on the enemy's own GameObject and falls back to its children.
        PufferAI pufferAI = enemyAI.gameObject.GetComponentInChildren<PufferAI>();
        // The array reference itself is assigned, so a one-clip array leaves the puffer with that
        // single footstep sound and shares the array with this asset.
        if (footstepsSFX.Length > 0)
        {
            pufferAI.footstepsSFX = this.footstepsSFX;
        }

        if (frightenSFX.Length > 0)
        {
            pufferAI.frightenSFX = this.frightenSFX;
        }

        // Swap only if the source already has a clip and a replacement is set; a clipless source
        // stays empty.
        if (pufferAI.creatureVoice.clip != null && potentialCreatureVoice != null)
        {
            pufferAI.creatureVoice.clip = this.potentialCreatureVoice;
        }
        if (pufferAI.creatureSFX.clip != null && potentialCreatureSFX != null)
        {
            pufferAI.creatureSFX.clip = this.potentialCreatureSFX;
        }
        if (stomp != null)
        {
            pufferAI.stomp = this.stomp;
        }
        if (angry != null)
        {
            pufferAI.angry = this.angry;
        }
        if (puff != null)
        {
            pufferAI.puff = this.puff;
        }
        if (nervousMumbling != null)
        {
            pufferAI.nervousMumbling = this.nervousMumbling;
        }
        if (rattleTail != null)
        {
            pufferAI.rattleTail = this.rattleTail;
        }
        if (bitePlayerSFX != null)
        {
            pufferAI.bitePlayerSFX = this.bitePlayerSFX;
        }
        if (dieSFX != null)
        {
            pufferAI.dieSFX = this.dieSFX;
        }

        // The first Animator under the puffer, inactive ones included, decides where the event
        // component is looked for.
        Animator animator = pufferAI.GetComponentInChildren<Animator>(true);
        if (animator != null)
        {
            PlayAudioAnimationEvent @event = animator.gameObject.GetComponent<PlayAudioAnimationEvent>();
            if (@event != null)
            {
                // Unlike the creature sources above, these AudioSources get the clip whether or
                // not they had one.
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
                // Example: an event array of two clips with a replacement of five ends up with the
                // five, while a replacement against an empty event array changes nothing.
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
                        // The clone is parented like the old particle but placed by the
                        // replacement's own local transform, since Instantiate with a parent keeps
                        // local values by default.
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
