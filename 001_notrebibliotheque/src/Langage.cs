/*
 * Describes one programming language as a serializable item: name, creation year, authors,
 * documentation, logo path, known software, purpose, sample code, paradigms and generation. Each
 * serialized property checks its value in its setter and throws, so a Langage built through the
 * full constructor holds only values that passed. Two languages are equal, and hash alike, when
 * their names match; Items uses this for Contains and Remove. DansLesFavoris is not serialized and
 * is the only property that raises PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace notre_bibliotheque
{


    [DataContract]
    public class Langage : Item, IEquatable<Langage>, INotifyPropertyChanged
    {

        [DataMember]
        public string Nom 
        { 
            get => this.nom;
            set
            {
                // Trim runs before the check, so a null name throws NullReferenceException instead
                // of this message, while "   " trims to empty and is refused.
                if (string.IsNullOrEmpty(value.Trim()))
                    throw new Exception("Le nom doit être renseigné");
                nom = value;
            }
        }
        [DataMember]
        public int DateDuLangage 
        { 
            get => dateDuLangage;
            set
            {
                // Years up to 1900 are refused, so the default 0 fails and 1901 is the first
                // accepted.
                if (value <= 1900)
                {
                    throw new Exception("La date de création doit être renseigné");
                }
                dateDuLangage = value;
            }
        }
        [DataMember]
        public IList<string> LesAuteurs 
        { 
            get => lesAuteurs;
            set
            {
                // The list is stored as given, not copied, so later changes made by its owner show
                // here without being checked again.
                if (value == null)
                {
                    throw new Exception("Les auteurs ne doivent pas être null");
                }
                if (value.Count == 0)
                {
                    throw new Exception("Il doit y avoir au moins un auteur");
                }
                foreach (string auth in value)
                {
                    // Each entry is trimmed first, so a null entry throws NullReferenceException
                    // and a blank one this exception.
                    if (string.IsNullOrEmpty(auth.Trim()))
                    {
                        throw new Exception("Le nom de l'auteur doit être renseigné");
                    }
                }
                lesAuteurs = value;
            }
        }
        [DataMember]
        public string Documentation 
        { 
            get => documentation;
            set
            {
                if (string.IsNullOrEmpty(value.Trim()))
                {
                    throw new Exception("La documentation doit être renseigné");
                }
                documentation = value;
            }
        }
        [DataMember]
        public string CheminDuLogo 
        { 
            get => cheminDuLogo;
            set
            {
                if (string.IsNullOrEmpty(value.Trim()))
                {
                    throw new Exception("le chemin du logo doit être renseigné");
                }
                cheminDuLogo = value;
            }
        }
        [DataMember]
        public IList<string> LogicielsConus 
        { 
            get => logicielsConnus;
            set
            {
                // Same three checks as the authors: the list is not null, not empty, and has no
                // blank entry.
                if (value == null)
                {
                    throw new Exception("Les logiciels ne doivent pas être null");
                }
                if (value.Count == 0)
                {
                    throw new Exception("Il doit y avoir au moins un logiciel");
                }
                foreach (string logiciel in value)
                {
                    if (string.IsNullOrEmpty(logiciel.Trim()))
                    {
                        throw new Exception("Le nom du logiciel doit être renseigné");
                    }
                }
                logicielsConnus = value;
            }
        }
        [DataMember]
        public string UtilitéDuLangage 
        { 
            get => utilitéDuLangage;
            set
            {
                if (string.IsNullOrEmpty(value.Trim()))
                {
                    throw new Exception("l'utilité du langage doit être renseigné");
                }
                utilitéDuLangage = value;
            }
        }
        [DataMember]
        public string ExempleDeCode 
        { 
            get => exempleDeCode;
            set
            {
                if (string.IsNullOrEmpty(value.Trim()))
                {
                    throw new Exception("l'exemple de code doit être renseigné");
                }
                exempleDeCode = value;
            }
        }
        [DataMember]
        public IList<string> LesParadigmes 
        { 
            get => lesParadigmes;
            set
            {
                // Same checks again, for the paradigms.
                if (value == null)
                {
                    throw new Exception("Les paradigmes ne doivent pas être null");
                }
                if (value.Count == 0)
                {
                    throw new Exception("Il doit y avoir au moins un paradigme");
                }
                foreach (string paradigme in value)
                {
                    if (string.IsNullOrEmpty(paradigme.Trim()))
                    {
                        throw new Exception("Le nom du paradigme doit être renseigné");
                    }
                }
                lesParadigmes = value;
            }
        }
        [DataMember]
        public int Generation 
        { 
            get => this.generation;
            set
            {
                // Must be at least 1; unlike the other setters this one throws ArgumentException.
                if (value <= 0)
                {
                    throw new ArgumentException("La génération doit être suppérieur a 0");
                }
                generation = value;
            }
        }
        /// <summary>
        /// Has no DataMember attribute, so it is left out of serialization and always read back as
        /// false.
        /// </summary>
        public bool DansLesFavoris 
        { 
            get => dansLesFavoris;
            set
            {
                dansLesFavoris = value;
                // Raised after the value is stored, even when the value did not change.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DansLesFavoris)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;



        private string nom;
        private int dateDuLangage;
        private IList<string> lesAuteurs;
        private string documentation;
        private string cheminDuLogo;
        private IList<string> logicielsConnus;
        private string utilitéDuLangage;
        private string exempleDeCode;
        private IList<string> lesParadigmes;
        private int generation;
        private bool dansLesFavoris;
        /// <summary>
        /// Sets and checks nothing, so the strings and lists stay null and both numbers stay 0
        /// until they are assigned.
        /// </summary>
        public Langage() { }
        public Langage(string nom, int date, IList<string> auteurs, string doc, string logo, string exemple, IList<string> logiciels, string utilite, IList<string> paradigmes, int generation)
        {
            // Each argument goes through its setter in this order; the first invalid one throws,
            // so no half-built object is returned.
            this.Nom = nom;
            this.DateDuLangage = date;
            this.LesAuteurs = auteurs;
            this.Documentation = doc;
            this.CheminDuLogo = logo;
            this.LogicielsConus = logiciels;
            this.UtilitéDuLangage = utilite;
            this.ExempleDeCode = exemple;
            this.LesParadigmes = paradigmes;
            this.Generation = generation;
            // Every language built this way starts outside the favourites.
            this.DansLesFavoris = false;
        }

        public override string ToString()
        {
            // auteurs and logiciels start null, but += treats null as empty, so ["A","B"] becomes
            // "A \nB \n"; with no entries they stay null and print as empty.
            string auteurs = null;
            string logiciels = null;
            string paradigmes = "";
            foreach (string s in this.LesAuteurs)
            {
                auteurs += s + " \n";
            }
            foreach (string s in this.LogicielsConus)
            {
                logiciels += s + " \n";
            }
            foreach (string s in this.LesParadigmes)
            {
                paradigmes += s + " \n";
            }
            // Paradigms fill {5} and software {6}, the reverse of the order in which the
            // constructor takes them.
            return string.Format("Nom du langage = {0} \n Date de création = {1} \n Auteurs = {2} \n Documentation = {3} \n " +
                        "Logo = {4} \n Paradigmes = {5}\n Logiciels Connus = {6} \n Utilité du langage = {7} \n Exemple de code (Hello World) = {8}\n Génération = {9}"
                        , this.Nom, this.DateDuLangage, auteurs, this.Documentation, this.CheminDuLogo, paradigmes, logiciels, this.UtilitéDuLangage, this.ExempleDeCode, this.Generation);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (this == obj)
            {
                return true;
            }
            // Exact type match, so an instance of a subclass never equals a Langage.
            if (this.GetType() != obj.GetType())
            {
                return false;
            }
            return Equals(obj as Langage);
        }
        public bool Equals(Langage other)
        {
            // String == is ordinal and case-sensitive, so "C" and "c" are different languages.
            return this.Nom == other.Nom;
        }
        public override int GetHashCode()
        {
            // From Nom alone, as Equals, so equal languages share a hash code.
            return this.Nom.GetHashCode();
        }
    }
}
