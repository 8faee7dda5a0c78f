/*
 * Replaces sounds and particle effects on a ButlerEnemyAI with assets set on this definition,
 * which the CreateAssetMenu attribute lets designers create from the editor's asset menu.
 * ApplyTyped does the whole swap in one pass. Clip arrays and plain clip fields are overwritten
 * when a replacement is set, and AudioSource clips are swapped only where the source already had
 * one. Particle systems are rebuilt by cloning the replacement in place of the original, and a
 * last block overrides the PlayAudioAnimationEvent beside the first Animator under the enemy in
 * the same way. Any unset field leaves the enemy's own asset in place.
 */
using Dusk;
using UnityEngine;

namespace Dusk;

[CreateAssetMenu(fileName = "New Enemy Replacement Definition", menuName = "Entity Replacements/Enemy Replacements/ButlerEnemyAI")]
public class DuskEntityReplacementDefinition_ButlerEnemyAI : DuskEnemyReplacementDefinition<ButlerEnemyAI>
{
    /// <summary>
    /// Replacement assets: a null clip or particle, or an empty array, means the enemy keeps its
    /// own.
    /// </summary>
    [Space(10)]
    public AudioClip dieSFX;
    /// <summary>
    /// Fields prefixed potential go into the matching AudioSource only when that source already
    /// holds a clip.
    /// </summary>
    public AudioClip potentialAmbience1;
    public AudioClip potentialBuzzingAmbience;
    public AudioClip potentialSweepingAudio;
    public AudioClip potentialPopAudio;
    public AudioClip potentialPopAudioFar;
    public AudioClip potentialAmbience2;
    public AudioClip potentialCreatureVoice;
    public AudioClip potentialCreatureSFX;
    public AudioClip[] footsteps = [];
    public ParticleSystem popParticle;
    public ParticleSystem stabBloodParticle;
    public AudioClip[] broomSweepSFX = [];
    [Header("Experimental (Usually vanilla only): PlayAudioAnimationEvent overrides")]
    public AudioClip ExperimentalAudioToPlay;
    public AudioClip ExperimentalAudioToPlayB;
    public AudioClip ExperimentalAudioClip;
    public AudioClip ExperimentalAudioClip2;
    public AudioClip ExperimentalAudioClip3;
    /// <summary>
    /// Random clip arrays replace the event's arrays only when both this array and the event's
    /// current array are non-empty.
    /// </summary>
    public AudioClip[] ExperimentalRandomClips = [];
    public AudioClip[] ExperimentalRandomClips2 = [];
    public ParticleSystem ExperimentalParticle;
    protected override void ApplyTyped(ButlerEnemyAI enemyAI)
    {
        // GetComponentInChildren checks the enemy's own GameObject before its children, so a
        // ButlerEnemyAI on that object is found first.
        ButlerEnemyAI butlerEnemyAI = enemyAI.gameObject.GetComponentInChildren<ButlerEnemyAI>();
        // A non-empty array replaces the original list wholesale rather than merging, and the
        // reference itself is assigned, so the enemy and this asset share one array.
        if(footsteps.Length > 0)
        {
            butlerEnemyAI.footsteps = this.footsteps;
        }

        if(broomSweepSFX.Length > 0)
        {
            butlerEnemyAI.broomSweepSFX = this.broomSweepSFX;
        }

        // Both conditions must hold: with potentialAmbience1 set but ambience1 holding no clip,
        // nothing changes and the source stays clipless.
        if(butlerEnemyAI.ambience1.clip != null && potentialAmbience1 != null)
        {
            butlerEnemyAI.ambience1.clip = this.potentialAmbience1;
        }
        if (butlerEnemyAI.buzzingAmbience.clip != null && potentialBuzzingAmbience != null)
        {
            butlerEnemyAI.buzzingAmbience.clip = this.potentialBuzzingAmbience;
        }
        if (butlerEnemyAI.sweepingAudio.clip != null && potentialSweepingAudio != null)
        {
            butlerEnemyAI.sweepingAudio.clip = this.potentialSweepingAudio;
        }
        if (butlerEnemyAI.popAudio.clip != null && potentialPopAudio != null)
        {
            butlerEnemyAI.popAudio.clip = this.potentialPopAudio;
        }
        if (butlerEnemyAI.popAudioFar.clip != null && potentialPopAudioFar != null)
        {
            butlerEnemyAI.popAudioFar.clip = this.potentialPopAudioFar;
        }
        if (butlerEnemyAI.ambience2.clip != null && potentialAmbience2 != null)
        {
            butlerEnemyAI.ambience2.clip = this.potentialAmbience2;
        }
        if (butlerEnemyAI.creatureVoice.clip != null && potentialCreatureVoice != null)
        {
            butlerEnemyAI.creatureVoice.clip = this.potentialCreatureVoice;
        }
        if (butlerEnemyAI.creatureSFX.clip != null && potentialCreatureSFX != null)
        {
            butlerEnemyAI.creatureSFX.clip = this.potentialCreatureSFX;
        }
        // dieSFX is a plain clip field, not an AudioSource, so it is replaced whenever a clip is
        // assigned here.
        if (dieSFX != null)
        {
            butlerEnemyAI.dieSFX = this.dieSFX;
        }

        if (popParticle != null)
        {
            ParticleSystem newParticle = this.popParticle;
            ParticleSystem oldParticle = butlerEnemyAI.popParticle;
            if (newParticle != null && oldParticle != null)
            {
                // The replacement is cloned under the old particle's parent; with no world-space
                // flag, the prefab's own local position, rotation and scale apply relative to that
                // parent instead of being copied from the old particle.
                GameObject go = GameObject.Instantiate(newParticle.gameObject, oldParticle.transform.parent);
                // The clone takes the old object's name instead of the "(Clone)" suffix Unity
                // appends.
                go.name = oldParticle.gameObject.name;
                GameObject.Destroy(oldParticle.gameObject);

                // The clone's root carries the ParticleSystem because it was cloned from the
                // GameObject that holds it, and the field is repointed so the enemy uses the new
                // effect.
                butlerEnemyAI.popParticle = go.GetComponent<ParticleSystem>();
            }
        }
        // The same clone, rename, destroy and repoint steps as for popParticle.
        if (stabBloodParticle != null)
        {
            ParticleSystem newParticle = this.stabBloodParticle;
            ParticleSystem oldParticle = butlerEnemyAI.stabBloodParticle;
            if (newParticle != null && oldParticle != null)
            {
                GameObject go = GameObject.Instantiate(newParticle.gameObject, oldParticle.transform.parent);
                go.name = oldParticle.gameObject.name;
                GameObject.Destroy(oldParticle.gameObject);

                butlerEnemyAI.stabBloodParticle = go.GetComponent<ParticleSystem>();
            }
        }
        // Passing true includes inactive children; only the first Animator found is used, and the
        // event component must sit on that same GameObject.
        Animator animator = butlerEnemyAI.GetComponentInChildren<Animator>(true);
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
                // Example: three replacement clips against an empty event array leave the event
                // array empty.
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
                        // The event's particle is rebuilt like the enemy particles above, so the
                        // reference points at the clone once the old object is destroyed.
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
