/*
 * Spell-checks each command-line argument with a Speller built from three path options, and prints
 * either that the word is correct or its comma-separated suggestions.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using GaltaNor;

// Esempio: controlla le parole della riga di comando e suggerisce quelle errate.
class Esempio
{
	static void Main(string[] parole)
	{
		StringDictionary opzioni=new StringDictionary();
		opzioni.Add("data-dir",Path.Combine(AppContext.BaseDirectory,"data"));
		opzioni.Add("dict-dir",Path.Combine(AppContext.BaseDirectory,"dict"));
		opzioni.Add("personal",Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),"aspell.friulian.pws"));
		// The using block disposes the speller once every argument has been checked, even if a
		// check throws.
		using (Speller speller=new Speller(opzioni))
		{
			foreach (string parola in parole)
			{
				if (speller.Check(parola))
					Console.WriteLine(parola+": corretta");
				else
					Console.WriteLine(parola+": errata; suggerimenti: "+string.Join(", ",speller.Suggestions(parola).Cast<string>()));
			}
		}
	}
}
