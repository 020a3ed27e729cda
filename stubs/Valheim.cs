// Plain stand-in for BepInEx 5, HarmonyX and Valheim
using System.Globalization;
using System.Reflection;
using BepInEx.Configuration;

namespace BepInEx
{
    public class BepInPlugin(string GUID, string Name, string Version) : Attribute
    {
        public string GUID = GUID;
    }

    public class BepInProcess(string ProcessName) : Attribute;

    public class BaseUnityPlugin
    {
        public ConfigFile Config;

        public BaseUnityPlugin()
        {
            Config = new(GetType().GetCustomAttribute<BepInPlugin>().GUID + ".cfg");
        }
    }
}

namespace BepInEx.Configuration
{
    public class ConfigFile(string path)
    {
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            // Ignores section and description and never writes the file, unlike BepInEx, which
            // keys entries under [section] headers and saves defaults to the cfg.
            var pair = File.Exists(path) ? File.ReadLines(path).Select(l => l.Split('=')).FirstOrDefault(p => p[0].Trim() == key) : null;
            return new() { Value = pair == null ? defaultValue : (T)Convert.ChangeType(pair[1].Trim(), typeof(T), CultureInfo.InvariantCulture) };
        }
    }

    public class ConfigEntry<T>
    {
        public T Value;
    }
}

namespace HarmonyLib
{
    public static class HarmonyX
    {
        extension(Harmony)
        {
            public static void CreateAndPatchAll(Type type)
            {
                new Harmony(type.FullName).CreateClassProcessor(type).Patch();
            }
        }
    }
}

public enum Biome { None, Meadows, BlackForest, Swamp }

public class MessageHud
{
    public static MessageHud instance = new();

    public void ShowBiomeFoundMsg(string text, bool playStinger)
    {
        // Prints to the console, tagging stinger requests, where Valheim shows the message on its
        // HUD.
        Console.WriteLine(playStinger ? text + " (stinger)" : text);
    }
}

public class Player
{
    Biome biome;

    void FixedUpdate()
    {
    }

    public void AddKnownBiome(Biome biome)
    {
    }

    public Biome GetCurrentBiome() => biome;

    // The host: loads the plug-in in args[0] as BepInEx does, then runs ticks (numbers) and biomes (names)
    public static void Main(string[] args)
    {
        var type = Assembly.LoadFrom(args[0]).GetTypes().First(t => t.IsSubclassOf(typeof(BepInEx.BaseUnityPlugin)));
        type.GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Activator.CreateInstance(type), null);
        var player = new Player();
        foreach (var arg in args.Skip(1))
        {
            if (int.TryParse(arg, out int ticks))
            {
                for (int i = 0; i < ticks; i++)
                {
                    player.FixedUpdate();
                }
            }
            else
            {
                player.biome = Enum.Parse<Biome>(arg);
                player.AddKnownBiome(player.biome);
            }
        }
    }
}
