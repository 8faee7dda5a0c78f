// The start: plays the Dusk framework's part for the three packs. Each monster is spawned as its
// prefab holds it, a pack is created as the editor's menu would and partly filled, and Apply is
// called as at spawn; then the monster's fields are printed, the pack's clips beside its own.
using Dusk;
using UnityEngine;
using static DuskReplacementEntities.Example.Prefab;

ButlerEnemyAI butler = Spawn<ButlerEnemyAI>();
butler.ambience2.clip = null;
var butlerPack = ScriptableObject.CreateInstance<DuskEntityReplacementDefinition_ButlerEnemyAI>();
butlerPack.footsteps = [Clip("tap1"), Clip("tap2")];
butlerPack.potentialAmbience1 = Clip("hum");
// ambience2 has no clip, so it stays without one.
butlerPack.potentialAmbience2 = Clip("drone");
butlerPack.dieSFX = Clip("crumple");
butlerPack.popParticle = Particle("confetti");
butlerPack.ExperimentalRandomClips = [Clip("chuckle")];
ParticleSystem pop = butler.popParticle;
butlerPack.Apply(butler);
Print(butler);
// The swapped particle keeps the old one's name and place, so show that it is a new object.
Console.WriteLine($"popParticle is the pack's copy: {butler.popParticle != pop}; the old one is detached: {pop.transform.parent == null}\n");

ForestGiantAI giant = Spawn<ForestGiantAI>();
giant.giantBurningAudio.clip = null;
var giantPack = ScriptableObject.CreateInstance<DuskEntityReplacementDefinition_ForestGiantAI>();
giantPack.potentialFarWideSFX = Clip("rumble");
giantPack.potentialGiantBurningAudio = Clip("sizzle");
giantPack.giantCry = Clip("wail");
giantPack.ExperimentalAudioClip = Clip("thud");
giantPack.ExperimentalParticle = Particle("dust");
ParticleSystem particle = giant.GetComponentInChildren<PlayAudioAnimationEvent>(true).particle;
giantPack.Apply(giant);
Print(giant);
Console.WriteLine($"the event's particle is the pack's copy: {giant.GetComponentInChildren<PlayAudioAnimationEvent>(true).particle != particle}; the old one is detached: {particle.transform.parent == null}\n");

PufferAI puffer = Spawn<PufferAI>();
puffer.creatureVoice.clip = null;
var pufferPack = ScriptableObject.CreateInstance<DuskEntityReplacementDefinition_PufferAI>();
pufferPack.frightenSFX = [Clip("hiss1"), Clip("hiss2")];
pufferPack.potentialCreatureVoice = Clip("squeak");
pufferPack.potentialCreatureSFX = Clip("rattle");
pufferPack.puff = Clip("pop");
pufferPack.ExperimentalAudioToPlay = Clip("snort");
pufferPack.Apply(puffer);
Print(puffer);
