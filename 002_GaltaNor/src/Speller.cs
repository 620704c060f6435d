/*
 * Wraps the Aspell C library, called through UnmanagedFunctions, as a spell checker. The
 * constructor builds an Aspell config from a string dictionary of options, filling a default for
 * each missing key. It then creates a native speller from that config and frees the config. If
 * creation fails, the speller pointer stays null and the error message is kept for GetLastError.
 * Check, Suggestions, AddToSession and AddToPersonal all pass that shared native pointer, and
 * Dispose releases it.
 */
using System;
using System.Collections.Specialized;

namespace GaltaNor
{
	public class Speller:IDisposable
	{
		#region attributi
		/// <summary>
		/// Native Aspell speller handle; null when construction failed.
		/// </summary>
		unsafe void* spellChecker;
		string lastError;
		#endregion

		#region costruttore/distruttore e helpers costruiti a mano

		/// <summary>
		/// Only the keys data-dir, master, dict-dir, ignore, personal and sug-mode are read; other
		/// keys are ignored. The default data-dir and dict-dir are the data and dict subfolders
		/// beside the executing assembly.
		/// </summary>
		unsafe public Speller(System.Collections.Specialized.StringDictionary parametri)
		{
			spellChecker=null;
			lastError="";
			void* sc=UnmanagedFunctions.new_aspell_config();
			if (parametri.ContainsKey("data-dir"))
				UnmanagedFunctions.aspell_config_replace(sc,"data-dir",parametri["data-dir"]);
			else
				UnmanagedFunctions.aspell_config_replace(sc,"data-dir",System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)+@"\data");	
			if (parametri.ContainsKey("master"))
				UnmanagedFunctions.aspell_config_replace(sc,"master",parametri["master"]);
			else
				UnmanagedFunctions.aspell_config_replace(sc,"master","friulian");
			if (parametri.ContainsKey("dict-dir"))
				UnmanagedFunctions.aspell_config_replace(sc,"dict-dir",parametri["dict-dir"]);
			else
				UnmanagedFunctions.aspell_config_replace(sc,"dict-dir",System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)+@"\dict");	
			if (parametri.ContainsKey("ignore"))
				UnmanagedFunctions.aspell_config_replace(sc,"ignore",parametri["ignore"]);
			else
				UnmanagedFunctions.aspell_config_replace(sc,"ignore","0");	
			if (parametri.ContainsKey("personal"))
				UnmanagedFunctions.aspell_config_replace(sc,"personal",parametri["personal"]);
			else
				UnmanagedFunctions.aspell_config_replace(sc,"personal",System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal)+@"\RalvaRex\COF\Personal\aspell.friulian.pws");	
			if (parametri.ContainsKey("sug-mode"))
				UnmanagedFunctions.aspell_config_replace(sc,"sug-mode",parametri["sug-mode"]);
			else
				UnmanagedFunctions.aspell_config_replace(sc,"sug-mode","fast");	
			// The returned object may carry an error. Error number 0 means success, and only then
			// is it converted to a speller.
			void* possible_err=UnmanagedFunctions.new_aspell_speller(sc);
			uint err=UnmanagedFunctions.aspell_error_number(possible_err);
			if (err!=0)
			{
				lastError=new string(UnmanagedFunctions.aspell_error_message(possible_err));
				UnmanagedFunctions.delete_aspell_can_have_error(possible_err);
			}
			else
			{
				spellChecker=UnmanagedFunctions.to_aspell_speller(possible_err);
				lastError="";
			}
			if (lastError!="")
				Console.WriteLine(lastError);
			// The config is deleted on both the success and the failure path, after the speller
			// has been created from it.
			UnmanagedFunctions.delete_aspell_config(sc);
		}

		unsafe void ReleaseSpeller()
		{
			UnmanagedFunctions.delete_aspell_speller(spellChecker);
		}

		unsafe public void AddToPersonal(string parola)
		{
			// A zero return means failure. On success the word lists are saved at once, so the
			// word is written to the personal file.
			int er=UnmanagedFunctions.aspell_speller_add_to_personal(spellChecker,parola,parola.Length);
			if (er==0)
				throw new Exception("Impossibile aggiungere la parola al dizionario!");
			er=UnmanagedFunctions.aspell_speller_save_all_word_lists(spellChecker);
			if (er==0)
				throw new Exception("Impossibile salvare i dizionari!");
		}

		unsafe public void AddToSession(string parola)
		{
			UnmanagedFunctions.aspell_speller_add_to_session(spellChecker,parola,parola.Length);	
		}

		unsafe public bool Check(string parola)
		{			
			// Only a native result of exactly 1 counts as correct; 0 or any other value gives
			// false.
			return (1==UnmanagedFunctions.aspell_speller_check(spellChecker,parola,parola.Length));
		}

		public string GetLastError()
		{
			return lastError;
		}

		unsafe public StringCollection Suggestions(string s)
		{
			StringCollection ris=new StringCollection();
			string suggerimento;

			void* possibilita=UnmanagedFunctions.aspell_speller_suggest(spellChecker,s,s.Length);
			if (possibilita!=null)
			{
				void* elementi=UnmanagedFunctions.aspell_word_list_elements(possibilita);
				try
				{
					while(true)
					{
						// A null or empty native string becomes an empty string, which ends the
						// loop.
						suggerimento=new string(UnmanagedFunctions.aspell_string_enumeration_next(elementi));
						if (suggerimento!="") 
							ris.Add(suggerimento);
						else
							break;
					}
				}
				catch(Exception e)
				{
					// An exception during enumeration is printed, and the suggestions gathered so
					// far are still returned.
					Console.WriteLine(e.StackTrace,e.Message);
				}
				UnmanagedFunctions.delete_aspell_string_enumeration(elementi);
				return ris;
			}
			else
				return ris;
		}

		#endregion

		#region implementazione Dispose

		unsafe protected virtual void Dispose(bool disposing)
		{
			// The speller is freed only on the explicit Dispose path.
			if (disposing)
			{
				UnmanagedFunctions.delete_aspell_speller(spellChecker);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		#endregion
	}
}
