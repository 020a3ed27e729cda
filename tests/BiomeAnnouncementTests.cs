/// <summary>
/// Runs the plug-in through the stub host with the sound setting false, entering Meadows, Swamp,
/// None and BlackForest 300 ticks apart, and expects only Meadows and BlackForest printed, neither
/// tagged as a stinger.
/// </summary>
[TestClass]
public class BiomeAnnouncementTests
{
    [TestMethod]
    public void ShowsBiomesAfterCooldownButNotNone()
    {
        File.WriteAllText("Biome_Anouncement.cfg", "Enable Biome Announcement Sound = false");
        var output = new StringWriter { NewLine = "\n" };
        Console.SetOut(output);
        Player.Main([typeof(Biome_Anouncements.BiomeAnnouncement).Assembly.Location, "Meadows", "300", "Swamp", "300", "None", "300", "BlackForest"]);
        Assert.AreEqual("Meadows\nBlackForest\n", output.ToString());
    }
}
