/*
 * Registers a plugin's game content through the Jotunn managers. At load it reads one embedded
 * asset bundle and takes prefabs from it by name to add crafted items with recipes, building
 * pieces for the OdinsHammer piece table, world locations, plain prefabs, one smelter conversion
 * and nine fermenter conversions. Two later steps wait for game data: once vanilla locations
 * exist, the StartTemple location is changed and the registered StarterHouse prefab is attached to
 * it, and once vanilla prefabs exist a copy of the game's enchanting table is added as a new
 * piece. Recipes, stations and conversions refer to items only by name strings, so every such
 * string must match a prefab registered here or one the game already has.
 */
using BepInEx;
using Jotunn.Configs;
using Jotunn.Entities;
using Jotunn.Managers;
using Jotunn.Utils;
using UnityEngine;

namespace EpicValheim
{
    /// <summary>
    /// BepInPlugin gives BepInEx the identity made from the three constants below, and
    /// BepInDependency makes BepInEx load Jotunn before this plugin, so the Jotunn managers exist
    /// when Awake runs.
    /// </summary>
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    [BepInDependency(Jotunn.Main.ModGuid)]
    internal class EpicValheim : BaseUnityPlugin
    {
        /// <summary>
        /// BepInEx keys the plugin by this GUID, and other plugins that declare a dependency use
        /// the same key, so changing it makes this a different plugin to them.
        /// </summary>
        public const string PluginGUID = "EpicValheim";
        public const string PluginName = "Epic Valheim";
        public const string PluginVersion = "5.1.5";

        /// <summary>
        /// Holds the asset bundle loaded at the start of Initialization. Every custom item, piece,
        /// location and plain prefab below is taken from it with LoadAsset by exact asset name.
        /// Unity returns null for a name the bundle lacks, so a renamed asset must be renamed in
        /// the string here as well.
        /// </summary>
        private AssetBundle ev;

        /// <summary>
        /// Unity calls Awake once when the plugin object starts, before any world is loaded.
        /// Initialization runs first, so the StarterHouse prefab is already registered under its
        /// name before the location handler can look it up. The two handlers are subscribed instead
        /// of called directly because the data they edit or clone does not exist yet at this point.
        /// </summary>
        private void Awake()
        {
            Initialization();
            // The StartTemple location that StarterHouse changes can only be fetched once the zone
            // system has loaded the vanilla locations, which is when Jotunn raises this event.
            ZoneManager.OnVanillaLocationsAvailable += StarterHouse;
            // The piece_enchantingtable prefab that EnchantingTable clones is a vanilla prefab, so
            // the clone can only be made once Jotunn reports that vanilla prefabs are loaded.
            PrefabManager.OnVanillaPrefabsAvailable += EnchantingTable;
        }

        /// <summary>
        /// Work runs in this order: load the bundle, build the recipe configs, register locations
        /// and plain prefabs, register items, register pieces, and finally add the conversions.
        /// Requirements hold only item names, so a config can be built before the item it names is
        /// registered, as the Bomb recipes show by naming T2UKLA to T4UKLA before those items are
        /// added.
        /// </summary>
        private void Initialization()
        {
            // Reads the bundle from a resource named ev embedded in the plugin's assembly. Every
            // later LoadAsset call depends on this load.
            ev = AssetUtils.LoadAssetBundleFromResources("ev");

            //Manager
            ItemManager itm = ItemManager.Instance;
            // Jotunn singletons are cached in locals for the registrations below. The fermenter
            // block later uses ItemManager.Instance directly, which is the same object as itm.
            PrefabManager prm = PrefabManager.Instance;
            PieceManager prem = PieceManager.Instance;
            ZoneManager zom = ZoneManager.Instance;

            #region Config

            //Shards
            ItemConfig WTSr = new ItemConfig();
            WTSr.AddRequirement(new RequirementConfig("WTS", 1));
            WTSr.Amount = 3;
            //Obsidian forge
            ItemConfig WTSlr = new ItemConfig();
            WTSlr.AddRequirement(new RequirementConfig("WTS", 1));
            WTSlr.AddRequirement(new RequirementConfig("PMingot", 1));
            WTSlr.Amount = 1;
            WTSlr.CraftingStation = "piece_OF";
            //Odins hammer
            ItemConfig Hammer = new ItemConfig();
            // Recipe for the OdinsHammer item. That same name is set as the PieceTable of every
            // custom piece registered below, so all of those pieces, including the piece_IT and
            // piece_OF stations, are tied to this item.
            Hammer.AddRequirement(new RequirementConfig("WTwood", 1));
            Hammer.AddRequirement(new RequirementConfig("PMstone", 1));
            Hammer.Amount = 1;
            //Cape
            ItemConfig CapeT3 = new ItemConfig();
            CapeT3.AddRequirement(new RequirementConfig("ElderBark", 5));
            CapeT3.Amount = 1;
            // piece_workbench is the vanilla workbench, so CapeT3 is crafted at an existing
            // station and uses 5 ElderBark per craft.
            CapeT3.CraftingStation = "piece_workbench";
            //Token1
            ItemConfig Token1 = new ItemConfig();
            Token1.AddRequirement(new RequirementConfig("TrophyDeer", 4));
            Token1.AddRequirement(new RequirementConfig("EssenceT1", 100));
            Token1.Amount = 1;
            Token1.CraftingStation = "piece_IT";
            //Token2
            ItemConfig Token2 = new ItemConfig();
            Token2.AddRequirement(new RequirementConfig("AncientSeed", 10));
            Token2.AddRequirement(new RequirementConfig("EssenceT2", 100));
            Token2.Amount = 1;
            Token2.CraftingStation = "piece_IT";
            //Token3
            ItemConfig Token3 = new ItemConfig();
            Token3.AddRequirement(new RequirementConfig("WitheredBone", 10));
            Token3.AddRequirement(new RequirementConfig("EssenceT3", 100));
            Token3.Amount = 1;
            Token3.CraftingStation = "piece_IT";
            //Token4
            ItemConfig Token4 = new ItemConfig();
            Token4.AddRequirement(new RequirementConfig("DragonEgg", 1));
            Token4.AddRequirement(new RequirementConfig("EssenceT4", 33));
            Token4.Amount = 1;
            Token4.CraftingStation = "piece_IT";
            //UKwood
            ItemConfig T1UKWr = new ItemConfig();
            // The tier 1 gear recipes use only this mod's materials plus Flint or LeatherScraps.
            // For example, one T1UKW takes 4 PMstone, 4 Flint and 2 WTwood and gives one item.
            T1UKWr.AddRequirement(new RequirementConfig("PMstone", 4));
            T1UKWr.AddRequirement(new RequirementConfig("Flint", 4));
            T1UKWr.AddRequirement(new RequirementConfig("WTwood", 2));
            T1UKWr.Amount = 1;
            T1UKWr.CraftingStation = "";
            //UKleatherarmor
            ItemConfig T1UKLAr = new ItemConfig();
            T1UKLAr.AddRequirement(new RequirementConfig("WTroot", 6));
            T1UKLAr.AddRequirement(new RequirementConfig("LeatherScraps", 6));
            T1UKLAr.Amount = 1;
            T1UKLAr.CraftingStation = "";
            //UKbronze
            ItemConfig T2UKWr = new ItemConfig();
            // Tiers 2 to 4 repeat one pattern at piece_OF with the tier's metal and essence
            // swapped. The W item takes 8 PMingot, 8 metal, 4 WTwood and 2 essence. The HA item
            // takes 12 PMingot, 8 metal and 2 essence. The LA item takes 12 WTroot, 12
            // LeatherScraps and 2 essence. The metal is Bronze, Iron or Silver for tiers 2, 3 and
            // 4.
            T2UKWr.AddRequirement(new RequirementConfig("PMingot", 8));
            T2UKWr.AddRequirement(new RequirementConfig("Bronze", 8));
            T2UKWr.AddRequirement(new RequirementConfig("WTwood", 4));
            T2UKWr.AddRequirement(new RequirementConfig("EssenceT2", 2));
            T2UKWr.Amount = 1;
            T2UKWr.CraftingStation = "piece_OF";
            //UKbronzehealth
            ItemConfig T2UKHAr = new ItemConfig();
            T2UKHAr.AddRequirement(new RequirementConfig("PMingot", 12));
            T2UKHAr.AddRequirement(new RequirementConfig("Bronze", 8));
            T2UKHAr.AddRequirement(new RequirementConfig("EssenceT2", 2));
            T2UKHAr.Amount = 1;
            T2UKHAr.CraftingStation = "piece_OF";
            //UKbronzeleatheramor
            ItemConfig T2UKLAr = new ItemConfig();
            T2UKLAr.AddRequirement(new RequirementConfig("WTroot", 12));
            T2UKLAr.AddRequirement(new RequirementConfig("LeatherScraps", 12));
            T2UKLAr.AddRequirement(new RequirementConfig("EssenceT2", 2));
            T2UKLAr.Amount = 1;
            T2UKLAr.CraftingStation = "piece_OF";
            //UKiror
            ItemConfig T3UKWr = new ItemConfig();
            T3UKWr.AddRequirement(new RequirementConfig("PMingot", 8));
            T3UKWr.AddRequirement(new RequirementConfig("Iron", 8));
            T3UKWr.AddRequirement(new RequirementConfig("WTwood", 4));
            T3UKWr.AddRequirement(new RequirementConfig("EssenceT3", 2));
            T3UKWr.Amount = 1;
            T3UKWr.CraftingStation = "piece_OF";
            //UKironhealth
            ItemConfig T3UKHAr = new ItemConfig();
            T3UKHAr.AddRequirement(new RequirementConfig("PMingot", 12));
            T3UKHAr.AddRequirement(new RequirementConfig("Iron", 8));
            T3UKHAr.AddRequirement(new RequirementConfig("EssenceT3", 2));
            T3UKHAr.Amount = 1;
            T3UKHAr.CraftingStation = "piece_OF";
            //UKironleatheramor
            ItemConfig T3UKLAr = new ItemConfig();
            T3UKLAr.AddRequirement(new RequirementConfig("WTroot", 12));
            T3UKLAr.AddRequirement(new RequirementConfig("LeatherScraps", 12));
            T3UKLAr.AddRequirement(new RequirementConfig("EssenceT3", 2));
            T3UKLAr.Amount = 1;
            T3UKLAr.CraftingStation = "piece_OF";
            //UKsilverror
            ItemConfig T4UKWr = new ItemConfig();
            // The tier 4 versions of the same three recipes, using Silver and EssenceT4.
            T4UKWr.AddRequirement(new RequirementConfig("PMingot", 8));
            T4UKWr.AddRequirement(new RequirementConfig("Silver", 8));
            T4UKWr.AddRequirement(new RequirementConfig("WTwood", 4));
            T4UKWr.AddRequirement(new RequirementConfig("EssenceT4", 2));
            T4UKWr.Amount = 1;
            T4UKWr.CraftingStation = "piece_OF";
            //UKsilverhealth
            ItemConfig T4UKHAr = new ItemConfig();
            T4UKHAr.AddRequirement(new RequirementConfig("PMingot", 12));
            T4UKHAr.AddRequirement(new RequirementConfig("Silver", 8));
            T4UKHAr.AddRequirement(new RequirementConfig("EssenceT4", 2));
            T4UKHAr.Amount = 1;
            T4UKHAr.CraftingStation = "piece_OF";
            //UKsilverleatheramor
            ItemConfig T4UKLAr = new ItemConfig();
            T4UKLAr.AddRequirement(new RequirementConfig("WTroot", 12));
            T4UKLAr.AddRequirement(new RequirementConfig("LeatherScraps", 12));
            T4UKLAr.AddRequirement(new RequirementConfig("EssenceT4", 2));
            T4UKLAr.Amount = 1;
            T4UKLAr.CraftingStation = "piece_OF";
            //UKarrows1
            ItemConfig HCarrow1r = new ItemConfig();
            // The four arrow recipes differ only in which essence they take, and each gives a
            // stack of 10. For example, one craft of HCarrow3 consumes 2 WTwood, 10 PMpebble and 2
            // EssenceT3 and returns 10 arrows. None of these configs sets a crafting station.
            HCarrow1r.AddRequirement(new RequirementConfig("WTwood", 2));
            HCarrow1r.AddRequirement(new RequirementConfig("PMpebble", 10));
            HCarrow1r.AddRequirement(new RequirementConfig("EssenceT1", 2));
            HCarrow1r.Amount = 10;
            //UKarrows2
            ItemConfig HCarrow2r = new ItemConfig();
            HCarrow2r.AddRequirement(new RequirementConfig("WTwood", 2));
            HCarrow2r.AddRequirement(new RequirementConfig("PMpebble", 10));
            HCarrow2r.AddRequirement(new RequirementConfig("EssenceT2", 2));
            HCarrow2r.Amount = 10;
            //UKarrows3
            ItemConfig HCarrow3r = new ItemConfig();
            HCarrow3r.AddRequirement(new RequirementConfig("WTwood", 2));
            HCarrow3r.AddRequirement(new RequirementConfig("PMpebble", 10));
            HCarrow3r.AddRequirement(new RequirementConfig("EssenceT3", 2));
            HCarrow3r.Amount = 10;
            //UKarrows4
            ItemConfig HCarrow4r = new ItemConfig();
            HCarrow4r.AddRequirement(new RequirementConfig("WTwood", 2));
            HCarrow4r.AddRequirement(new RequirementConfig("PMpebble", 10));
            HCarrow4r.AddRequirement(new RequirementConfig("EssenceT4", 2));
            HCarrow4r.Amount = 10;
            //UKstone1
            ItemConfig HCaxe1r = new ItemConfig();
            // The axe, shield and pebble sets follow the same pattern, one recipe per essence tier
            // 1 to 4. Axes take 2 WTwood and 2 PMstone. Shields take 4 WTwood instead of 2.
            // Pebbles turn 10 PMpebble plus 2 essence into 5 items.
            HCaxe1r.AddRequirement(new RequirementConfig("WTwood", 2));
            HCaxe1r.AddRequirement(new RequirementConfig("PMstone", 2));
            HCaxe1r.AddRequirement(new RequirementConfig("EssenceT1", 2));
            HCaxe1r.Amount = 1;
            //UKstone2
            ItemConfig HCaxe2r = new ItemConfig();
            HCaxe2r.AddRequirement(new RequirementConfig("WTwood", 2));
            HCaxe2r.AddRequirement(new RequirementConfig("PMstone", 2));
            HCaxe2r.AddRequirement(new RequirementConfig("EssenceT2", 2));
            HCaxe2r.Amount = 1;
            //UKstone3
            ItemConfig HCaxe3r = new ItemConfig();
            HCaxe3r.AddRequirement(new RequirementConfig("WTwood", 2));
            HCaxe3r.AddRequirement(new RequirementConfig("PMstone", 2));
            HCaxe3r.AddRequirement(new RequirementConfig("EssenceT3", 2));
            HCaxe3r.Amount = 1;
            //UKstone4
            ItemConfig HCaxe4r = new ItemConfig();
            HCaxe4r.AddRequirement(new RequirementConfig("WTwood", 2));
            HCaxe4r.AddRequirement(new RequirementConfig("PMstone", 2));
            HCaxe4r.AddRequirement(new RequirementConfig("EssenceT4", 2));
            HCaxe4r.Amount = 1;
            //UKstone1s
            ItemConfig HCshield1r = new ItemConfig();
            // The shield recipes match the axe recipes except for the doubled WTwood, 4 instead of
            // 2.
            HCshield1r.AddRequirement(new RequirementConfig("WTwood", 4));
            HCshield1r.AddRequirement(new RequirementConfig("PMstone", 2));
            HCshield1r.AddRequirement(new RequirementConfig("EssenceT1", 2));
            HCshield1r.Amount = 1;
            //UKstone2s
            ItemConfig HCshield2r = new ItemConfig();
            HCshield2r.AddRequirement(new RequirementConfig("WTwood", 4));
            HCshield2r.AddRequirement(new RequirementConfig("PMstone", 2));
            HCshield2r.AddRequirement(new RequirementConfig("EssenceT2", 2));
            HCshield2r.Amount = 1;
            //UKstone3s
            ItemConfig HCshield3r = new ItemConfig();
            HCshield3r.AddRequirement(new RequirementConfig("WTwood", 4));
            HCshield3r.AddRequirement(new RequirementConfig("PMstone", 2));
            HCshield3r.AddRequirement(new RequirementConfig("EssenceT3", 2));
            HCshield3r.Amount = 1;
            //UKstone4s
            ItemConfig HCshield4r = new ItemConfig();
            HCshield4r.AddRequirement(new RequirementConfig("WTwood", 4));
            HCshield4r.AddRequirement(new RequirementConfig("PMstone", 2));
            HCshield4r.AddRequirement(new RequirementConfig("EssenceT4", 2));
            HCshield4r.Amount = 1;
            //UKpebbles1
            ItemConfig HCpebble1r = new ItemConfig();
            // The pebble recipes yield 5 per craft from 10 PMpebble, so each craft halves the
            // pebble count and also uses 2 essence.
            HCpebble1r.AddRequirement(new RequirementConfig("PMpebble", 10));
            HCpebble1r.AddRequirement(new RequirementConfig("EssenceT1", 2));
            HCpebble1r.Amount = 5;
            //UKpebbles2
            ItemConfig HCpebble2r = new ItemConfig();
            HCpebble2r.AddRequirement(new RequirementConfig("PMpebble", 10));
            HCpebble2r.AddRequirement(new RequirementConfig("EssenceT2", 2));
            HCpebble2r.Amount = 5;
            //UKpebbles3
            ItemConfig HCpebble3r = new ItemConfig();
            HCpebble3r.AddRequirement(new RequirementConfig("PMpebble", 10));
            HCpebble3r.AddRequirement(new RequirementConfig("EssenceT3", 2));
            HCpebble3r.Amount = 5;
            //UKpebbles4
            ItemConfig HCpebble4r = new ItemConfig();
            HCpebble4r.AddRequirement(new RequirementConfig("PMpebble", 10));
            HCpebble4r.AddRequirement(new RequirementConfig("EssenceT4", 2));
            HCpebble4r.Amount = 5;
            //Bomb2
            ItemConfig Bomb2r = new ItemConfig();
            // Bomb recipes consume 2 of the same tier's LA gear item, itself crafted at piece_OF
            // above, plus 10 WTSliquid, and give 5 bombs at piece_IT. There is no tier 1 bomb, so
            // the chain starts with T2UKLA.
            Bomb2r.AddRequirement(new RequirementConfig("T2UKLA", 2));
            Bomb2r.AddRequirement(new RequirementConfig("WTSliquid", 10));
            Bomb2r.Amount = 5;
            Bomb2r.CraftingStation = "piece_IT";
            //Bomb3
            ItemConfig Bomb3r = new ItemConfig();
            Bomb3r.AddRequirement(new RequirementConfig("T3UKLA", 2));
            Bomb3r.AddRequirement(new RequirementConfig("WTSliquid", 10));
            Bomb3r.Amount = 5;
            Bomb3r.CraftingStation = "piece_IT";
            //Bomb4
            ItemConfig Bomb4r = new ItemConfig();
            Bomb4r.AddRequirement(new RequirementConfig("T4UKLA", 2));
            Bomb4r.AddRequirement(new RequirementConfig("WTSliquid", 10));
            Bomb4r.Amount = 5;
            Bomb4r.CraftingStation = "piece_IT";
            //MBeitr2
            ItemConfig MBeitr2r = new ItemConfig();
            // The nine MB recipes are crafted at the vanilla piece_cauldron, and each yields one
            // base item. The fermenter conversions at the end of Initialization then turn each
            // base into its M item. This chain is the only way the M items are produced here.
            MBeitr2r.AddRequirement(new RequirementConfig("WTSliquid", 2));
            MBeitr2r.AddRequirement(new RequirementConfig("EssenceT2", 10));
            MBeitr2r.Amount = 1;
            MBeitr2r.CraftingStation = "piece_cauldron";
            //MBeitr3
            ItemConfig MBeitr3r = new ItemConfig();
            MBeitr3r.AddRequirement(new RequirementConfig("WTSliquid", 2));
            MBeitr3r.AddRequirement(new RequirementConfig("EssenceT3", 2));
            MBeitr3r.Amount = 1;
            MBeitr3r.CraftingStation = "piece_cauldron";
            //MBeitr4
            ItemConfig MBeitr4r = new ItemConfig();
            MBeitr4r.AddRequirement(new RequirementConfig("WTSliquid", 2));
            MBeitr4r.AddRequirement(new RequirementConfig("EssenceT4", 2));
            MBeitr4r.Amount = 1;
            MBeitr4r.CraftingStation = "piece_cauldron";
            //MBeitrhp2
            ItemConfig MBhp2r = new ItemConfig();
            MBhp2r.AddRequirement(new RequirementConfig("WTSliquid", 2));
            MBhp2r.AddRequirement(new RequirementConfig("EssenceT2", 2));
            MBhp2r.Amount = 1;
            MBhp2r.CraftingStation = "piece_cauldron";
            //MBeitrhp3
            ItemConfig MBhp3r = new ItemConfig();
            MBhp3r.AddRequirement(new RequirementConfig("WTSliquid", 2));
            MBhp3r.AddRequirement(new RequirementConfig("EssenceT3", 2));
            MBhp3r.Amount = 1;
            MBhp3r.CraftingStation = "piece_cauldron";
            //MBeitrhp4
            ItemConfig MBhp4r = new ItemConfig();
            MBhp4r.AddRequirement(new RequirementConfig("WTSliquid", 2));
            MBhp4r.AddRequirement(new RequirementConfig("EssenceT4", 2));
            MBhp4r.Amount = 1;
            MBhp4r.CraftingStation = "piece_cauldron";
            //MBeitrres2
            ItemConfig MBres2r = new ItemConfig();
            MBres2r.AddRequirement(new RequirementConfig("WTSliquid", 2));
            MBres2r.AddRequirement(new RequirementConfig("EssenceT2", 2));
            MBres2r.Amount = 1;
            MBres2r.CraftingStation = "piece_cauldron";
            //MBeitrres3
            ItemConfig MBres3r = new ItemConfig();
            MBres3r.AddRequirement(new RequirementConfig("WTSliquid", 2));
            MBres3r.AddRequirement(new RequirementConfig("EssenceT3", 2));
            MBres3r.Amount = 1;
            MBres3r.CraftingStation = "piece_cauldron";
            //MBeitrres4
            ItemConfig MBres4r = new ItemConfig();
            MBres4r.AddRequirement(new RequirementConfig("WTSliquid", 2));
            MBres4r.AddRequirement(new RequirementConfig("EssenceT4", 2));
            MBres4r.Amount = 1;
            MBres4r.CraftingStation = "piece_cauldron";
            #endregion

            #region Custom Location

            // Each true argument passed to a Jotunn Custom* constructor is its fixReference flag.
            // Each empty LocationConfig leaves every placement setting at the config's defaults.
            zom.AddCustomLocation(new CustomLocation(ev.LoadAsset<GameObject>("WTT1"), true, new LocationConfig { }));
            zom.AddCustomLocation(new CustomLocation(ev.LoadAsset<GameObject>("WTT2"), true, new LocationConfig { }));
            zom.AddCustomLocation(new CustomLocation(ev.LoadAsset<GameObject>("WTT3"), true, new LocationConfig { }));
            zom.AddCustomLocation(new CustomLocation(ev.LoadAsset<GameObject>("WTT4"), true, new LocationConfig { }));
            // StarterHouse is registered only as a prefab and is not placed anywhere by this call.
            // StarterHouse() later fetches it by this exact name and attaches a copy to the
            // StartTemple location.
            prm.AddPrefab(new CustomPrefab(ev.LoadAsset<GameObject>("StarterHouse"), true));
            // These four prefabs are registered without any placement config, so nothing in this
            // method spawns them into the world.
            prm.AddPrefab(new CustomPrefab(ev.LoadAsset<GameObject>("PMvein"), true));
            prm.AddPrefab(new CustomPrefab(ev.LoadAsset<GameObject>("PMPpickable"), true));
            prm.AddPrefab(new CustomPrefab(ev.LoadAsset<GameObject>("PMSpickable"), true));
            prm.AddPrefab(new CustomPrefab(ev.LoadAsset<GameObject>("WTSpickable"), true));

            // Six more locations come from the bundle with default LocationConfig values, the same
            // as the WTT1 to WTT4 group above.
            zom.AddCustomLocation(new CustomLocation(ev.LoadAsset<GameObject>("BoarAltar"), true, new LocationConfig { }));
            zom.AddCustomLocation(new CustomLocation(ev.LoadAsset<GameObject>("AbandonedCave"), true, new LocationConfig { }));
            zom.AddCustomLocation(new CustomLocation(ev.LoadAsset<GameObject>("EikthyrnirEV"), true, new LocationConfig { }));
            zom.AddCustomLocation(new CustomLocation(ev.LoadAsset<GameObject>("GDKingEV"), true, new LocationConfig { }));
            zom.AddCustomLocation(new CustomLocation(ev.LoadAsset<GameObject>("offeraltar_bonemassEV"), true, new LocationConfig { }));
            zom.AddCustomLocation(new CustomLocation(ev.LoadAsset<GameObject>("DragonqueenEV"), true, new LocationConfig { }));
            
            // These five are plain prefabs with no config, registered so that other prefabs can
            // use them by name.
            prm.AddPrefab(new CustomPrefab(ev.LoadAsset<GameObject>("EVVegT1"), true));
            prm.AddPrefab(new CustomPrefab(ev.LoadAsset<GameObject>("EVVegT2"), true));
            prm.AddPrefab(new CustomPrefab(ev.LoadAsset<GameObject>("EVVegT3"), true));
            prm.AddPrefab(new CustomPrefab(ev.LoadAsset<GameObject>("EVVegT4"), true));
            prm.AddPrefab(new CustomPrefab(ev.LoadAsset<GameObject>("HugeRootEV"), true));
            #endregion

            #region Item Section

            //item
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("WTS"), true));
            // Items with no config, such as WTS above, get no recipe from this file. Items passed
            // a config get that recipe and its yield, and WTSshard and WTSliquid are crafted from
            // the WTS item.
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("WTSshard"), true, WTSr));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("WTSliquid"), true, WTSlr));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("WTroot"), true));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("WTwood"), true));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("PMpebble"), true));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("PMstone"), true));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("PMingot"), true));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("PMessenceT2"), true));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("PMessenceT3"), true));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("PMessenceT4"), true));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("EssenceT1"), true));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("EssenceT2"), true));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("EssenceT3"), true));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("EssenceT4"), true));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("RunestoneEV"), true));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("DustEV"), true));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("UCT"), true));
            // Registering OdinsHammer with its recipe is what makes the piece table named by every
            // PieceConfig below obtainable in game.
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("OdinsHammer"), true, Hammer));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("CapeT3"), true, CapeT3));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("TokenT1"), true, Token1));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("TokenT2"), true, Token2));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("TokenT3"), true, Token3));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("TokenT4"), true, Token4));
            // The gear items are registered with the recipes built above. The tier number in each
            // item name matches the essence and metal tier used in its config.
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("T1UKW"), true, T1UKWr));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("T1UKLA"), true, T1UKLAr));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("T2UKW"), true, T2UKWr));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("T2UKHA"), true, T2UKHAr));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("T2UKLA"), true, T2UKLAr));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("T3UKW"), true, T3UKWr));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("T3UKHA"), true, T3UKHAr));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("T3UKLA"), true, T3UKLAr));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("T4UKW"), true, T4UKWr));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("T4UKHA"), true, T4UKHAr));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("T4UKLA"), true, T4UKLAr));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("HCarrow1"), true, HCarrow1r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("HCarrow2"), true, HCarrow2r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("HCarrow3"), true, HCarrow3r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("HCarrow4"), true, HCarrow4r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("HCaxe1"), true, HCaxe1r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("HCaxe2"), true, HCaxe2r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("HCaxe3"), true, HCaxe3r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("HCaxe4"), true, HCaxe4r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("HCshield1"), true, HCshield1r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("HCshield2"), true, HCshield2r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("HCshield3"), true, HCshield3r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("HCshield4"), true, HCshield4r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("HCpebble1"), true, HCpebble1r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("HCpebble2"), true, HCpebble2r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("HCpebble3"), true, HCpebble3r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("HCpebble4"), true, HCpebble4r));
            // The bomb items are added after T2UKLA to T4UKLA, the items their recipes consume.
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("EVbomb2"), true, Bomb2r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("EVbomb3"), true, Bomb3r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("EVbomb4"), true, Bomb4r));
            // These base items are the FromItem of the fermenter conversions below. Each one is
            // crafted from its recipe at the cauldron.
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("MBeitr2"), true, MBeitr2r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("MBeitr3"), true, MBeitr3r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("MBeitr4"), true, MBeitr4r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("MBhp2"), true, MBhp2r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("MBhp3"), true, MBhp3r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("MBhp4"), true, MBhp4r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("MBres2"), true, MBres2r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("MBres3"), true, MBres3r));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("MBres4"), true, MBres4r));
            // The Meitr, Mhp and Mres items get no recipe. They come only from the fermenter
            // conversions at the end of Initialization, so their names must match the ToItem
            // strings there.
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("Meitr2"), true));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("Meitr3"), true));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("Meitr4"), true));
            
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("Mhp2"), true));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("Mhp3"), true));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("Mhp4"), true));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("Mres2"), true));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("Mres3"), true));
            itm.AddItem(new CustomItem(ev.LoadAsset<GameObject>("Mres4"), true));
            
            //custompiece
            PieceConfig WTSio = new PieceConfig();
            // piece_IT and piece_OF are the crafting stations named by the Token, Bomb and tier 2
            // to 4 gear recipes. Each PieceConfig here sets only PieceTable and no requirements.
            WTSio.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("piece_IT"), true, WTSio));
            PieceConfig WTSiof = new PieceConfig();
            WTSiof.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("piece_OF"), true, WTSiof));
            // CaveChest is registered as a plain prefab, not as a piece, so it gets no entry in
            // the OdinsHammer table.
            prm.AddPrefab(new CustomPrefab(ev.LoadAsset<GameObject>("CaveChest"), true));
            //Beam
            PieceConfig yggwood_beam1o = new PieceConfig();
            // Each building piece gets its own PieceConfig instance that differs only in the
            // prefab it is paired with. Every one of them is placed in the OdinsHammer table.
            yggwood_beam1o.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("yggwood_beam1"), true, yggwood_beam1o));
            PieceConfig yggwood_beam2o = new PieceConfig();
            yggwood_beam2o.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("yggwood_beam2"), true, yggwood_beam2o));
            PieceConfig yggwood_beam_26o = new PieceConfig();
            yggwood_beam_26o.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("yggwood_beam_26"), true, yggwood_beam_26o));
            PieceConfig yggwood_beam_45o = new PieceConfig();
            yggwood_beam_45o.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("yggwood_beam_45"), true, yggwood_beam_45o));
            PieceConfig yggwood_dooro = new PieceConfig();
            yggwood_dooro.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("yggwood_door"), true, yggwood_dooro));
            PieceConfig yggwood_flooro = new PieceConfig();
            yggwood_flooro.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("yggwood_floor"), true, yggwood_flooro));
            PieceConfig yggwood_floor_1x1o = new PieceConfig();
            yggwood_floor_1x1o.PieceTable = "OdinsHammer";
            // This block pairs each yggwood prefab with its own config, in the same way as the
            // beam pieces above.
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("yggwood_floor_1x1"), true, yggwood_floor_1x1o));
            PieceConfig yggwood_gateo = new PieceConfig();
            yggwood_gateo.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("yggwood_gate"), true, yggwood_gateo));
            PieceConfig yggwood_poleo = new PieceConfig();
            yggwood_poleo.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("yggwood_pole"), true, yggwood_poleo));
            PieceConfig yggwood_pole2o = new PieceConfig();
            yggwood_pole2o.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("yggwood_pole2"), true, yggwood_pole2o));
            PieceConfig yggwood_stairo = new PieceConfig();
            yggwood_stairo.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("yggwood_stair"), true, yggwood_stairo));
            PieceConfig yggwood_stepladdero = new PieceConfig();
            yggwood_stepladdero.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("yggwood_stepladder"), true, yggwood_stepladdero));
            PieceConfig yggwood_wall_halfo = new PieceConfig();
            yggwood_wall_halfo.PieceTable = "OdinsHammer";
            // The wall and roof variants follow the same one-config-per-piece pattern, all in the
            // OdinsHammer table.
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("yggwood_wall_half"), true, yggwood_wall_halfo));
            PieceConfig yggwood_wall_quartero = new PieceConfig();
            yggwood_wall_quartero.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("yggwood_wall_quarter"), true, yggwood_wall_quartero));
            PieceConfig yggwood_wall_roofo = new PieceConfig();
            yggwood_wall_roofo.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("yggwood_wall_roof"), true, yggwood_wall_roofo));
            PieceConfig yggwood_wall_roof_45o = new PieceConfig();
            yggwood_wall_roof_45o.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("yggwood_wall_roof_45"), true, yggwood_wall_roof_45o));
            PieceConfig yggwood_wall_roof_45_upsidedowno = new PieceConfig();
            yggwood_wall_roof_45_upsidedowno.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("yggwood_wall_roof_45_upsidedown"), true, yggwood_wall_roof_45_upsidedowno));
            PieceConfig yggwood_wall_roof_topo = new PieceConfig();
            yggwood_wall_roof_topo.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("yggwood_wall_roof_top"), true, yggwood_wall_roof_topo));
            PieceConfig yggwood_wall_roof_top_45o = new PieceConfig();
            yggwood_wall_roof_top_45o.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("yggwood_wall_roof_top_45"), true, yggwood_wall_roof_top_45o));
            PieceConfig yggwood_wall_roof_upsidedowno = new PieceConfig();
            yggwood_wall_roof_upsidedowno.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("yggwood_wall_roof_upsidedown"), true, yggwood_wall_roof_upsidedowno));
            PieceConfig yggwood_windowo = new PieceConfig();
            yggwood_windowo.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("yggwood_window"), true, yggwood_windowo));
            PieceConfig yggwoodwallo = new PieceConfig();
            yggwoodwallo.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("yggwoodwall"), true, yggwoodwallo));
            //trap
            PieceConfig Traps2o = new PieceConfig();
            // The three trap pieces cover tiers 2 to 4 only, matching the tiers of the bombs.
            Traps2o.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("EVtrap2"), true, Traps2o));
            PieceConfig Traps3o = new PieceConfig();
            Traps3o.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("EVtrap3"), true, Traps3o));
            PieceConfig Traps4o = new PieceConfig();
            Traps4o.PieceTable = "OdinsHammer";
            prem.AddPiece(new CustomPiece(ev.LoadAsset<GameObject>("EVtrap4"), true, Traps4o));
            // SHchest and SHbed are added as plain prefabs, not pieces, so these calls do not make
            // them buildable with the hammer.
            prm.AddPrefab(new CustomPrefab(ev.LoadAsset<GameObject>("SHchest"), true));
            prm.AddPrefab(new CustomPrefab(ev.LoadAsset<GameObject>("SHbed"), true));

            #endregion

            #region Smelting Conversions

            // A smelter conversion turns PMstone into PMingot, the ingot used by the WTSliquid and
            // tier 2 to 4 gear recipes. Station is left at the config's default.
            SmelterConversionConfig PMpm = new SmelterConversionConfig
            {
                FromItem = "PMstone",
                ToItem = "PMingot"
            };
            // Jotunn applies this conversion to the station named in the config, so PMstone
            // becomes a valid smelter input.
            itm.AddItemConversion(new CustomItemConversion(PMpm));
            
            #region Fermenter Conversions
            
            // Each conversion turns one MB base into ProducedItems of the matching fermented item,
            // here 1, for tiers 2 to 4.
            FermenterConversionConfig MBr2 = new FermenterConversionConfig
               {
                   ToItem = "Meitr2",
                   FromItem = "MBeitr2",
                   ProducedItems = 1
               };
            // ToItem Meitr2 and FromItem MBeitr2 must exactly match item names registered above,
            // or the conversion points at items that do not exist.
            ItemManager.Instance.AddItemConversion(new CustomItemConversion(MBr2));
            
            FermenterConversionConfig MBr3 = new FermenterConversionConfig
               {
                   ToItem = "Meitr3",
                   FromItem = "MBeitr3",
                   ProducedItems = 1
               };
            // Same as the tier 2 conversion, with the tier 3 items.
            ItemManager.Instance.AddItemConversion(new CustomItemConversion(MBr3));
            
            FermenterConversionConfig MBr4 = new FermenterConversionConfig
            {
                ToItem = "Meitr4",
                FromItem = "MBeitr4",
                ProducedItems = 1
            };
            // Completes the Meitr chain: the tier 4 cauldron base becomes the tier 4 fermented
            // item.
            ItemManager.Instance.AddItemConversion(new CustomItemConversion(MBr4));
            
            FermenterConversionConfig MBhp2 = new FermenterConversionConfig
            {
                ToItem = "Mhp2",
                FromItem = "MBhp2",
                ProducedItems = 1
            };
            // The Mhp conversions repeat the pattern for the MBhp bases, one per tier.
            ItemManager.Instance.AddItemConversion(new CustomItemConversion(MBhp2));
            
            FermenterConversionConfig MBhp3 = new FermenterConversionConfig
            {
                ToItem = "Mhp3",
                FromItem = "MBhp3",
                ProducedItems = 1
            };
            ItemManager.Instance.AddItemConversion(new CustomItemConversion(MBhp3));
            
            FermenterConversionConfig MBhp4 = new FermenterConversionConfig
            {
                ToItem = "Mhp4",
                FromItem = "MBhp4",
                ProducedItems = 1
            };
            // Tier 4 of the Mhp chain.
            ItemManager.Instance.AddItemConversion(new CustomItemConversion(MBhp4));
            
            FermenterConversionConfig MBres2 = new FermenterConversionConfig
            {
                ToItem = "Mres2",
                FromItem = "MBres2",
                ProducedItems = 1
            };
            // The Mres conversions repeat the pattern for the MBres bases, one per tier.
            ItemManager.Instance.AddItemConversion(new CustomItemConversion(MBres2));
            
            FermenterConversionConfig MBres3 = new FermenterConversionConfig
            {
                ToItem = "Mres3",
                FromItem = "MBres3",
                ProducedItems = 1
            };
            ItemManager.Instance.AddItemConversion(new CustomItemConversion(MBres3));
            
            FermenterConversionConfig MBres4 = new FermenterConversionConfig
            {
                ToItem = "Mres4",
                FromItem = "MBres4",
                ProducedItems = 1
            };
            // The last conversion. After it, each of the nine MB base items has exactly one
            // fermenter output.
            ItemManager.Instance.AddItemConversion(new CustomItemConversion(MBres4));
            #endregion
            #endregion
        }

        /// <summary>
        /// Runs each time Jotunn reports vanilla locations. It changes the vanilla StartTemple
        /// location and gives it a child copy of the StarterHouse prefab.
        /// </summary>
        private void StarterHouse()
        {
            // GetZoneLocation returns the zone system's own entry for StartTemple, so the field
            // changes below affect every StartTemple spawned from it.
            ZoneSystem.ZoneLocation StartLocation = ZoneManager.Instance.GetZoneLocation("StartTemple");
            // Both settings are assigned before the early return below, so they are applied again
            // on every call, even when the house is already attached.
            StartLocation.m_location.m_applyRandomDamage = true;
            StartLocation.m_location.m_exteriorRadius = 30f;

            // The house is made a child of the StartTemple location prefab rather than placed in
            // the world, so it is copied into every start location the zone system spawns from
            // that prefab. A later world load in the same session hands over that same prefab, so
            // the house is added only when it is not there yet.
            if (StartLocation.m_prefab.transform.Find("StarterHouse(Clone)") != null)
            {
                // Returning here keeps a second call from attaching a second house to the same
                // prefab.
                return;
            }
            // Unity's Instantiate with a parent names the copy with the suffix (Clone), which is
            // why the check above searches for StarterHouse(Clone). Renaming the prefab means
            // changing both strings.
            GameObject StarterHouse = Instantiate(PrefabManager.Instance.GetPrefab("StarterHouse"), StartLocation.m_prefab.transform);
            // localPosition is relative to the StartTemple prefab's transform, so the house moves
            // with each placed temple instead of sitting at one world point.
            StarterHouse.transform.localPosition = new Vector3(-30, 0, 0);
        }

        /// <summary>
        /// Builds a new piece, piece_ET, by cloning the vanilla piece_enchantingtable. Its cost is
        /// 8 WTwood, 20 Wood, 20 Stone and 2 EssenceT1, and it goes in the OdinsHammer table. This
        /// must wait for vanilla prefabs because the clone source is a game prefab.
        /// </summary>
        private void EnchantingTable()
        {
            PieceConfig ET = new PieceConfig();
            // The arguments are item, amount, amount per upgrade level (0 here) and recover. With
            // recover set to true, the materials are returned when the piece is removed.
            ET.AddRequirement(new RequirementConfig("WTwood", 8, 0, true));
            ET.AddRequirement(new RequirementConfig("Wood", 20, 0, true));
            ET.AddRequirement(new RequirementConfig("Stone", 20, 0, true));
            ET.AddRequirement(new RequirementConfig("EssenceT1", 2, 0, true));
            ET.PieceTable = "OdinsHammer";
            // The two-name CustomPiece constructor copies the existing piece named by the second
            // string under the first name. It then applies this config, whose requirements replace
            // the clone's cost.
            PieceManager.Instance.AddPiece(new CustomPiece("piece_ET", "piece_enchantingtable", ET));

        }
    }
}
