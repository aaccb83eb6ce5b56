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

namespace Example
{
    /// <summary>
    /// Plays the host's part: the loader starts the plug-in, the game hands over its own prefabs at
    /// a menu start and its locations at a world load, and what the game then holds is printed.
    /// </summary>
    internal static class Program
    {
        private const string Location = "location ";

        /// <summary>
        /// Reads the game's names from game.txt beside the program, or from the file given.
        /// </summary>
        private static void Main(string[] args)
        {
            string path = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "game.txt");
            string[] names = File.ReadAllLines(path).Select(line => line.Trim()).Where(line => line.Length > 0).ToArray();

            // The loader finds the class marked [BepInPlugin] and adds it as a component.
            Type plugin = Assembly.Load("EpicValheim").GetTypes().Single(type => type.GetCustomAttribute<BepInPlugin>() != null);
            new GameObject("BepInEx").AddComponent(plugin);
            Game.MenuStart(names.Where(name => !name.StartsWith(Location)));
            Game.WorldLoad(names.Where(name => name.StartsWith(Location)).Select(name => name.Substring(Location.Length)));

            Console.WriteLine($"Items ({ItemManager.Instance.Items.Count}):");
            foreach (CustomItem item in ItemManager.Instance.Items)
            {
                ItemConfig recipe = item.Config;
                Console.WriteLine(recipe == null ? $"  {item.Prefab.name}: no recipe"
                    : $"  {item.Prefab.name}: {Requirements(recipe.Requirements)} -> {recipe.Amount}, "
                    + (string.IsNullOrEmpty(recipe.CraftingStation) ? "no station" : "at " + recipe.CraftingStation));
            }
            Console.WriteLine($"Piece tables ({PieceManager.Instance.Pieces.Count} pieces):");
            foreach (IGrouping<string, CustomPiece> table in PieceManager.Instance.Pieces.GroupBy(piece => piece.Config.PieceTable))
            {
                Console.WriteLine($"  {table.Key}: {string.Join(", ", table.Select(piece => piece.Prefab.name))}");
                foreach (CustomPiece piece in table.Where(piece => piece.Config.Requirements.Count > 0))
                {
                    Console.WriteLine($"    {piece.Prefab.name}: {Requirements(piece.Config.Requirements)}");
                }
            }
            Console.WriteLine($"Conversions ({ItemManager.Instance.ItemConversions.Count}):");
            foreach (ConversionConfig conversion in ItemManager.Instance.ItemConversions.Select(conversion => conversion.Config))
            {
                int count = (conversion as FermenterConversionConfig)?.ProducedItems ?? 1;
                Console.WriteLine($"  {conversion.Station}: {conversion.FromItem} -> {conversion.ToItem}, {count}");
            }
            Console.WriteLine($"Prefabs ({PrefabManager.Instance.Prefabs.Count}): "
                + string.Join(", ", PrefabManager.Instance.Prefabs.Select(prefab => prefab.Prefab.name)));
            Console.WriteLine($"Custom locations ({ZoneManager.Instance.Locations.Count}): "
                + string.Join(", ", ZoneManager.Instance.Locations.Select(location => location.Prefab.name)));
            Console.WriteLine("Game locations:");
            foreach (ZoneSystem.ZoneLocation location in Game.Locations)
            {
                Transform prefab = location.m_prefab.transform;
                IEnumerable<string> children = Enumerable.Range(0, prefab.childCount).Select(prefab.GetChild)
                    .Select(child => $"{child.gameObject.name} at {child.localPosition}");
                Console.WriteLine($"  {location.m_prefabName}: random damage {location.m_location.m_applyRandomDamage}, "
                    + $"exterior radius {location.m_location.m_exteriorRadius}, children: {string.Join(", ", children)}");
            }
        }

        /// <summary>
        /// Lists requirements as amount and item, marking those given back when a piece is removed.
        /// </summary>
        private static string Requirements(List<RequirementConfig> requirements)
        {
            return string.Join(" + ", requirements.Select(requirement =>
                $"{requirement.Amount} {requirement.Item}" + (requirement.Recover ? " (given back)" : "")));
        }
    }
}
