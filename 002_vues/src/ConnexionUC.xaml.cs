/*
 * Handles logging in to an account from a user control, and can open the account-creation form.
 * The login button reads the account manager held by the main window. It rejects the attempt if
 * someone is already connected or if a field is blank, and otherwise looks for a stored account
 * matching the typed identifier and password. On a match, that stored account becomes the current
 * item. It is then bound to the main window's identity indicator and languages menu, and the menu
 * is enabled only for admin accounts.
 */
using notre_bibliotheque;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace vues
{
/// <summary>
/// Logique d'interaction pour ConnexionUC.xaml
/// </summary>
public partial class ConnexionUC : UserControl
{
    public ConnexionUC()
    {
        this.InitializeComponent();
    }

    private void CreerCompte_Click(object sender, RoutedEventArgs e)
    {
        FormulaireCompte fc = new FormulaireCompte();
        // ShowDialog blocks until the form closes; the form itself registers the new account and
        // updates the main window.
        fc.ShowDialog();
    }

    private void ConnexionAUnCompte_Click(object sender, RoutedEventArgs e)
    {
        GestionaireDeComptes comptes = (Application.Current.MainWindow as MainWindow).GestionaireCompte;

        if (comptes.IsSomeoneConnected)
        {
            MessageBox.Show("Vous êtes déjà connecté", "connexion", MessageBoxButton.OK, MessageBoxImage.Error);
        }
        else if (string.IsNullOrEmpty(idDuCompteSaisi.Text.Trim()) || string.IsNullOrEmpty(mdpSaisi.Password.Trim()))
        {
            MessageBox.Show("Vous devez remplir les champs", "connexion", MessageBoxButton.OK, MessageBoxImage.Error);
        }
        else
        {
            Compte compteAConnecter = new Compte(idDuCompteSaisi.Text, mdpSaisi.Password);
            MenuItem boutonLangages = (Application.Current.MainWindow as MainWindow).boutonLangages;

            // Contains and IndexOf rely on Compte's equality to match the temporary account
            // against the stored ones.
            if (comptes.ItemsComptes.LesItems.Contains(compteAConnecter))
            {
                int indexCompte = comptes.ItemsComptes.LesItems.IndexOf(compteAConnecter);
                // The stored instance, not the temporary one, becomes current, so EstAdmin and the
                // bindings reflect the saved account.
                comptes.ItemsComptes.ItemCourant = comptes.ItemsComptes.LesItems[indexCompte];

                (Application.Current.MainWindow as MainWindow).temoinID.DataContext = comptes.ItemsComptes.ItemCourant;
                boutonLangages.DataContext = comptes.ItemsComptes.ItemCourant;

                if ((comptes.ItemsComptes.ItemCourant as Compte).EstAdmin)
                {
                    boutonLangages.IsEnabled = true;
                }
                else { boutonLangages.IsEnabled = false; }
            }
            else
            {
                MessageBox.Show("L'identifiant ou le mot de passe est incorrecte", "connexion", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
}
