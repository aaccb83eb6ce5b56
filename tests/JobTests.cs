/*
 * Starts the plug-in once, as its host would, and checks what the managers then hold, with one
 * test per job. The static constructor adds the plug-in as a component and records the piece count
 * right after Awake. It then runs one menu start and two world loads of the same location while
 * console output goes into a buffer. Every test reads that shared manager state and the buffer, so
 * the tests rely on the single run and not on each other's order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx;
using Jotunn.Configs;
using Jotunn.Entities;
using Jotunn.Managers;
using UnityEngine;
using Xunit;

namespace EpicValheim.Tests
{
    /// <summary>
    /// One test for each job of the plug-in, started once as its host starts it: the loader adds it
    /// as a component, then one menu start and two world loads with the game's own names.
    /// </summary>
    public class JobTests
    {
        private static readonly string Printed;
        private static readonly int PiecesAfterAwake;

        static JobTests()
        {
            // Logger writes errors to Console, so redirecting Console.Out lets Printed hold every
            // error from the whole start; the old writer is restored afterwards so that later
            // output still reaches the console.
            TextWriter console = Console.Out;
            StringWriter printed = new StringWriter();
            Console.SetOut(printed);
            Type plugin = Assembly.Load("EpicValheim").GetTypes().Single(type => type.GetCustomAttribute<BepInPlugin>() != null);
            new GameObject("BepInEx").AddComponent(plugin);
            // This count is taken before MenuStart: CustomPiece's copying constructor finds no
            // base prefab until Game.Prefabs is filled, so the enchanting table copy is not among
            // these 27.
            PiecesAfterAwake = PieceManager.Instance.Pieces.Count;
            Game.MenuStart(new[]
            {
                "Wood", "Stone", "Flint", "LeatherScraps", "ElderBark", "TrophyDeer", "AncientSeed", "WitheredBone",
                "DragonEgg", "Bronze", "Iron", "Silver", "piece_workbench", "piece_cauldron", "piece_enchantingtable",
                "smelter", "fermenter"
            });
            // WorldLoad reuses the ZoneLocation already held for a name, so the second load works
            // on the same StartTemple prefab; the child-count test checks it still has exactly one
            // child.
            Game.WorldLoad(new[] { "StartTemple" });
            // A second world in the same session.
            Game.WorldLoad(new[] { "StartTemple" });
            Console.SetOut(console);
            Printed = printed.ToString();
        }

        private static string Requirements(IEnumerable<RequirementConfig> requirements)
        {
            return string.Join(" + ", requirements.Select(requirement => $"{requirement.Amount} {requirement.Item}"));
        }

        /// <summary>
        /// Single throws unless exactly one registered item has that prefab name; a blank station
        /// prints as "at " with nothing after it, as in "1 WTS -&gt; 3 at ".
        /// </summary>
        private static string Recipe(string item)
        {
            ItemConfig recipe = ItemManager.Instance.Items.Single(custom => custom.Prefab.name == item).Config;
            return $"{Requirements(recipe.Requirements)} -> {recipe.Amount} at {recipe.CraftingStation}";
        }

        /// <summary>
        /// ProducedItems is null for a config that is not a fermenter one, so a smelter line ends
        /// in a bare comma: "PMstone -&gt; PMingot, ".
        /// </summary>
        private static IEnumerable<string> Conversions(string station)
        {
            return ItemManager.Instance.ItemConversions.Select(conversion => conversion.Config)
                .Where(config => config.Station == station)
                .Select(config => $"{config.FromItem} -> {config.ToItem}, {(config as FermenterConversionConfig)?.ProducedItems}");
        }

        [Fact]
        public void StartRegistersAllContentFromTheBundle()
        {
            // An empty Printed means no manager refused anything and no name was reported as not
            // found during the start.
            Assert.Equal("", Printed);
            Assert.Equal(72, ItemManager.Instance.Items.Count);
            Assert.Equal(27, PiecesAfterAwake);
            Assert.Equal(13, PrefabManager.Instance.Prefabs.Count);
            Assert.Equal(10, ZoneManager.Instance.Locations.Count);
            Assert.Equal(10, ItemManager.Instance.ItemConversions.Count);
        }

        [Fact]
        public void CraftingRecipesResolveWithTheirFigures()
        {
            // Of the 72 items, 47 carry a recipe; the other 25 have a null Config.
            Assert.Equal(47, ItemManager.Instance.Items.Count(item => item.Config != null));
            Assert.Equal("1 WTS -> 3 at ", Recipe("WTSshard"));
            Assert.Equal("1 WTwood + 1 PMstone -> 1 at ", Recipe("OdinsHammer"));
            Assert.Equal("1 DragonEgg + 33 EssenceT4 -> 1 at piece_IT", Recipe("TokenT4"));
            Assert.Equal("2 T2UKLA + 10 WTSliquid -> 5 at piece_IT", Recipe("EVbomb2"));
            Assert.Equal("2 WTSliquid + 10 EssenceT2 -> 1 at piece_cauldron", Recipe("MBeitr2"));
            // The station is an empty string rather than null, which the menu start's name check
            // skips just as it skips null.
            Assert.Equal("", ItemManager.Instance.Items.Single(item => item.Prefab.name == "T1UKW").Config.CraftingStation);
            Assert.DoesNotContain("not found", Printed);
        }

        [Fact]
        public void OdinsHammerHoldsTheStationsYggwoodAndTraps()
        {
            List<string> pieces = PieceManager.Instance.Pieces.Where(piece => piece.Config.PieceTable == "OdinsHammer")
                .Select(piece => piece.Prefab.name).ToList();
            Assert.Equal(new[] { "piece_IT", "piece_OF" }, pieces.Take(2));
            Assert.Equal(22, pieces.Count(name => name.StartsWith("yggwood")));
            // Skip(24) leaves the last four names, so the hammer's table holds 28 pieces, and the
            // piece_ET copy made at the menu start comes last.
            Assert.Equal(new[] { "EVtrap2", "EVtrap3", "EVtrap4", "piece_ET" }, pieces.Skip(24));
            // GetPrefab searches registered items before pieces and the game's prefabs, so this
            // finds the hammer's own item prefab.
            Assert.Equal("OdinsHammer", PrefabManager.Instance.GetPrefab("OdinsHammer").name);
        }

        [Fact]
        public void SmelterTurnsPMstoneIntoPMingot()
        {
            Assert.Equal(new[] { "PMstone -> PMingot, " }, Conversions("smelter"));
        }

        [Fact]
        public void FermenterTurnsEachCauldronBaseOfTiersTwoToFour()
        {
            Assert.Equal(new[]
            {
                "MBeitr2 -> Meitr2, 1", "MBeitr3 -> Meitr3, 1", "MBeitr4 -> Meitr4, 1",
                "MBhp2 -> Mhp2, 1", "MBhp3 -> Mhp3, 1", "MBhp4 -> Mhp4, 1",
                "MBres2 -> Mres2, 1", "MBres3 -> Mres3, 1", "MBres4 -> Mres4, 1"
            }, Conversions("fermenter"));
        }

        [Fact]
        public void WorldContentIsRegistered()
        {
            Assert.Equal(new[]
            {
                "WTT1", "WTT2", "WTT3", "WTT4", "BoarAltar", "AbandonedCave", "EikthyrnirEV", "GDKingEV",
                "offeraltar_bonemassEV", "DragonqueenEV"
            }, ZoneManager.Instance.Locations.Select(location => location.Prefab.name));
            Assert.All(ZoneManager.Instance.Locations, location => Assert.NotNull(location.Config));
            Assert.Equal(new[]
            {
                "CaveChest", "EVVegT1", "EVVegT2", "EVVegT3", "EVVegT4", "HugeRootEV", "PMPpickable", "PMSpickable",
                "PMvein", "SHbed", "SHchest", "StarterHouse", "WTSpickable"
            }, PrefabManager.Instance.Prefabs.Select(prefab => prefab.Prefab.name).OrderBy(name => name, StringComparer.Ordinal));
        }

        [Fact]
        public void WorldLoadPutsTheStarterHouseUnderStartTemple()
        {
            ZoneSystem.ZoneLocation start = ZoneManager.Instance.GetZoneLocation("StartTemple");
            // A new ZoneLocation starts with false and 0, so these values were set on the game's
            // StartTemple during a world load.
            Assert.True(start.m_location.m_applyRandomDamage);
            Assert.Equal(30f, start.m_location.m_exteriorRadius);
            Assert.Equal(1, start.m_prefab.transform.childCount);
            Transform house = start.m_prefab.transform.GetChild(0);
            // Instantiate names a copy NAME(Clone), so this child is a copy of the registered
            // StarterHouse placed under the location's prefab.
            Assert.Equal("StarterHouse(Clone)", house.gameObject.name);
            Assert.Equal(new Vector3(-30, 0, 0), house.localPosition);
        }

        [Fact]
        public void MenuStartAddsTheEnchantingTableCopy()
        {
            CustomPiece table = PieceManager.Instance.Pieces.Single(piece => piece.Prefab.name == "piece_ET");
            Assert.Equal("OdinsHammer", table.Config.PieceTable);
            // Its absence from Game.Prefabs shows the piece is a new copy, not the game's
            // piece_enchantingtable itself.
            Assert.DoesNotContain(table.Prefab, Game.Prefabs);
            Assert.Equal("8 WTwood + 20 Wood + 20 Stone + 2 EssenceT1", Requirements(table.Config.Requirements));
            Assert.All(table.Config.Requirements, requirement => Assert.True(requirement.Recover));
        }
    }
}
