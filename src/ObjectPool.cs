/*
 * Keeps, for each entry, a list of inactive copies of its prefab, filled by Instantiation.
 * GetObjectForType activates and hands out the last copy listed under a prefab name. PoolObject
 * deactivates an object and lists it again under the entry whose prefab shares its name.
 * Instantiation must run before either, since the lists are made there.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VELVADOR
{
    /// <summary>
    /// Inactive copies of each entry's prefab, handed out by prefab name and taken back.
    /// </summary>
    public class ObjectPool : MonoBehaviour
    {
        [Serializable]
        public class ObjectPoolEntry
        {
            public GameObject Prefab;
            public int Count;
        }

        public ObjectPoolEntry[] Entries;

        /// <summary>
        /// Parallel to Entries: list i holds the idle copies of Entries[i].Prefab.
        /// </summary>
        private List<GameObject>[] pooledObjects;

        public void Instantiation()
        {
            pooledObjects = new List<GameObject>[Entries.Length];

            for (int i = 0; i < Entries.Length; i++)
            {
                pooledObjects[i] = new List<GameObject>();

                for (int n = 0; n < Entries[i].Count; n++)
                    PoolObject(CreateCopy(Entries[i].Prefab));
            }
        }

        /// <summary>
        /// Only the first entry with that name is used. When its list is empty, onlyPooled true
        /// gives null and false makes one more copy; a name that matches no entry also gives null.
        /// </summary>
        public GameObject GetObjectForType(string objectType, bool onlyPooled)
        {
            for (int i = 0; i < Entries.Length; i++)
            {
                if (Entries[i].Prefab.name != objectType)
                    continue;

                GameObject obj = null;
                if (pooledObjects[i].Count > 0)
                {
                    obj = pooledObjects[i][pooledObjects[i].Count - 1];
                    pooledObjects[i].RemoveAt(pooledObjects[i].Count - 1);
                }
                else if (!onlyPooled)
                {
                    obj = CreateCopy(Entries[i].Prefab);
                }

                if (obj != null)
                    obj.SetActive(true);

                return obj;
            }

            return null;
        }

        public void PoolObject(GameObject obj)
        {
            obj.SetActive(false);

            for (int i = 0; i < Entries.Length; i++)
            {
                if (Entries[i].Prefab.name == obj.name)
                {
                    pooledObjects[i].Add(obj);
                    return;
                }
            }
        }

        private GameObject CreateCopy(GameObject prefab)
        {
            // Named as the prefab, since objects are handed out by prefab name.
            var obj = (GameObject)Instantiate(prefab);
            // Without this the copy would carry a "(Clone)" suffix, and PoolObject, which compares
            // obj.name, would find no entry for it.
            obj.name = prefab.name;
            // Parented to the pool, so GetComponentsInChildren on the pool finds every copy,
            // whether handed out or idle.
            obj.transform.parent = transform;
            return obj;
        }
    }
}
