/*
 * Provides one dialog for adding a language or editing the current one. In add mode it builds a
 * placeholder Langage; in edit mode it works on the collection's current item and locks the name.
 * The fields bind to that object through DataContext, while the logo file name is held separately
 * until validation. Validation checks every field, splits the comma lists, test-builds a Langage,
 * writes each property back, puts the object into the collection and makes it current.
 */
using Microsoft.Win32;
using notre_bibliotheque;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
namespace vues
{

    public partial class FormulaireLangage : Window
    {
        #region données membres

        /// <summary>
        /// In edit mode this is the stored instance itself, so the property writes during
        /// validation change the language already held by the collection.
        /// </summary>
        private Langage nouveauLangage;

        /// <summary>
        /// The logo chosen in BrowseFile_Click, given to nouveauLangage only on validation.
        /// </summary>
        private string cheminDuLogo;
        #endregion

        #region propriétés

        /// <summary>
        /// Set from the constructor argument; validation uses it to decide whether the instance
        /// must be removed before it is added.
        /// </summary>
        private bool IsForAdd { get; set; }
        public GestionaireDeLangages g = (System.Windows.Application.Current.MainWindow as MainWindow).GestionaireLangages;
        #endregion

        #region constructeur

        public FormulaireLangage(bool isForAdd)
        {
            InitializeComponent();
            // The placeholder gives the bound fields starting text, with the current year as its
            // date and 1 as its generation.
            if (isForAdd)
                nouveauLangage = new Langage("Nom Inconnu", DateTime.Now.Year, new List<string>() { "Auteur Inconnu" }, "documentation inconnu", ".", "Hello World", new List<string>() { "logiciel inconnu" }, "Utilité inconnu", new List<string>() { "Paradigme inconnu" }, 1);
            else
            {
                // Edit mode needs a current language, because the lines below read CheminDuLogo
                // from it.
                nouveauLangage = g.ItemsLangages.ItemCourant as Langage;
                // The name can't be edited here, so validation writes back the name the language
                // already has.
                Nom.IsEnabled = false;
            }

            this.DataContext = nouveauLangage;
            // The logo is seeded from the language, so validating without browsing keeps the
            // existing logo.
            cheminDuLogo = nouveauLangage.CheminDuLogo;
            IsForAdd = isForAdd;
        }
        #endregion
        #region méthodes

        /// <summary>
        /// Copies the chosen image into the logo folder and keeps only the file name in
        /// cheminDuLogo. A copy that fails for another reason than an existing file is shown and
        /// changes nothing.
        /// </summary>
        private void BrowseFile_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog
            {
                InitialDirectory = "C:\\Users",
                FileName = "Images",
                DefaultExt = ".jpg | .jpeg | .png | .bmp",
                Filter = "Image files (.jpg, .jpeg, .png, .bmp)  | *.jpg; *.jpeg; *.png; *.bmp"
            };
            bool? result = dlg.ShowDialog();

            // ShowDialog returns false or null when the user cancels; only true goes on to copy
            // the file.
            if (result == true)
            {
                string chemin = dlg.FileName;
                string filename = System.IO.Path.GetFileName(chemin);
                // The path is relative, so it is resolved against the working directory printed on
                // the next line, one folder above it.
                string destinationPath = @"../images_logo/" + filename;
                Debug.WriteLine(System.IO.Directory.GetCurrentDirectory());
                try
                {
                    // File.Copy is called without overwrite, so a file of the same name already in
                    // the logo folder raises an IOException.
                    File.Copy(chemin, destinationPath);
                }
                catch (IOException ex)
                {
                    Debug.WriteLine(ex.Message);
                    // An existing destination is treated as already copied and reused. For
                    // example, picking logo.png a second time fails to copy, but logo.png is still
                    // kept as the logo.
                    if (!File.Exists(destinationPath))
                    {
                        MessageBox.Show(ex.Message, "langage", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }
                // Only the file name is stored; the folder is added again when the image is
                // loaded.
                cheminDuLogo = filename;
                // The preview loads from the copy in the logo folder, not from the file the user
                // picked.
                Logo.Source = new BitmapImage(new Uri(destinationPath, UriKind.Relative));
            }
        }

        private void ValiderNouveauLangage_Click(object sender, RoutedEventArgs e)
        {
            // Trim makes a field of spaces count as empty, so it is refused like a blank one.
            if (string.IsNullOrEmpty(Nom.Text.Trim())
            || string.IsNullOrEmpty(Date.Text.Trim())
            || string.IsNullOrEmpty(Doc.Text.Trim())
            || string.IsNullOrEmpty(Exe.Text.Trim())
            || string.IsNullOrEmpty(Gen.Text.Trim())
            || string.IsNullOrEmpty(Utilité.Text.Trim())
            || string.IsNullOrEmpty(Logiciel.Text.Trim())
            || string.IsNullOrEmpty(auteurs.Text.Trim())
            || string.IsNullOrEmpty(Paradigmes.Text.Trim()))
            {
                MessageBox.Show("Vous devez remplir tous les champs", "langage", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                try
                {
                    List<string> lesAuteurs = new List<string>();
                    List<string> para = new List<string>();
                    List<string> logiciels = new List<string>();
                    // Each piece is kept untrimmed: "a, b" gives "a" and " b". An empty piece, as
                    // in "a,,b" or a trailing comma in "a,", rejects the whole form.
                    foreach (string item in auteurs.Text.Split(','))
                    {
                        if (string.IsNullOrEmpty(item.Trim()))
                        {
                            MessageBox.Show("Nom d'auteur invalide", "langage", MessageBoxButton.OK, MessageBoxImage.Error);
                            return;
                        }

                        lesAuteurs.Add(item);
                    }
                    // Paradigms follow the same rule as authors: any empty piece between commas
                    // stops validation.
                    foreach (string item in Paradigmes.Text.Split(','))
                    {
                        if (string.IsNullOrEmpty(item.Trim()))
                        {
                            MessageBox.Show("Paradigmes invalide", "langage", MessageBoxButton.OK, MessageBoxImage.Error);
                            return;
                        }

                        para.Add(item);
                    }
                    // Software names follow the same rule; every list is fully checked before any
                    // property of nouveauLangage is written.
                    foreach (string item in Logiciel.Text.Split(','))
                    {
                        if (string.IsNullOrEmpty(item.Trim()))
                        {
                            MessageBox.Show("Logiciel invalide", "langage", MessageBoxButton.OK, MessageBoxImage.Error);
                            return;
                        }

                        logiciels.Add(item);
                    }



                    // int.Parse throws on non-numeric or out-of-range text; the catch below shows
                    // the message and keeps the form open. The Langage built here only runs the
                    // setters' checks, so a refused value leaves nouveauLangage unchanged.
                    int date = int.Parse(Date.Text);
                    int generation = int.Parse(Gen.Text);
                    new Langage(Nom.Text, date, lesAuteurs, Doc.Text, cheminDuLogo, Exe.Text, logiciels, Utilité.Text, para, generation);

                    // Properties are written one by one onto the bound object, only after every
                    // list and number has been accepted.
                    nouveauLangage.Documentation = Doc.Text;
                    nouveauLangage.ExempleDeCode = Exe.Text;
                    nouveauLangage.Nom = Nom.Text;
                    nouveauLangage.UtilitéDuLangage = Utilité.Text;
                    nouveauLangage.LesAuteurs = lesAuteurs;
                    nouveauLangage.LesParadigmes = para;
                    nouveauLangage.LogicielsConus = logiciels;
                    nouveauLangage.CheminDuLogo = cheminDuLogo;
                    nouveauLangage.DateDuLangage = date;
                    nouveauLangage.Generation = generation;

                    // In edit mode the instance is already in the collection, so it is removed before
                    // Ajouter adds it again. A new language whose name exists is refused here.
                    if (!IsForAdd)
                        g.ItemsLangages.Supprimer(nouveauLangage);

                    g.ItemsLangages.Ajouter(nouveauLangage);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "langage", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // This is reached only when the catch did not return, so a failed add leaves the
                // current item unchanged and the window open.
                g.ItemsLangages.ItemCourant = nouveauLangage;
                this.Close();
            }

        }

        private void Quit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
