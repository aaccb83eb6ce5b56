// Stand-in for the game (a plain stand-in, not the game): the zone system's location types, and
// the game's own prefabs and locations, which the host hands over at a menu start and at a world
// load.
using System.Collections.Generic;
using System.Linq;
using Jotunn.Managers;
using UnityEngine;

public class ZoneSystem
{
    public class ZoneLocation
    {
        public string m_prefabName;
        public GameObject m_prefab;
        public Location m_location;
    }

    public class Location
    {
        public bool m_applyRandomDamage;
        public float m_exteriorRadius;
    }
}

/// <summary>
/// What the game holds of its own, and the two moments at which it hands that over.
/// </summary>
public static class Game
{
    public static List<GameObject> Prefabs = new List<GameObject>();
    public static List<ZoneSystem.ZoneLocation> Locations = new List<ZoneSystem.ZoneLocation>();

    /// <summary>
    /// A menu start: the game's own prefabs, a blank one for each name, are ready.
    /// </summary>
    public static void MenuStart(IEnumerable<string> prefabNames)
    {
        Prefabs = prefabNames.Select(name => new GameObject(name)).ToList();
        PrefabManager.Instance.VanillaPrefabsAvailable();
    }

    /// <summary>
    /// A world load: the game's locations are ready; a location loaded before in the session keeps
    /// its prefab, and one for a new name is made.
    /// </summary>
    public static void WorldLoad(IEnumerable<string> locationNames)
    {
        Locations = locationNames.Select(name => Locations.Find(location => location.m_prefabName == name) ?? new ZoneSystem.ZoneLocation
        {
            m_prefabName = name,
            m_prefab = new GameObject(name),
            m_location = new ZoneSystem.Location()
        }).ToList();
        ZoneManager.Instance.VanillaLocationsAvailable();
    }
}
