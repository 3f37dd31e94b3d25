using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A PrefabManager that support for instantiate the specific prefab with give name.
/// </summary>
public class PrefabManager
{
    private const string PrefabPath = "Prefabs/";
    private static Dictionary<string, GameObject> _cache = new Dictionary<string, GameObject>();

    /// <summary>
    /// Instantiate the specified prefab with give name.
    /// </summary>
    /// <returns>The instance.</returns>
    /// <param name="name">Name.</param>
    public static GameObject Instantiate(string name)
    {
        if (!_cache.ContainsKey(name))
        {
            // Each name is loaded from Resources/Prefabs/<name> only once. A missing prefab caches
            // null, and every later Instantiate call for it fails.
            _cache[name] = Resources.Load<GameObject>(PrefabManager.PrefabPath + name);
        }
        return GameObject.Instantiate(_cache[name]);
    }
}
