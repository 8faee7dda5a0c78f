/*
 * Checks the three replacement packs against monsters from Prefab.Spawn, in which every source,
 * clip, clip list and particle is a separate object named after its field. Each test sets a few
 * pack fields, calls Apply as the framework does at spawn, and then compares the monster's fields
 * by reference. The facts check where each kind of pack field lands: monster fields, the clips of
 * existing sources, or the child's PlayAudioAnimationEvent. The theories use a dynamic pack so
 * that one body runs the same rule on all three kinds.
 */
using Dusk;
using UnityEngine;
using Xunit;
using static DuskReplacementEntities.Example.Prefab;

public class PackTests
{
    /// <summary>
    /// Spawn puts the event on a child named Model. GetComponentInChildren searches the monster's
    /// own components first and then its children, so it finds the event there. It gives null once
    /// that child is detached.
    /// </summary>
    static PlayAudioAnimationEvent EventOf(EnemyAI monster) => monster.GetComponentInChildren<PlayAudioAnimationEvent>(true);

    /// <summary>
    /// A swapped particle must be a new object placed where the old one was, with the same parent
    /// and the same object name, while the old one loses its parent. The expected name is the
    /// field's own name, because Spawn names each particle after its field.
    /// </summary>
    static void AssertSwapped(ParticleSystem old, ParticleSystem now, Transform parent, string name)
    {
        Assert.NotSame(old, now);
        Assert.Same(parent, now.transform.parent);
        Assert.Equal(name, now.gameObject.name);
        Assert.Null(old.transform.parent);
    }

    [Fact]
    public void ButlerPackIsAppliedAtSpawn()
    {
        ButlerEnemyAI butler = Spawn<ButlerEnemyAI>();
        // The old particle is read before Apply, because afterwards the field points at another
        // object.
        ParticleSystem stabBlood = butler.stabBloodParticle;
        var pack = ScriptableObject.CreateInstance<DuskEntityReplacementDefinition_ButlerEnemyAI>();
        pack.broomSweepSFX = [Clip("swish")];
        pack.potentialPopAudioFar = Clip("far");
        pack.dieSFX = Clip("die");
        pack.stabBloodParticle = Particle("blood");
        pack.ExperimentalAudioToPlayB = Clip("toPlayB");

        pack.Apply(butler);

        Assert.Same(pack.broomSweepSFX, butler.broomSweepSFX);
        // A potential* value is checked on the clip of the source the monster already has, not on
        // the source itself, which stays in place.
        Assert.Same(pack.potentialPopAudioFar, butler.popAudioFar.clip);
        Assert.Same(pack.dieSFX, butler.dieSFX);
        Assert.NotSame(stabBlood, butler.stabBloodParticle);
        // Experimental* values are checked on the PlayAudioAnimationEvent on the child, not on the
        // monster.
        Assert.Same(pack.ExperimentalAudioToPlayB, EventOf(butler).audioToPlayB.clip);
    }

    [Fact]
    public void ForestGiantPackIsAppliedAtSpawn()
    {
        ForestGiantAI giant = Spawn<ForestGiantAI>();
        var pack = ScriptableObject.CreateInstance<DuskEntityReplacementDefinition_ForestGiantAI>();
        pack.potentialGiantBurningAudio = Clip("burn");
        pack.giantFall = Clip("fall");
        pack.ExperimentalRandomClips2 = [Clip("random")];
        pack.ExperimentalAudioClip3 = Clip("clip3");
        ParticleSystem particle = EventOf(giant).particle;
        pack.ExperimentalParticle = Particle("dust");

        pack.Apply(giant);

        Assert.Same(pack.potentialGiantBurningAudio, giant.giantBurningAudio.clip);
        Assert.Same(pack.giantFall, giant.giantFall);
        Assert.Same(pack.ExperimentalRandomClips2, EventOf(giant).randomClips2);
        Assert.Same(pack.ExperimentalAudioClip3, EventOf(giant).audioClip3);
        Assert.NotSame(particle, EventOf(giant).particle);
    }

    [Fact]
    public void PufferPackIsAppliedAtSpawn()
    {
        PufferAI puffer = Spawn<PufferAI>();
        var pack = ScriptableObject.CreateInstance<DuskEntityReplacementDefinition_PufferAI>();
        pack.footstepsSFX = [Clip("step")];
        pack.potentialCreatureSFX = Clip("sfx");
        pack.bitePlayerSFX = Clip("bite");
        pack.ExperimentalAudioClip2 = Clip("clip2");
        ParticleSystem particle = EventOf(puffer).particle;
        pack.ExperimentalParticle = Particle("spores");

        pack.Apply(puffer);

        Assert.Same(pack.footstepsSFX, puffer.footstepsSFX);
        Assert.Same(pack.potentialCreatureSFX, puffer.creatureSFX.clip);
        Assert.Same(pack.bitePlayerSFX, puffer.bitePlayerSFX);
        Assert.Same(pack.ExperimentalAudioClip2, EventOf(puffer).audioClip2);
        Assert.NotSame(particle, EventOf(puffer).particle);
    }

    // The rules below are written out in each pack, so each runs on all three.
    static (EnemyAI monster, dynamic pack) SpawnWithPack(string kind) => kind switch
    {
        "Butler" => (Spawn<ButlerEnemyAI>(), ScriptableObject.CreateInstance<DuskEntityReplacementDefinition_ButlerEnemyAI>()),
        "ForestGiant" => (Spawn<ForestGiantAI>(), ScriptableObject.CreateInstance<DuskEntityReplacementDefinition_ForestGiantAI>()),
        _ => (Spawn<PufferAI>(), ScriptableObject.CreateInstance<DuskEntityReplacementDefinition_PufferAI>()),
    };

    [Theory, InlineData("Butler"), InlineData("ForestGiant"), InlineData("Puffer")]
    public void SourceWithoutClipStaysWithoutOne(string kind)
    {
        (EnemyAI monster, dynamic pack) = SpawnWithPack(kind);
        // Spawn gives every source a clip, so this one is cleared first. creatureVoice is declared
        // on EnemyAI, so all three kinds have it. The pack's clip must not be put on a source that
        // had none.
        monster.creatureVoice.clip = null;
        pack.potentialCreatureVoice = Clip("voice");

        pack.Apply(monster);

        Assert.Null(monster.creatureVoice.clip);
    }

    [Theory, InlineData("Butler"), InlineData("ForestGiant"), InlineData("Puffer")]
    public void NullOrEmptyPackFieldsKeepTheMonstersOwnValues(string kind)
    {
        (EnemyAI monster, dynamic pack) = SpawnWithPack(kind);
        // Describe prints every field's clip names and each particle's name and parent, for both
        // the monster and its event. Equal text therefore means a pack with nothing set left
        // everything as it was, judged by names rather than by identity.
        string before = Describe(monster) + Describe(EventOf(monster));

        pack.Apply(monster);

        Assert.Equal(before, Describe(monster) + Describe(EventOf(monster)));
    }

    [Theory, InlineData("Butler"), InlineData("ForestGiant"), InlineData("Puffer")]
    public void EventRandomListIsSwappedOnlyWhenNotEmpty(string kind)
    {
        (EnemyAI monster, dynamic pack) = SpawnWithPack(kind);
        // Spawn gives each list one clip. This one is emptied so that the pack's list, though set,
        // must leave it empty. randomClips2 keeps its clip, so it is swapped.
        EventOf(monster).randomClips = [];
        pack.ExperimentalRandomClips = new[] { Clip("random") };
        pack.ExperimentalRandomClips2 = new[] { Clip("random2") };

        pack.Apply(monster);

        Assert.Empty(EventOf(monster).randomClips);
        Assert.Same(pack.ExperimentalRandomClips2, EventOf(monster).randomClips2);
    }

    [Theory, InlineData("Butler"), InlineData("ForestGiant"), InlineData("Puffer")]
    public void EventParticleSwapReplacesTheOldObject(string kind)
    {
        (EnemyAI monster, dynamic pack) = SpawnWithPack(kind);
        ParticleSystem old = EventOf(monster).particle;
        pack.ExperimentalParticle = Particle("new");

        pack.Apply(monster);

        // The expected name is "particle", the event field's name, not the pack particle's name
        // "new".
        AssertSwapped(old, EventOf(monster).particle, EventOf(monster).transform, "particle");
    }

    [Fact]
    public void ButlerParticleSwapsReplaceTheOldObjects()
    {
        ButlerEnemyAI butler = Spawn<ButlerEnemyAI>();
        ParticleSystem pop = butler.popParticle, stabBlood = butler.stabBloodParticle;
        var pack = ScriptableObject.CreateInstance<DuskEntityReplacementDefinition_ButlerEnemyAI>();
        pack.popParticle = Particle("pop");
        pack.stabBloodParticle = Particle("blood");

        pack.Apply(butler);

        AssertSwapped(pop, butler.popParticle, butler.transform, "popParticle");
        AssertSwapped(stabBlood, butler.stabBloodParticle, butler.transform, "stabBloodParticle");
    }

    [Theory]
    [InlineData("Butler", false), InlineData("ForestGiant", false), InlineData("Puffer", false)]
    [InlineData("Butler", true), InlineData("ForestGiant", true), InlineData("Puffer", true)]
    public void MonsterWithoutAnimatorOrEventStillGetsTheRest(string kind, bool keepAnimator)
    {
        (EnemyAI monster, dynamic pack) = SpawnWithPack(kind);
        // Object.Destroy only detaches the Model child, so from the monster neither the Animator
        // nor the event is found any more. With keepAnimator set, a child holding just an Animator
        // is added back.
        GameObject.Destroy(EventOf(monster).gameObject);
        if (keepAnimator)
        {
            // An Animator with no PlayAudioAnimationEvent beside it.
            GameObject model = new GameObject("Model");
            model.transform.parent = monster.transform;
            model.AddComponent<Animator>();
        }
        pack.dieSFX = Clip("die");
        pack.ExperimentalAudioClip = Clip("clip");

        pack.Apply(monster);

        // Apply must finish without the event and still set the monster's own fields.
        Assert.Same(pack.dieSFX, monster.dieSFX);
    }
}
