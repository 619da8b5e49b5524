/*
 * Holds one account's sign-in name, password, admin flag, favourite languages and reading history,
 * all serialized as data members. Both constructors start the two lists empty, and the
 * two-argument one creates a non-admin account. Favourites keep each language at most once.
 * ToString shows only the name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace notre_bibliotheque
{
    /// <summary>
    /// A user account. Two accounts are equal when both the name and the password match, which is
    /// how sign-in finds an account.
    /// </summary>
    [DataContract]
    public class Compte : Item, IEquatable<Compte>
    {
        [DataMember]
        public string Identifiant { get; private set; }
        [DataMember]
        public string MotDePasse { get; private set; }
        [DataMember]
        public bool EstAdmin { get; private set; }
        /// <summary>
        /// Languages read while signed in, oldest first; a language read again moves to the end.
        /// </summary>
        [DataMember]
        public List<Langage> HistoriqueDuCompte { get; private set; }
        [DataMember]
        public List<Langage> LesLangagesFavoris { get; private set; }

        public Compte(string id, string mdp, bool admin)
        {
            this.Identifiant = id;
            this.MotDePasse = mdp;
            this.EstAdmin = admin;
            this.HistoriqueDuCompte = new List<Langage>();
            this.LesLangagesFavoris = new List<Langage>();
        }

        public Compte(string id, string mdp) : this(id, mdp, false) { }

        public void AjouterUnLangageAuxFavoirs(Langage l)
        {
            // Without this check, adding a language twice would list it twice in the favourites.
            if (!LesLangagesFavoris.Contains(l))
            {
                LesLangagesFavoris.Add(l);
            }
        }

        public void RetirerUnLangageDesFavoris(Langage l)
        {
            // Removing a language that is not a favourite leaves the list unchanged.
            LesLangagesFavoris.Remove(l);
        }

        public void AjouterUnLangageALHistorique(Langage l)
        {
            // Removing first keeps one entry per language, and this does nothing when the language
            // is absent. For example, reading A when the history is [A, B] gives [B, A].
            HistoriqueDuCompte.Remove(l);
            HistoriqueDuCompte.Add(l);
        }

        public override string ToString()
        {
            return Identifiant;
        }

        public override bool Equals(object obj)
        {
            return obj is Compte autre && Equals(autre);
        }
        public bool Equals(Compte other)
        {
            return this.Identifiant == other.Identifiant && this.MotDePasse == other.MotDePasse;
        }
        public override int GetHashCode()
        {
            // Hashes the same two fields that Equals compares, so equal accounts get equal hashes
            // in sets and dictionaries.
            return HashCode.Combine(Identifiant, MotDePasse);
        }
    }
}
