/*
 * Exercises Speller against the friulian dictionary placed beside the test binary. Each test gets
 * a personal word list path in a fresh temporary folder, so tests never share saved words.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using GaltaNor;
using Xunit;

public class SpellerTests
{
  static string Nuovo() => Path.Combine(Directory.CreateTempSubdirectory().FullName, "aspell.friulian.pws");

  static Speller Apri(string personal, string chiave = "master", string valore = "friulian")
  {
    StringDictionary opzioni = new StringDictionary();
    opzioni.Add("data-dir", AppContext.BaseDirectory + "data");
    opzioni.Add("dict-dir", AppContext.BaseDirectory + "dict");
    opzioni.Add("personal", personal);
    // The indexer replaces an existing key where Add would throw, so a test can override dict-dir
    // as well as add a new option such as ignore.
    opzioni[chiave] = valore;
    return new Speller(opzioni);
  }

  [Fact]
  public void CheckAndSuggestions()
  {
    using Speller speller = Apri(Nuovo());
    Assert.True(speller.Check("cjase"));
    Assert.True(speller.Check("gnûf"));
    Assert.False(speller.Check("cjasa"));
    Assert.True(speller.Suggestions("cjasa").Contains("cjase"));
    Assert.True(speller.Suggestions("gnuf").Contains("gnûf"));
  }

  [Fact]
  public void AddToPersonalSavesTheWord()
  {
    string personal = Nuovo();
    using (Speller speller = Apri(personal))
    {
      speller.AddToPersonal("ûfs");
      Assert.Equal("Impossibile aggiungere la parola al dizionario!", Assert.Throws<Exception>(() => speller.AddToPersonal("")).Message);
    }
    // Reopening with the same path shows the added word was kept in the file, and the file's
    // header names the friulian language.
    using (Speller speller = Apri(personal))
      Assert.True(speller.Check("ûfs"));
    Assert.StartsWith("personal_ws-1.1 friulian", File.ReadAllText(personal));
  }

  [Fact]
  public void AddToSessionLastsOnlyForThisSpeller()
  {
    using (Speller speller = Apri(Nuovo()))
    {
      speller.AddToSession("blec");
      Assert.True(speller.Check("blec"));
    }
    using (Speller speller = Apri(Nuovo()))
      Assert.False(speller.Check("blec"));
  }

  [Fact]
  public void FailedOpenKeepsTheError()
  {
    string vuota = Directory.CreateTempSubdirectory().FullName;
    using Speller speller = Apri(Nuovo(), "dict-dir", vuota);
    // Opening with an empty dictionary folder does not throw; the failure text is kept for
    // GetLastError and names the missing dictionary path.
    Assert.Contains(vuota + "/friulian", speller.GetLastError());
  }

  [Fact]
  public void IgnoreLetsShortWordsPass()
  {
    using (Speller speller = Apri(Nuovo()))
      Assert.False(speller.Check("xyz"));
    // With ignore set to 3, the same three-letter word that failed above now passes.
    using (Speller speller = Apri(Nuovo(), "ignore", "3"))
      Assert.True(speller.Check("xyz"));
  }
}
