// Stand-in for the Dusk framework's base class of enemy replacement packs: only the call the
// framework makes when a monster with a pack spawns. No registry, weights or spawning.
using UnityEngine;

namespace Dusk;

public abstract class DuskEnemyReplacementDefinition<T> : ScriptableObject where T : EnemyAI
{
    /// <summary>
    /// Called by the framework on a spawned monster of this pack's type; hands it to the pack.
    /// </summary>
    public void Apply(EnemyAI enemyAI) => ApplyTyped((T)enemyAI);

    protected abstract void ApplyTyped(T enemyAI);
}
