// Sostituto di Microsoft Word, che qui non può girare: come Word al caricamento del
// componente aggiuntivo, lo crea, ne chiama l'avvio e poi la chiusura. Nient'altro.
using System;

namespace Word
{
  class Word
  {
    static void Main()
    {
      COFWordAddIn.ThisAddIn addIn = new COFWordAddIn.ThisAddIn();
      addIn.ThisAddIn_Startup(addIn, EventArgs.Empty);
      addIn.ThisAddIn_Shutdown(addIn, EventArgs.Empty);
    }
  }
}
