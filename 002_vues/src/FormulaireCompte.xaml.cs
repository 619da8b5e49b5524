/*
 * Lets the user create an account in a modal window. After checking that no field is blank, it
 * passes the identifier, both passwords and the admin choice to the account manager, which returns
 * the account to save or throws. The new account is added, made current, and bound to the main
 * window's identity indicator, and it sets whether the languages menu is enabled. Any exception's
 * message is shown and the window stays open for correction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using notre_bibliotheque;

namespace vues
{
    public partial class FormulaireCompte : Window
    {
        public FormulaireCompte()
        {
            this.InitializeComponent();
        }

        private void Valider_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(idDuCompteSaisi.Text.Trim()) || string.IsNullOrEmpty(mdpSaisi.Password.Trim()) || string.IsNullOrEmpty(mdpSaisi2.Password.Trim()))
            {
                MessageBox.Show("Vous devez remplir tous les champs", "compte", MessageBoxButton.OK, MessageBoxImage.Error);
                
            }
            else 
            {
                GestionaireDeComptes gestionComptes = (Application.Current.MainWindow as MainWindow).GestionaireCompte;
                try
                {
                    // Validation of the passwords and identifier happens inside
                    // VerfierCreationCompte; a thrown exception skips every step below.
                    Compte leCompteAEnregistrer = gestionComptes.VerfierCreationCompte(idDuCompteSaisi.Text, mdpSaisi.Password, mdpSaisi2.Password, (bool)adminOui.IsChecked);

                    gestionComptes.ItemsComptes.Ajouter(leCompteAEnregistrer);
                    gestionComptes.ItemsComptes.ItemCourant = leCompteAEnregistrer;

                    if (leCompteAEnregistrer.EstAdmin)
                    {
                       (Application.Current.MainWindow as MainWindow).boutonLangages.IsEnabled = true;
                    }
                    else { (Application.Current.MainWindow as MainWindow).boutonLangages.IsEnabled = false; }

                    (Application.Current.MainWindow as MainWindow).temoinID.DataContext = gestionComptes.ItemsComptes.ItemCourant;

                    // The window closes only after the account has been saved and the main window
                    // updated.
                    this.Close();

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "créer un compte", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            
        }

        private void Annuler_Click(object sender, RoutedEventArgs e)
        {
            // Closes without adding any account or touching the main window.
            this.Close();
        }

    }
}
