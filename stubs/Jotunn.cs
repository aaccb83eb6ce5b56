// Stand-in for the Jotunn modding library (a small working replacement): its managers keep the
// content that a plug-in registers, in order, and hand it to the game at a menu start, printing an
// error for each name that the content points at and that neither it nor the game holds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Jotunn.Configs;
using Jotunn.Entities;
using UnityEngine;

namespace Jotunn
{
    public class Main
    {
        public const string ModGuid = "Jotunn";
    }

    internal static class Logger
    {
        public static void LogError(string message)
        {
            Console.WriteLine("[Error] " + message);
        }
    }
}

namespace Jotunn.Configs
{
    public class RequirementConfig
    {
        public string Item;
        public int Amount;
        public bool Recover;

        /// <summary>
        /// amountPerLevel is ignored and not kept here, whereas Jotunn's RequirementConfig stores
        /// it as AmountPerLevel.
        /// </summary>
        public RequirementConfig(string item, int amount, int amountPerLevel = 0, bool recover = false)
        {
            Item = item;
            Amount = amount;
            Recover = recover;
        }
    }

    public class ItemConfig
    {
        public List<RequirementConfig> Requirements = new List<RequirementConfig>();
        public int Amount = 1;
        /// <summary>
        /// The station's prefab name; null or empty means none.
        /// </summary>
        public string CraftingStation;

        public void AddRequirement(RequirementConfig requirement)
        {
            Requirements.Add(requirement);
        }
    }

    public class PieceConfig
    {
        public List<RequirementConfig> Requirements = new List<RequirementConfig>();
        /// <summary>
        /// The name of the item that carries the piece table.
        /// </summary>
        public string PieceTable;

        public void AddRequirement(RequirementConfig requirement)
        {
            Requirements.Add(requirement);
        }
    }

    public class LocationConfig
    {
    }

    public class ConversionConfig
    {
        public string Station;
        public string FromItem;
        public string ToItem;
    }

    public class SmelterConversionConfig : ConversionConfig
    {
        public SmelterConversionConfig()
        {
            Station = "smelter";
        }
    }

    public class FermenterConversionConfig : ConversionConfig
    {
        public int ProducedItems = 1;

        public FermenterConversionConfig()
        {
            Station = "fermenter";
        }
    }
}

namespace Jotunn.Entities
{
    public class CustomItem
    {
        public GameObject Prefab;
        public ItemConfig Config;

        /// <summary>
        /// fixReference is ignored, and the prefab is kept as given; Jotunn uses this flag to
        /// resolve mock references in the prefab to the game's own objects.
        /// </summary>
        public CustomItem(GameObject itemPrefab, bool fixReference, ItemConfig itemConfig = null)
        {
            Prefab = itemPrefab;
            Config = itemConfig;
        }
    }

    public class CustomPiece
    {
        public GameObject Prefab;
        public PieceConfig Config;

        public CustomPiece(GameObject piecePrefab, bool fixReference, PieceConfig pieceConfig)
        {
            Prefab = piecePrefab;
            Config = pieceConfig;
        }

        /// <summary>
        /// Copies the game's prefab baseName under the new name.
        /// </summary>
        public CustomPiece(string name, string baseName, PieceConfig pieceConfig)
        {
            Config = pieceConfig;
            GameObject basePrefab = Managers.PrefabManager.Instance.GetPrefab(baseName);
            if (basePrefab == null)
            {
                Logger.LogError($"{name}: {baseName} not found");
                return;
            }
            Prefab = UnityEngine.Object.Instantiate(basePrefab, null);
            Prefab.name = name;
        }
    }

    public class CustomPrefab
    {
        public GameObject Prefab;

        public CustomPrefab(GameObject prefab, bool fixReference)
        {
            Prefab = prefab;
        }
    }

    public class CustomLocation
    {
        public GameObject Prefab;
        public LocationConfig Config;

        public CustomLocation(GameObject prefab, bool fixReference, LocationConfig locationConfig)
        {
            Prefab = prefab;
            Config = locationConfig;
        }
    }

    public class CustomItemConversion
    {
        public ConversionConfig Config;

        public CustomItemConversion(ConversionConfig config)
        {
            Config = config;
        }
    }
}

namespace Jotunn.Managers
{
    public class ItemManager
    {
        public static ItemManager Instance { get; } = new ItemManager();
        public List<CustomItem> Items = new List<CustomItem>();
        public List<CustomItemConversion> ItemConversions = new List<CustomItemConversion>();

        public void AddItem(CustomItem item)
        {
            if (item.Prefab == null)
            {
                Logger.LogError("ItemManager: an item with a null prefab is refused");
                return;
            }
            Items.Add(item);
        }

        public void AddItemConversion(CustomItemConversion conversion)
        {
            ItemConversions.Add(conversion);
        }
    }

    public class PieceManager
    {
        public static PieceManager Instance { get; } = new PieceManager();
        public List<CustomPiece> Pieces = new List<CustomPiece>();

        public void AddPiece(CustomPiece piece)
        {
            if (piece.Prefab == null)
            {
                Logger.LogError("PieceManager: a piece with a null prefab is refused");
                return;
            }
            Pieces.Add(piece);
        }
    }

    public class PrefabManager
    {
        public static PrefabManager Instance { get; } = new PrefabManager();
        public static event Action OnVanillaPrefabsAvailable;
        public List<CustomPrefab> Prefabs = new List<CustomPrefab>();

        public void AddPrefab(CustomPrefab prefab)
        {
            if (prefab.Prefab == null)
            {
                Logger.LogError("PrefabManager: a prefab that is null is refused");
                return;
            }
            Prefabs.Add(prefab);
        }

        /// <summary>
        /// Finds a registered prefab first, then the game's.
        /// </summary>
        public GameObject GetPrefab(string name)
        {
            return ItemManager.Instance.Items.Select(item => item.Prefab)
                .Concat(PieceManager.Instance.Pieces.Select(piece => piece.Prefab))
                .Concat(Prefabs.Select(prefab => prefab.Prefab))
                .Concat(Game.Prefabs)
                .FirstOrDefault(prefab => prefab.name == name);
        }

        /// <summary>
        /// Raises OnVanillaPrefabsAvailable, then hands the content to the game: every name that it
        /// points at must be registered or one of the game's prefabs.
        /// </summary>
        internal void VanillaPrefabsAvailable()
        {
            OnVanillaPrefabsAvailable?.Invoke();
            foreach (CustomItem item in ItemManager.Instance.Items.Where(item => item.Config != null))
            {
                Find(item.Prefab.name, item.Config.Requirements.Select(requirement => requirement.Item)
                    .Append(item.Config.CraftingStation));
            }
            foreach (CustomPiece piece in PieceManager.Instance.Pieces)
            {
                Find(piece.Prefab.name, piece.Config.Requirements.Select(requirement => requirement.Item)
                    .Append(piece.Config.PieceTable));
            }
            foreach (CustomItemConversion conversion in ItemManager.Instance.ItemConversions)
            {
                ConversionConfig config = conversion.Config;
                Find($"{config.Station}: {config.FromItem} -> {config.ToItem}",
                    new[] { config.Station, config.FromItem, config.ToItem });
            }
        }

        private void Find(string entry, IEnumerable<string> names)
        {
            foreach (string name in names.Where(name => !string.IsNullOrEmpty(name) && GetPrefab(name) == null))
            {
                Logger.LogError($"{entry}: {name} not found");
            }
        }
    }

    public class ZoneManager
    {
        public static ZoneManager Instance { get; } = new ZoneManager();
        public static event Action OnVanillaLocationsAvailable;
        public List<CustomLocation> Locations = new List<CustomLocation>();

        public void AddCustomLocation(CustomLocation location)
        {
            if (location.Prefab == null)
            {
                Logger.LogError("ZoneManager: a location with a null prefab is refused");
                return;
            }
            Locations.Add(location);
        }

        /// <summary>
        /// Finds one of the game's locations by its prefab name.
        /// </summary>
        public ZoneSystem.ZoneLocation GetZoneLocation(string name)
        {
            return Game.Locations.Find(location => location.m_prefabName == name);
        }

        internal void VanillaLocationsAvailable()
        {
            OnVanillaLocationsAvailable?.Invoke();
        }
    }
}

namespace Jotunn.Utils
{
    public static class AssetUtils
    {
        /// <summary>
        /// Reads the resource of exactly that name from the calling assembly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AssetBundle LoadAssetBundleFromResources(string bundleName)
        {
            // Only a resource whose name equals bundleName exactly is found here, whereas Jotunn's
            // method picks the resource whose full name ends with bundleName, so a bare file name
            // works there.
            Stream stream = Assembly.GetCallingAssembly().GetManifestResourceStream(bundleName);
            if (stream == null)
            {
                Logger.LogError($"AssetUtils: no resource named {bundleName}");
                return null;
            }
            return AssetBundle.LoadFromStream(stream);
        }
    }
}
