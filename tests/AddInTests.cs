/*
 * Tests how UserSettings builds the Aspell options and guards its stored values, and checks that
 * add-in startup and shutdown run with those settings. The setter tests write to the persisted
 * settings, so each one saves the old value and restores it in finally. Reload rereads the store,
 * which shows which write actually stuck.
 */
using System;
using System.IO;
using System.Linq;
using COFWordAddIn;
using Xunit;
using Impostazioni = COFWordAddIn.Properties.Settings;

public class AddInTests
{
  [Fact]
  public void AspellSettingsComeFromTheirSources()
  {
    var opzioni = UserSettings.AspellSettings();
    // There are six keys; the other two, ignore and sug-mode, are checked in the tests below.
    Assert.Equal(6, opzioni.Count);
    Assert.Equal(UserSettings.InstallDir + "data", opzioni["data-dir"]);
    Assert.Equal(UserSettings.InstallDir + "dict", opzioni["dict-dir"]);
    Assert.Equal("friulian", opzioni["master"]);
    Assert.Equal(UserSettings.UserDir + "Personal\\" + UserSettings.PersonalDic, opzioni["personal"]);
  }

  [Fact]
  public void IgnoreKeepsOnlyZeroToNine()
  {
    int prima = UserSettings.Ignore;
    try
    {
      UserSettings.Ignore = 7;
      // Both 10 and -1 fall outside the accepted range, so after Reload the stored value must
      // still be the 7 written first.
      UserSettings.Ignore = 10;
      UserSettings.Ignore = -1;
      Impostazioni.Default.Reload();
      Assert.Equal(7, Impostazioni.Default.Ignore);
      Assert.Equal("7", UserSettings.AspellSettings()["ignore"]);
    }
    finally { UserSettings.Ignore = prima; }
  }

  [Fact]
  public void MaxSuggestionsKeepsOnlyOneToNineteen()
  {
    int prima = UserSettings.MaxSuggestions;
    try
    {
      UserSettings.MaxSuggestions = 19;
      UserSettings.MaxSuggestions = 0;
      UserSettings.MaxSuggestions = 20;
      Impostazioni.Default.Reload();
      Assert.Equal(19, Impostazioni.Default.MaxSuggestions);
      Assert.Equal(19, UserSettings.MaxSuggestions);
    }
    finally { UserSettings.MaxSuggestions = prima; }
  }

  [Fact]
  public void SuggestionAlgorithmBecomesSugMode()
  {
    var voci = UserSettings.CurrentSuggTypeVoices().Cast<string>();
    // The three display labels map to Aspell's sug-mode names, and SuggAlgorithmsKeys must map
    // each name back to its label.
    Assert.Equal(new[] { "normâl", "principiants", "veloce" }, voci.OrderBy(v => v));
    Assert.Equal(new[] { "bad-spellers", "fast", "normal" }, voci.Select(v => UserSettings.SuggAlgorithmsValues[v]).OrderBy(k => k));
    Assert.All(voci, v => Assert.Equal(v, UserSettings.SuggAlgorithmsKeys[UserSettings.SuggAlgorithmsValues[v]]));
    string prima = UserSettings.CurrentSuggType;
    try
    {
      UserSettings.CurrentSuggType = "bad-spellers";
      Impostazioni.Default.Reload();
      Assert.Equal("bad-spellers", Impostazioni.Default.CurrentSuggType);
      Assert.Equal("bad-spellers", UserSettings.AspellSettings()["sug-mode"]);
    }
    finally { UserSettings.CurrentSuggType = prima; }
  }

  [Fact]
  public void StartupOpensTheSpellerWithTheUserSettings()
  {
    StringWriter uscita = new StringWriter();
    TextWriter console = Console.Out;
    Console.SetOut(uscita);
    ThisAddIn addIn = new ThisAddIn();
    addIn.ThisAddIn_Startup(null, EventArgs.Empty);
    addIn.ThisAddIn_Shutdown(null, EventArgs.Empty);
    Console.SetOut(console);
    // Output written while the speller opens is captured, and it must mention the friulian
    // dictionary path under dict-dir.
    Assert.Contains(UserSettings.AspellSettings()["dict-dir"] + "/friulian", uscita.ToString());
  }
}
