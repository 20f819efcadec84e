// Stands in for PoolManager (PathologicalGames): named pools that reuse despawned instances.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames_FH
{
    public static class PoolManager
    {
        /// <summary>The live pools by poolName; a SpawnPool registers itself when it wakes.</summary>
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    /// <summary>Spawns instances of its prefabs by name (a prefab not in the list is loaded from Resources),
    /// deactivates them on despawn and hands them out again.</summary>
    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";
        public Transform[] prefabs = new Transform[0];
        readonly List<Transform> spawned = new List<Transform>(), despawned = new List<Transform>();

        void Awake()
        {
            if (poolName == "") poolName = name;
            PoolManager.Pools[poolName] = this;
        }

        void OnDestroy()
        {
            SpawnPool p;
            if (PoolManager.Pools.TryGetValue(poolName, out p) && p == this) PoolManager.Pools.Remove(poolName);
        }

        public Transform Spawn(string prefabName)
        {
            despawned.RemoveAll(t => t == null);
            Transform inst = despawned.Find(t => t.name == prefabName);
            if (inst != null) despawned.Remove(inst);
            else
            {
                Transform prefab = System.Array.Find(prefabs, p => p != null && p.name == prefabName);
                GameObject go = (GameObject)Instantiate(prefab != null ? prefab.gameObject : Resources.Load<GameObject>(prefabName));
                inst = go.transform;
                inst.name = prefabName;
                inst.SetParent(transform);
            }
            inst.gameObject.SetActive(true);
            spawned.Add(inst);
            return inst;
        }

        public void Despawn(Transform inst)
        {
            if (!spawned.Remove(inst) || inst == null) return;
            inst.gameObject.SetActive(false);
            despawned.Add(inst);
        }

        public void Despawn(Transform inst, float seconds) { StartCoroutine(DespawnLater(inst, seconds)); }

        IEnumerator DespawnLater(Transform inst, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            Despawn(inst);
        }

        public void DespawnAll()
        {
            foreach (Transform t in spawned.ToArray()) Despawn(t);
        }
    }
}
