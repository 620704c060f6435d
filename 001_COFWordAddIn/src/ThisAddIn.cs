using System;

namespace COFWordAddIn
{
  public partial class ThisAddIn
  {
    // Il correttore del componente aggiuntivo, aperto con le opzioni dell'utente
    private GaltaNor.Speller speller;
    public void ThisAddIn_Startup(object sender, EventArgs e)
    {
      speller = new GaltaNor.Speller(UserSettings.AspellSettings());
    }
    public void ThisAddIn_Shutdown(object sender, EventArgs e)
    {
      speller.Dispose();
    }
  }
}
