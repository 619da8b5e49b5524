/*
 * Owns the languages and accounts managers, which other windows and controls reach through its two
 * public accessors. At start it loads both through the data-contract persistence; if that throws,
 * it loads them again from the stub. After loading it links each collection to the other and
 * creates the Navigateur that picks the detail control. Menu handlers open the language form,
 * delete with confirmation, and handle signing in and out. When the window closes, all languages
 * and accounts are written back through the data contract.
 */
using notre_bibliotheque;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
namespace vues
{
    public partial class MainWindow : Window
    {
        #region données membres

        private GestionaireDeComptes gestionaireDeComptes;
        private GestionaireDeLangages gestionaireDeLangages;
        private Navigateur navigateur;
        private notre_bibliotheque.IPercistance percistance;
        #endregion

        #region acceseur
        /// <summary>
        /// Other controls read these through Application.Current.MainWindow, so they must be
        /// created after this constructor has assigned both managers.
        /// </summary>
        public notre_bibliotheque.GestionaireDeLangages GestionaireLangages { get => gestionaireDeLangages; }
        public notre_bibliotheque.GestionaireDeComptes GestionaireCompte { get => gestionaireDeComptes; }
        #endregion
        #region constructeur

        public MainWindow()
        {
            InitializeComponent();
            // The sort box lists every ValeurTri value.
            ComboTri.ItemsSource = Enum.GetValues(typeof(ValeurTri));
            percistance = new PersDataContract.MyDataContract("Persistance.xml");
            // The shared static Persistance is set before the managers are created and loaded,
            // because loading goes through it.
            notre_bibliotheque.Gestionaire.Persistance = percistance;
            gestionaireDeComptes = new notre_bibliotheque.GestionaireDeComptes();
            gestionaireDeLangages = new GestionaireDeLangages();

            // If either load throws, the stub replaces the persistence and both loads run again;
            // an exception from the stub path is not caught here.
            try
            {
                gestionaireDeLangages.ChargerLesLangages();
                gestionaireDeComptes.ChargerLesComptes();
            }
            catch (Exception)
            {
                notre_bibliotheque.Gestionaire.Persistance = new données.Stub("Persistance.xml");
                Debug.WriteLine("Imposible de charger le data contract");
                gestionaireDeLangages.ChargerLesLangages();
                gestionaireDeComptes.ChargerLesComptes();
            }

            // The two collections are linked only after both have loaded, each pointing at the
            // other's items.
            gestionaireDeComptes.ItemsComptes.ItemsDeLAutreType = gestionaireDeLangages.ItemsLangages;
            navigateur = new Navigateur(gestionaireDeLangages);
            gestionaireDeLangages.ItemsLangages.ItemsDeLAutreType = gestionaireDeComptes.ItemsComptes;

            // The menu items get the languages manager explicitly as well as the window.
            this.DataContext = gestionaireDeLangages;
            ModifierLangageMenu.DataContext = gestionaireDeLangages;
            SupprimerLangageMenu.DataContext = gestionaireDeLangages;
        }

        #endregion

        #region méthodes

        private void NouveauLangage_Click(object sender, RoutedEventArgs e)
        {
            FormulaireLangage fl = new FormulaireLangage(true);
            fl.ShowDialog();
        }

        /// <summary>
        /// Edit mode opens on the current language, which the form also uses as its own
        /// DataContext.
        /// </summary>
        private void ModifierLangage_Click(object sender, RoutedEventArgs e)
        {
            FormulaireLangage fl = new FormulaireLangage(false);
            fl.DataContext = gestionaireDeLangages.ItemsLangages.ItemCourant;
            fl.ShowDialog();
        }

        private void SupprimerLangage_Click(object sender, RoutedEventArgs e)
        {
            // The prompt names the current language; OK deletes it and Cancel leaves everything as
            // it was.
            switch (MessageBox.Show("Etes-vous sûr de supprimer " + (gestionaireDeLangages.ItemsLangages.ItemCourant as Langage).Nom + " ?", "supprimer", MessageBoxButton.OKCancel, MessageBoxImage.Warning))
            {
                case MessageBoxResult.OK:
                    gestionaireDeLangages.ItemsLangages.Supprimer(gestionaireDeLangages.ItemsLangages.ItemCourant);
                    break;
                case MessageBoxResult.Cancel:
                    break;
            }
        }

        private void MasterDesLangages_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The detail pane is rebuilt on every selection change. A null selection, as after
            // sign-out, gives the connection control.
            detail.Content = navigateur.ControlCourant;
            // A selection is added to the history only when someone is signed in and the new
            // selection is not null.
            if (gestionaireDeComptes.IsSomeoneConnected)
                if ((sender as ListBox).SelectedItem != null)
                    (gestionaireDeComptes.ItemsComptes.ItemCourant as notre_bibliotheque.Compte).AjouterUnLangageALHistorique((sender as ListBox).SelectedItem as Langage);
            // Raised by hand so that bindings on IsASelectedLanguage re-read it after the
            // selection changes.
            GestionaireLangages.OnPropertyChange("IsASelectedLanguage");
            Debug.WriteLine(GestionaireLangages.ItemsLangages.ItemCourant);
        }

        private void SeConnecter_Click(object sender, RoutedEventArgs e)
        {
            // Clearing the current language makes Navigateur return the connection control.
            GestionaireLangages.ItemsLangages.ItemCourant = null;
            detail.Content = navigateur.ControlCourant;

        }

        /// <summary>
        /// Signing out clears both current items and shows the connection control. It also raises
        /// IsSomeoneConnected by hand and disables the languages button. When no one is signed in,
        /// only an error is shown.
        /// </summary>
        private void Deconnexion_Click(object sender, RoutedEventArgs e)
        {
            if (gestionaireDeComptes.IsSomeoneConnected)
            {
                gestionaireDeComptes.ItemsComptes.ItemCourant = null;
                gestionaireDeLangages.ItemsLangages.ItemCourant = null;
                temoinID.DataContext = "Non connecté";
                detail.Content = navigateur.ControlCourant;
                GestionaireCompte.onPropertyChanged("IsSomeoneConnected");
                boutonLangages.IsEnabled = false;
            }
            else
                MessageBox.Show("Vous n'êtes pas connecté", "déconnexion", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        private void SauvegarderALaFermeture(object sender, EventArgs e)
        {
            // The data contract is set again even when loading fell back to the stub, so closing
            // always writes to Persistance.xml.
            notre_bibliotheque.Gestionaire.Persistance = new PersDataContract.MyDataContract("Persistance.xml");
            List<Langage> langages = new List<Langage>();
            List<notre_bibliotheque.Compte> comptes = new List<notre_bibliotheque.Compte>();

            // The filter is set to AucunTri before LesItems is read for saving.
            GestionaireLangages.ItemsLangages.Filtre = notre_bibliotheque.ValeurTri.AucunTri;

            foreach (var item in GestionaireLangages.ItemsLangages.LesItems)
            {
                langages.Add(item as Langage);
            }

            foreach (var item in GestionaireCompte.ItemsComptes.LesItems)
            {
                comptes.Add(item as notre_bibliotheque.Compte);
            }

            // Both lists are saved in one call, after being copied from the collections as Langage
            // and Compte items.
            notre_bibliotheque.Gestionaire.Persistance?.SauvegarderLesDonnées(langages, comptes);
        }
        #endregion
    }
}
