// Stand-in for the pooling package the game spawns its effects through (PoolManager.Pools[name]),
// doing the real work: a pool takes the prefab from Resources by its path, hands out a despawned
// instance again or a new copy, and despawns (deactivates) an instance now or after a delay.
using System.Collections.Generic;
using UnityEngine;

public static class PoolManager
{
    public sealed class PoolTable
    {
        readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

        public SpawnPool this[string poolName] =>
            pools.TryGetValue(poolName, out SpawnPool pool) ? pool : pools[poolName] = new SpawnPool();
    }

    public static readonly PoolTable Pools = new PoolTable();
}

public sealed class SpawnPool
{
    readonly Dictionary<string, List<Transform>> free = new Dictionary<string, List<Transform>>();
    readonly Dictionary<Transform, string> spawned = new Dictionary<Transform, string>();

    public Transform Spawn(string prefabName, Transform parent)
    {
        if (!free.TryGetValue(prefabName, out List<Transform> list)) free[prefabName] = list = new List<Transform>();
        list.RemoveAll(t => !t);
        Transform instance;
        if (list.Count > 0)
        {
            instance = list[list.Count - 1];
            list.RemoveAt(list.Count - 1);
            instance.SetParent(parent, false);
            instance.gameObject.SetActive(true);
        }
        else
        {
            instance = Object.Instantiate(Resources.Load<GameObject>(prefabName), parent).transform;
        }
        spawned[instance] = prefabName;
        return instance;
    }

    public void Despawn(Transform instance, float seconds)
    {
        if (seconds > 0f) { Engine.Schedule(seconds, false, () => Despawn(instance, 0f)); return; }
        if (!instance || !spawned.TryGetValue(instance, out string prefabName)) return;
        spawned.Remove(instance);
        instance.gameObject.SetActive(false);
        free[prefabName].Add(instance);
    }
}
