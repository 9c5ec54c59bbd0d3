/*
 * Checks how the mod starts up and how its settings page behaves, using the shared host, log and
 * `Options` that the `ModTest` base provides. Startup is checked twice: once with the ModSettings
 * dependency present, and once with its dll moved aside so that no settings page is added. The
 * settings file is written, read back and deleted within each test so no saved value carries over.
 * The remaining tests flip one option through `ChangeField`, then check either which rows become
 * visible or what `Confirm` applies to the game.
 */
using System.IO;
using System.Text.Json;
using Il2Cpp;
using MelonLoader;
using ModSettings;
using Xunit;

namespace CompositeModLittle.Tests;

public class StartTests : ModTest
{
    [Fact]
    public void Start_ChecksModSettings_RegistersThePage_AndListsGearNames()
    {
        // The whole host log is captured once, so each assertion below looks for its own message
        // anywhere in the startup output.
        string log = Host.Log.ToString();
        Assert.Contains("已安装依赖MOD: ModSettings [v1.8.1]", log);
        Assert.Contains("MOD设置初始化完成！", log);
        // The registered page must be the same object as `Settings.options`, not just a page that
        // shares its title.
        Assert.Contains(JsonModSettings.Pages, p => p.PageName == "多项参数修改MOD ( v1.3.1 )" && p == Settings.options);
        Assert.Equal(5, GearItemName.Instance.GetList(GearItemType.Weapon).Count);
    }

    [Fact]
    public void Start_WithoutModSettingsOrWithAnOldOne_AddsNoPage()
    {
        string dll = Path.Combine(MelonStartup.ModsDirectory, "ModSettings.dll");
        int pages = JsonModSettings.Pages.Count;
        // Renaming the dll hides the dependency from the check. The `finally` below puts it back
        // even if initialization throws, so later tests still find it.
        File.Move(dll, dll + ".off");
        try
        {
            CompositeModImp.Initialization();
        }
        finally
        {
            File.Move(dll + ".off", dll);
        }
        Assert.Contains("未发现依赖MOD: ModSettings.dll", Host.Log.ToString());
        // An unchanged page count shows that initialization without the dependency registered
        // nothing.
        Assert.Equal(pages, JsonModSettings.Pages.Count);

        Assert.False(Debugger.ModFileCheck("ModSettings.dll", "1.9.0.0", Debugger.ModFileType.Dependence));
        Assert.Contains("依赖MOD: ModSettings.dll 版本过低", Host.Log.ToString());
    }

    [Fact]
    public void SavedSettings_AreReadAtStart_AndConfirmWritesThem()
    {
        // Only `itemWeight` is saved here, so the file proves the value is read at start rather
        // than taken from a default.
        File.WriteAllText(Host.SettingsFile, "{ \"itemWeight\": 5 }");
        try
        {
            Settings.Init();
            Assert.Equal(5, Settings.options.itemWeight);

            Settings.options.ChangeField("playerDamage", 7);
            // `Confirm` writes the whole option set. The saved JSON therefore holds both the new
            // `playerDamage` of 7 and the `itemWeight` of 5 that was loaded earlier.
            Settings.options.Confirm();
            using JsonDocument saved = JsonDocument.Parse(File.ReadAllText(Host.SettingsFile));
            Assert.Equal(7, saved.RootElement.GetProperty("playerDamage").GetInt32());
            Assert.Equal(5, saved.RootElement.GetProperty("itemWeight").GetInt32());
        }
        finally
        {
            File.Delete(Host.SettingsFile);
        }
    }

    [Theory]
    [InlineData("flyMode", new[] { "enterFlyModeKeyCode" })]
    [InlineData("showPlayerInfo", new[] { "showPlayerInfoKeyCode" })]
    [InlineData("itemCanAddAndDel", new[] { "addItemKeyCode", "addItemNum", "delItemKeyCode", "delItemNum", "setItemHPMaxKeyCode" })]
    [InlineData("getEventAfterKilling", new[] { "notOnlyPredator", "spawnGearChance", "spawnAiChance" })]
    public void ChangingAnOption_ShowsOrHidesItsRows(string option, string[] rows)
    {
        // Each row must be shown after its option is set to true and hidden again after it is set
        // to false.
        Options.ChangeField(option, true);
        Assert.All(rows, row => Assert.True(Options.IsFieldVisible(row)));
        Options.ChangeField(option, false);
        Assert.All(rows, row => Assert.False(Options.IsFieldVisible(row)));
    }

    [Fact]
    public void ConfirmWithGodMode_CuresAfflictions()
    {
        // `Confirm` saves the settings file, so it is removed both before and after to leave no
        // state for other tests.
        File.Delete(Host.SettingsFile);
        GameManager.GetConditionComponent().m_Afflictions.Add("Hypothermia");
        Options.ChangeField("godMode", true);
        Options.Confirm();
        Assert.False(GameManager.GetConditionComponent().HasAffliction());
        File.Delete(Host.SettingsFile);
    }

    [Fact]
    public void ConfirmWithUnlockAllFeats_UnlocksEveryFeat()
    {
        // Clearing the feats first means exactly the two added feats are checked.
        FeatsManager.m_Feats.Clear();
        FeatsManager.m_Feats.Add(new Feat { m_Name = "BookSmarts" });
        FeatsManager.m_Feats.Add(new Feat { m_Name = "ColdFusion" });
        Options.ChangeField("unlockAllFeats", true);
        Options.Confirm();
        Assert.All(FeatsManager.m_Feats, f => Assert.True(f.m_Unlocked));
        File.Delete(Host.SettingsFile);
    }
}
