// Stand-in for the game's enemy classes: fields only, exactly those the three packs read and write.
// Arrays start empty, as a loaded prefab's do.
using UnityEngine;

public class EnemyAI : MonoBehaviour
{
    public AudioSource creatureVoice;
    public AudioSource creatureSFX;
    public AudioClip dieSFX;
}

public class ButlerEnemyAI : EnemyAI
{
    public AudioClip[] footsteps = [];
    public AudioClip[] broomSweepSFX = [];
    public AudioSource ambience1;
    public AudioSource buzzingAmbience;
    public AudioSource sweepingAudio;
    public AudioSource popAudio;
    public AudioSource popAudioFar;
    public AudioSource ambience2;
    public ParticleSystem popParticle;
    public ParticleSystem stabBloodParticle;
}

public class ForestGiantAI : EnemyAI
{
    public AudioSource farWideSFX;
    public AudioSource giantBurningAudio;
    public AudioClip giantFall;
    public AudioClip giantCry;
}

public class PufferAI : EnemyAI
{
    public AudioClip[] footstepsSFX = [];
    public AudioClip[] frightenSFX = [];
    public AudioClip stomp;
    public AudioClip angry;
    public AudioClip puff;
    public AudioClip nervousMumbling;
    public AudioClip rattleTail;
    public AudioClip bitePlayerSFX;
}

public class PlayAudioAnimationEvent : MonoBehaviour
{
    public AudioSource audioToPlay;
    public AudioSource audioToPlayB;
    public AudioClip audioClip;
    public AudioClip audioClip2;
    public AudioClip audioClip3;
    public AudioClip[] randomClips = [];
    public AudioClip[] randomClips2 = [];
    public ParticleSystem particle;
}
