/*
 * Runs the program's jobs against the managers, in the same order the windows use. Each instance
 * gets a temporary file that does not yet exist, so Demarrer falls back to Stub and every test
 * starts from the sample data. The helpers set the Filtre of the language Items before each read,
 * because LesItems changes with it. Only the last test saves, then starts again to check what was
 * reloaded from the file.
 */
using données;
using notre_bibliotheque;
using PersDataContract;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace tests
{
    /// <summary>
    /// Each job as MainWindow, ConnexionUC and the forms join the managers. Gestionaire.Persistance
    /// is static: every test is in this one class, so none runs in parallel with another.
    /// </summary>
    public class TestsDuProgramme : IDisposable
    {
        /// <summary>
        /// A GUID name gives each test instance its own file, one that is absent at the start.
        /// </summary>
        private readonly string fichier = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        private GestionaireDeLangages langages;
        private GestionaireDeComptes comptes;

        /// <summary>
        /// xUnit creates a new instance for each test, so no language or account carries over
        /// between tests.
        /// </summary>
        public TestsDuProgramme() => Demarrer();

        /// <summary>
        /// File.Delete does not throw when the file was never written, as in the tests that never
        /// save.
        /// </summary>
        public void Dispose() => File.Delete(fichier);

        // As the MainWindow constructor.
        private void Demarrer()
        {
            // The persistence must be set before either load call, because the managers load
            // through it.
            Gestionaire.Persistance = new MyDataContract(fichier);
            comptes = new GestionaireDeComptes();
            langages = new GestionaireDeLangages();
            // If either load throws, as a missing file does with FileNotFoundException, both lists
            // are reloaded from Stub so they come from the same source.
            try
            {
                langages.ChargerLesLangages();
                comptes.ChargerLesComptes();
            }
            catch (Exception)
            {
                Gestionaire.Persistance = new Stub(fichier);
                langages.ChargerLesLangages();
                comptes.ChargerLesComptes();
            }
            // The two Items are linked only after both are loaded; the Historique and Favoris
            // views of the languages depend on the connected account through this link.
            comptes.ItemsComptes.ItemsDeLAutreType = langages.ItemsLangages;
            langages.ItemsLangages.ItemsDeLAutreType = comptes.ItemsComptes;
        }

        // As MainWindow.SauvegarderALaFermeture.
        private void Sauvegarder()
        {
            // The save always goes through MyDataContract, whether the session started from the
            // file or from Stub.
            Gestionaire.Persistance = new MyDataContract(fichier);
            // AucunTri makes LesItems return every language; under a view such as Favoris it would
            // return only a subset, and only that subset would be saved.
            langages.ItemsLangages.Filtre = ValeurTri.AucunTri;
            Gestionaire.Persistance.SauvegarderLesDonnées(langages.ItemsLangages.LesItems.Cast<Langage>().ToList(),
                                                          comptes.ItemsComptes.LesItems.Cast<Compte>().ToList());
        }

        // As ConnexionUC.ConnexionAUnCompte_Click.
        private bool SeConnecter(string id, string mdp)
        {
            // The probe Compte is matched through Contains and IndexOf; the tests expect the name
            // and the password to match exactly, case included.
            Compte compte = new Compte(id, mdp);
            if (!comptes.ItemsComptes.LesItems.Contains(compte))
                return false;
            // The list's own object becomes current, not the probe, so its favourites and history
            // are the stored ones.
            comptes.ItemsComptes.ItemCourant = comptes.ItemsComptes.LesItems[comptes.ItemsComptes.LesItems.IndexOf(compte)];
            return true;
        }

        private Langage Langage(string nom)
        {
            // The Nom view lists every language; Single throws if the name matches none or more
            // than one.
            langages.ItemsLangages.Filtre = ValeurTri.Nom;
            return langages.ItemsLangages.LesItems.Cast<Langage>().Single(l => l.Nom == nom);
        }

        private string[] Noms(ValeurTri tri)
        {
            // Each call sets the filter again, since calls to Langage in between leave it on Nom.
            langages.ItemsLangages.Filtre = tri;
            return langages.ItemsLangages.LesItems.Cast<Langage>().Select(l => l.Nom).ToArray();
        }

        /// <summary>
        /// The defaults pass every check; tests override date or doc to trigger a refusal.
        /// </summary>
        private Langage NouveauLangage(string nom, int date = 2000, string doc = "doc")
            => langages.VerifierCreationLangage(nom, date, new List<string> { "auteur" }, doc, "logo.png", "print 1",
                                                new List<string> { "logiciel" }, "utilité", new List<string> { "objet" }, 3);

        [Fact]
        public void DemarrageSansFichierChargeLesDonnéesDExemple()
        {
            // This confirms the file is absent, so the sample data must have come from Stub.
            Assert.Throws<FileNotFoundException>(() => new MyDataContract(fichier).ChargerLesDonnées());
            // The Nom view sorts alphabetically.
            Assert.Equal(new[] { "Assembleur x86", "C", "Python", "SQL" }, Noms(ValeurTri.Nom));
            Assert.True(SeConnecter("admin", "admin"));
            Assert.True(((Compte)comptes.ItemsComptes.ItemCourant).EstAdmin);
            // Clearing ItemCourant is how a test disconnects before logging in again.
            comptes.ItemsComptes.ItemCourant = null;
            Assert.True(SeConnecter("utilisateur", "utilisateur"));
            Assert.False(((Compte)comptes.ItemsComptes.ItemCourant).EstAdmin);
        }

        [Fact]
        public void LesVuesTrientEtSuiventLeCompteConnecté()
        {
            // Date order follows the years: 1972, 1974, 1978, 1991.
            Assert.Equal(new[] { "C", "SQL", "Assembleur x86", "Python" }, Noms(ValeurTri.Date));
            Assert.Equal("Assembleur x86", Noms(ValeurTri.Génération).First());
            Assert.Equal("SQL", Noms(ValeurTri.Génération).Last());
            // With nobody connected, both account views are empty.
            Assert.Empty(Noms(ValeurTri.Historique));
            Assert.Empty(Noms(ValeurTri.Favoris));

            SeConnecter("utilisateur", "utilisateur");
            Compte compte = (Compte)comptes.ItemsComptes.ItemCourant;
            // The order added is C, SQL, Python, C; the view expects C, Python, SQL, so the most
            // recent comes first and a repeat is not listed twice.
            foreach (string nom in new[] { "C", "SQL", "Python", "C" })
                compte.AjouterUnLangageALHistorique(Langage(nom));
            Assert.Equal(new[] { "C", "Python", "SQL" }, Noms(ValeurTri.Historique));

            compte.AjouterUnLangageAuxFavoirs(Langage("SQL"));
            compte.AjouterUnLangageAuxFavoirs(Langage("C"));
            // Adding C a second time must not list it twice.
            compte.AjouterUnLangageAuxFavoirs(Langage("C"));
            Assert.Equal(new[] { "C", "SQL" }, Noms(ValeurTri.Favoris));
            compte.RetirerUnLangageDesFavoris(Langage("C"));
            Assert.Equal(new[] { "SQL" }, Noms(ValeurTri.Favoris));

            // Déconnexion
            comptes.ItemsComptes.ItemCourant = null;
            // After disconnection the account still holds SQL, but the Favoris view is empty
            // again.
            Assert.False(comptes.IsSomeoneConnected);
            Assert.Empty(Noms(ValeurTri.Favoris));
        }

        [Fact]
        public void CréerUnCompteRefuseUnNomPrisEtDesMotsDePasseDifférents()
        {
            // VerfierCreationCompte only builds the account; Ajouter is what puts it in the list.
            Compte nouveau = comptes.VerfierCreationCompte("marie", "secret", "secret", true);
            comptes.ItemsComptes.Ajouter(nouveau);
            Assert.True(SeConnecter("marie", "secret"));
            Assert.True(((Compte)comptes.ItemsComptes.ItemCourant).EstAdmin);

            // The name is checked first: "marie" with different passwords reports the taken name,
            // not the mismatch.
            Assert.Equal("Ce nom d'utilisateur existe déjà",
                         Assert.Throws<Exception>(() => comptes.VerfierCreationCompte("marie", "a", "b", false)).Message);
            Assert.Equal("Les mots de passes sont différents",
                         Assert.Throws<Exception>(() => comptes.VerfierCreationCompte("paul", "a", "b", false)).Message);
        }

        [Fact]
        public void SeConnecterDemandeLeNomEtLeMotDePasseExacts()
        {
            Assert.False(SeConnecter("admin", "Admin"));
            Assert.False(SeConnecter("Admin", "admin"));
            Assert.False(SeConnecter("admin", "utilisateur"));
            Assert.False(comptes.IsSomeoneConnected);
            Assert.True(SeConnecter("admin", "admin"));
            // ToString of an account gives its name.
            Assert.Equal("admin", comptes.ItemsComptes.ItemCourant.ToString());
        }

        [Fact]
        public void AjouterUnLangageRefuseUnChampInvalideEtUnNomExistant()
        {
            langages.ItemsLangages.Ajouter(NouveauLangage("Rust", 2010));
            Assert.Contains("Rust", Noms(ValeurTri.Nom));

            // A documentation made only of whitespace is refused, as is the year 1900 below.
            Assert.Throws<Exception>(() => NouveauLangage("Go", doc: " "));
            Assert.Throws<Exception>(() => NouveauLangage("Go", date: 1900));
            Assert.Equal("Ce langage existe déjà", Assert.Throws<Exception>(() => NouveauLangage("Python")).Message);
            Langage autreC = new Langage("C", 1999, new List<string> { "x" }, "d", "l", "e", new List<string> { "x" }, "u", new List<string> { "x" }, 1);
            Assert.Throws<Exception>(() => langages.ItemsLangages.Ajouter(autreC));
            // The HashSet uses the items' equality, so this only requires a matching item in the
            // list; the count shows that the 4 samples plus Rust make 5, and the refused addition
            // left nothing more.
            Assert.Contains(autreC, new HashSet<Item>(langages.ItemsLangages.LesItems));
            Assert.Equal(5, langages.ItemsLangages.LesItems.Count);
        }

        [Fact]
        public void ModifierGardeLeMêmeObjetEtSupprimerLeRetire()
        {
            // As FormulaireLangage in edit mode.
            Langage python = Langage("Python");
            // An edit is done by removing the object and adding it back; Assert.Same shows the
            // list keeps that same object, and the count stays 4.
            python.Documentation = "https://python.org";
            langages.ItemsLangages.Supprimer(python);
            langages.ItemsLangages.Ajouter(python);
            Assert.Same(python, Langage("Python"));
            Assert.Equal(4, langages.ItemsLangages.LesItems.Count);

            // As MainWindow.SupprimerLangage_Click.
            langages.ItemsLangages.ItemCourant = python;
            // Deleting the current item must leave ItemCourant null.
            langages.ItemsLangages.Supprimer(langages.ItemsLangages.ItemCourant);
            Assert.Null(langages.ItemsLangages.ItemCourant);
            Assert.DoesNotContain("Python", Noms(ValeurTri.Nom));
            // Deleting an object that is no longer in the list throws ArgumentException.
            Assert.Throws<ArgumentException>(() => langages.ItemsLangages.Supprimer(python));
        }

        [Fact]
        public void LaSauvegardeEstRelueAuDémarrageSuivant()
        {
            langages.ItemsLangages.Ajouter(NouveauLangage("Rust", 2010));
            comptes.ItemsComptes.Ajouter(comptes.VerfierCreationCompte("marie", "secret", "secret", true));
            SeConnecter("utilisateur", "utilisateur");
            Compte compte = (Compte)comptes.ItemsComptes.ItemCourant;
            compte.AjouterUnLangageAuxFavoirs(Langage("Rust"));
            compte.AjouterUnLangageALHistorique(Langage("C"));
            compte.AjouterUnLangageALHistorique(Langage("Rust"));
            Sauvegarder();

            // The file now exists, so this time the load succeeds without the Stub fallback.
            Demarrer();
            Assert.IsType<MyDataContract>(Gestionaire.Persistance);
            // Rust was saved and is read back in its alphabetical place.
            Assert.Equal(new[] { "Assembleur x86", "C", "Python", "Rust", "SQL" }, Noms(ValeurTri.Nom));
            Assert.Equal(2010, Langage("Rust").DateDuLangage);
            Assert.True(SeConnecter("marie", "secret"));
            Assert.True(((Compte)comptes.ItemsComptes.ItemCourant).EstAdmin);
            comptes.ItemsComptes.ItemCourant = null;
            Assert.True(SeConnecter("utilisateur", "utilisateur"));
            Assert.False(((Compte)comptes.ItemsComptes.ItemCourant).EstAdmin);
            // C was added before Rust, so Rust, the most recent, comes first.
            Assert.Equal(new[] { "Rust", "C" }, Noms(ValeurTri.Historique));
            Assert.Equal(new[] { "Rust" }, Noms(ValeurTri.Favoris));
            // The account's languages are those of the list, so an edit shows everywhere.
            Assert.Same(Langage("Rust"), ((Compte)comptes.ItemsComptes.ItemCourant).LesLangagesFavoris.Single());
        }
    }
}
