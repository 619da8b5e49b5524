/*
 * Serves as the detail panel for the selected language, where a signed-in account can star or
 * unstar it. When the control is built, it takes both managers from the main window. A click then
 * updates two things for the current language: the current account's favourites list and the
 * language's own flag.
 */
using notre_bibliotheque;
using System.Windows;
using System.Windows.Controls;

namespace vues
{
    public partial class DescriptionLangageUC : UserControl
    {
        #region accesseurs

        /// <summary>
        /// These are read once when the control is built, so the application's main window must
        /// already be a MainWindow whose managers exist; later clicks act through these same
        /// references.
        /// </summary>
        public GestionaireDeLangages gLangages = (System.Windows.Application.Current.MainWindow as MainWindow).GestionaireLangages;
        public GestionaireDeComptes gComptes = (System.Windows.Application.Current.MainWindow as MainWindow).GestionaireCompte;
        #endregion

        #region constructeur

        public DescriptionLangageUC()
        {
            InitializeComponent();
        }

        #endregion

        #region méthodes

        /// <summary>
        /// Adds the language to the current account's favourites or removes it, and sets the
        /// language's DansLesFavoris flag to match, which redraws the star.
        /// </summary>
        private void Favoris_Click(object sender, RoutedEventArgs e)
        {
            // When signed out there is no current account to update, so the click only shows the
            // error and returns.
            if (!gComptes.IsSomeoneConnected)
            {
                MessageBox.Show("impossible d'ajouter le langage aux favoris : vous n'êtes pas connecté", "favoris", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Membership is tested on the account's list, not on the DansLesFavoris flag, so the
            // list decides which way the click toggles and the flag is then set to agree with it.
            if (!(gComptes.ItemsComptes.ItemCourant as Compte).LesLangagesFavoris.Contains(gLangages.ItemsLangages.ItemCourant as Langage))
            {
                (gLangages.ItemsLangages.ItemCourant as Langage).DansLesFavoris = true;
                (gComptes.ItemsComptes.ItemCourant as Compte).AjouterUnLangageAuxFavoirs(gLangages.ItemsLangages.ItemCourant as Langage);
            }
            else
            {
                (gLangages.ItemsLangages.ItemCourant as Langage).DansLesFavoris = false;
                (gComptes.ItemsComptes.ItemCourant as Compte).RetirerUnLangageDesFavoris(gLangages.ItemsLangages.ItemCourant as Langage);
            }
        }
        #endregion
    }
}
