/*
 * Binds the GNU Aspell C library through P/Invoke and exposes most entry points under their Aspell
 * names. Config creation and the four calls that take a word go through wrappers. The config
 * wrapper switches the encoding to UTF-8. The word wrappers accept a length in characters and turn
 * it into the UTF-8 byte count that the native calls expect, so callers can measure words with
 * string.Length.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace GaltaNor
{
	// Chiamate alla libreria C di GNU Aspell (aspell.h).
	unsafe static class UnmanagedFunctions
	{
		/// <summary>
		/// Every import loads this versioned shared object name, so the native loader must be able
		/// to find a file with exactly that name.
		/// </summary>
		const string libreria="libaspell.so.15";

		// Le stringhe passano come UTF-8, quindi ogni configurazione lo dice ad Aspell.
		public static void* new_aspell_config()
		{
			void* config=nuova_config();
			// The encoding is set on the config before it reaches new_aspell_speller, so the
			// speller reads the words and byte lengths it is given later as UTF-8.
			aspell_config_replace(config,"encoding","utf-8");
			return config;
		}

		// Speller passa la lunghezza in caratteri; Aspell la legge in byte UTF-8.
		static int Byte(string parola,int caratteri)
		{
			// Counts the bytes of only the first caratteri characters. For "gnûf" with 4 it
			// returns 5, because û takes two bytes. A count past the end of the string throws
			// ArgumentOutOfRangeException.
			return Encoding.UTF8.GetByteCount(parola,0,caratteri);
		}

		public static int aspell_speller_add_to_personal(void* speller,string parola,int caratteri)
		{
			return aggiungi_personale(speller,parola,Byte(parola,caratteri));
		}

		public static int aspell_speller_add_to_session(void* speller,string parola,int caratteri)
		{
			return aggiungi_sessione(speller,parola,Byte(parola,caratteri));
		}

		public static int aspell_speller_check(void* speller,string parola,int caratteri)
		{
			return controlla(speller,parola,Byte(parola,caratteri));
		}

		public static void* aspell_speller_suggest(void* speller,string parola,int caratteri)
		{
			return suggerisci(speller,parola,Byte(parola,caratteri));
		}

		/// <summary>
		/// The private imports take their native names through EntryPoint, which leaves the Aspell
		/// names free for the wrappers above.
		/// </summary>
		[DllImport(libreria,EntryPoint="new_aspell_config")]
		static extern void* nuova_config();
		[DllImport(libreria,EntryPoint="aspell_speller_add_to_personal")]
		static extern int aggiungi_personale(void* speller,string parola,int dimensione);
		[DllImport(libreria,EntryPoint="aspell_speller_add_to_session")]
		static extern int aggiungi_sessione(void* speller,string parola,int dimensione);
		[DllImport(libreria,EntryPoint="aspell_speller_check")]
		static extern int controlla(void* speller,string parola,int dimensione);
		[DllImport(libreria,EntryPoint="aspell_speller_suggest")]
		static extern void* suggerisci(void* speller,string parola,int dimensione);

		[DllImport(libreria)]
		public static extern int aspell_config_replace(void* config,string chiave,string valore);
		[DllImport(libreria)]
		public static extern void* new_aspell_speller(void* config);
		[DllImport(libreria)]
		public static extern uint aspell_error_number(void* errore);
		[DllImport(libreria)]
		public static extern sbyte* aspell_error_message(void* errore);
		[DllImport(libreria)]
		public static extern void* to_aspell_speller(void* oggetto);
		[DllImport(libreria)]
		public static extern void delete_aspell_config(void* config);
		[DllImport(libreria)]
		public static extern void delete_aspell_can_have_error(void* errore);
		[DllImport(libreria)]
		public static extern void delete_aspell_speller(void* speller);
		[DllImport(libreria)]
		public static extern int aspell_speller_save_all_word_lists(void* speller);
		[DllImport(libreria)]
		public static extern void* aspell_word_list_elements(void* lista);
		[DllImport(libreria)]
		public static extern sbyte* aspell_string_enumeration_next(void* elementi);
		[DllImport(libreria)]
		public static extern void delete_aspell_string_enumeration(void* elementi);
	}
}
