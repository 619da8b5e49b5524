/*
 * Picks the detail control from the languages manager: a description view when a language is
 * selected, otherwise the connection view.
 */
using System.Windows.Controls;
using notre_bibliotheque;

namespace vues
{
    class Navigateur
    {
        private GestionaireDeLangages gestionaireDeLangages;

        public UserControl ControlCourant
        {
            get
            {
                // Each read builds a new control, so nothing from the previous one is kept.
                if (gestionaireDeLangages.IsASelectedLanguage)
                    return new DescriptionLangageUC();
                return new ConnexionUC();
            }
        }
        public Navigateur(GestionaireDeLangages gestionaireDeLangages)
        {
            this.gestionaireDeLangages = gestionaireDeLangages;
        }
    }
}
