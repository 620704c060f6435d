/*
 * Holds the add-in's spell-checker settings as static state: install and user folders, the
 * personal dictionary name and header, and Aspell options. Ignore, MaxSuggestions and
 * CurrentSuggType start from Properties.Settings.Default when the type initializes, and their
 * setters write back and save at once. AspellSettings builds a new option set from the current
 * fields on each call, so later changes appear on the next call. Two tables map the shown names of
 * suggestion modes to Aspell mode keys and back.
 */
using System;
using System.Reflection;
using System.Collections.Specialized;
using System.IO;

namespace COFWordAddIn
{
  class UserSettings
  {
    /// <summary>
    /// CodeBase is URI-style, so the folder may start with "file:\"; the trailing backslash lets
    /// later paths be concatenated directly.
    /// </summary>
    private static String installDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + "\\";
    /// <summary>
    /// The personal dictionary is looked up in the Personal subfolder of this path.
    /// </summary>
    private static String userDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\SSTeF\\COF\\";
    private static String personalDic = "aspell.friulian.pws";
    private static String personalDicHeader = "personal_ws-1.1 friulian";
    private static int maxSuggestions = Properties.Settings.Default.MaxSuggestions;
    private static int ignore = Properties.Settings.Default.Ignore;
    // Percorsi e risorse
    private static StringDictionary suggAlgorithmsValues = new StringDictionary();
    private static StringDictionary suggAlgorithmsKeys = new StringDictionary();
    // Percorso di installazione di COF
    public static String InstallDir
    {
      get { return installDir; }
    }
    // Percorso dell'utente (relativo a Documenti)
    public static String UserDir
    {
      get { return userDir; }
    }
    // Dizionario personale
    public static String PersonalDic
    {
      get { return personalDic; }
    }
    public static String PersonalDicHeader
    {
      get { return personalDicHeader; }
    }
    // Opzioni di Aspell
    public static StringDictionary AspellSettings()
    {
      StringDictionary aspellSettings = new StringDictionary();
      String dataDir;
      // "file:\" is six characters, so Substring(6) removes exactly that prefix: "file:\C:\COF\"
      // becomes "C:\COF\". A prefix found anywhere other than the start is left in place.
      int index = installDir.IndexOf("file:\\");
      // Se il percorso contiene il prefisso "file:\" non viene collegato al Dispositivo; altrimenti viene usato il dispositivo di installazione richiesto
      if (index == 0) dataDir = installDir.Substring(6); else dataDir = installDir;
      aspellSettings.Add("data-dir", dataDir + "data");
      aspellSettings.Add("dict-dir", dataDir + "dict");
      aspellSettings.Add("master", "friulian");
      aspellSettings.Add("ignore", Convert.ToString(ignore));
      aspellSettings.Add("personal", userDir + "Personal\\" + personalDic);
      // Takes the stored mode key such as "fast", not the shown name.
      aspellSettings.Add("sug-mode", currentSuggType);

      return aspellSettings;
    }
    public static int Ignore
    {
      get { return ignore; }
      set
      {
        // Only 0 to 9 are accepted; any other value is dropped without an error and nothing is
        // saved.
        if (value >= 0 && value < 10)
        {
          ignore = value;
          Properties.Settings.Default.Ignore = ignore;
          Properties.Settings.Default.Save();
        }
      }
    }
    public static int MaxSuggestions
    {
      get { return maxSuggestions; }
      set
      {
        // Only 1 to 19 are accepted; other values are ignored.
        if (value > 0 && value < 20)
        {
          maxSuggestions = value;
          Properties.Settings.Default.MaxSuggestions = maxSuggestions;
          Properties.Settings.Default.Save();
        }
      }
    }
    // Algoritmi di suggerimento
    // Valori nella lingua in uso, e corrispondenti chiavi "informatiche"
    public static StringDictionary SuggAlgorithmsValues
    {
      get
      {
        // Filled on first read; the Count check stops a second Add of the same key, which would
        // throw.
        if (suggAlgorithmsValues.Count == 0)
        {
          suggAlgorithmsValues.Add("veloce", "fast");
          suggAlgorithmsValues.Add("normâl", "normal");
          suggAlgorithmsValues.Add("principiants", "bad-spellers");
        }
        return suggAlgorithmsValues;
      }
    }
    // Chiavi "informatiche", e corrispondenti valori esposti nella lingua in uso
    public static StringDictionary SuggAlgorithmsKeys
    {
      get
      {
        if (suggAlgorithmsKeys.Count == 0)
        {
          suggAlgorithmsKeys.Add("fast", "veloce");
          suggAlgorithmsKeys.Add("normal", "normâl");
          suggAlgorithmsKeys.Add("bad-spellers", "principiants");
        }
        return suggAlgorithmsKeys;
      }
    }
    // Algoritmo corrente ("fast", "normal", "bad-spellers")
    private static String currentSuggType = Properties.Settings.Default.CurrentSuggType;
    public static string CurrentSuggType
    {
      get { return currentSuggType; }
      set
      {
        // Not checked against the known keys, so any string is saved and later sent as sug-mode.
        currentSuggType = value;
        Properties.Settings.Default.CurrentSuggType = currentSuggType;
        Properties.Settings.Default.Save();
      }
    }
    /// <summary>
    /// Returns the shown names, such as "veloce"; StringDictionary is hash-based, so their order
    /// need not match the order in which they were added.
    /// </summary>
    public static StringCollection CurrentSuggTypeVoices()
    {
      StringCollection suggTypeVoices = new StringCollection();
      foreach (System.Collections.DictionaryEntry item in SuggAlgorithmsValues)
      {
        suggTypeVoices.Add(item.Key.ToString());
      }
      return suggTypeVoices;
    }

  }
}
