using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;

namespace Biome_Anouncements
{
    // Specify BepInEx
    [BepInPlugin("Biome_Anouncement", "BiomeAnouncements Plug-In", "1.1.2")]
    [BepInProcess("Valheim.exe")]

    public class BiomeAnnouncement : BaseUnityPlugin // BaseUnityPlugin is the new base class for Plugins in BepInEx 5.0
    {
        public static ConfigEntry<bool> modActive;
        public static ConfigEntry<bool> AnnouncementSoundActive;
        public static ConfigEntry<float> cooldown;
        /// <summary>
        /// Starts above the default cooldown of 500, so the first biome reached after loading is
        /// announced at once.
        /// </summary>
        public static float counter = 1000f;
        public static ConfigEntry<float> yAmount;    // Value from 0f - 1f for where the Messages appears

        private void Awake()
        {   // a function BepInEx calls once the mod is loaded, binds the config entries and applies the patches
            modActive = Config.Bind("Mod", "Enable Biome Announcement New Biomes Still Show Up", true, "Enable Biome Announcement");
            cooldown = Config.Bind("Mod", "Cooldown until New Biome Message Pops Up", 500f, "Time Delay until New Biome Message Pops Up");
            yAmount = Config.Bind("Mod", "Where does the message appear, 0-1", 0.7f, "Where does the message appear");
            AnnouncementSoundActive = Config.Bind("Sound", "Enable Biome Announcement Sound", true, "Enable Biome Announcement Sound");
            Harmony.CreateAndPatchAll(typeof(BiomeAnnouncement));   // CreateAndPatchAll will use the Harmony patches of the given type to create the patches.
        }

        /// <summary>
        /// Runs on every Player's FixedUpdate, so the cooldown counts physics ticks, not seconds,
        /// and more players make it elapse faster.
        /// </summary>
        [HarmonyPatch(typeof(Player), "FixedUpdate"), HarmonyPrefix]
        public static void updatePrefix()
        {   // counts update cycles of the function, used as a delay
            counter = counter + 1f;
        }

        [HarmonyPatch(typeof(Player), "AddKnownBiome"), HarmonyPrefix]
        public static void biomePrefix(Player __instance)    // Broadcast's a "Now enetering a new biome" Message
        {
            string name = __instance.GetCurrentBiome().ToString();
            // The comparison is strict: with cooldown 500, the 501st tick is the first that may
            // announce.
            if (modActive.Value && counter > cooldown.Value && name != "None") // Only once the cooldown has passed, Filters "None" and Broadcasts message
            {                                                               // of which the sound can be enabled
                MessageHud.instance.ShowBiomeFoundMsg(name, AnnouncementSoundActive.Value);
                // Reset only when a message is shown; suppressed biomes leave the count running.
                counter = 0;
            }
        }
    }
}
