/*
 * Holds the list of accounts and whether one of them is current. A new account is checked against
 * the loaded ones before being returned, and loading fills the list from the "Comptes" entry of
 * the persistence layer. ItemsComptes is shared by both operations, so existing names are found
 * only once ChargerLesComptes has filled it.
 */
using System;
using System.Collections.Generic;

namespace notre_bibliotheque
{
    public class GestionaireDeComptes : Gestionaire, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// True while ItemsComptes has a current item; Items.Supprimer resets it to null when that
        /// item is removed.
        /// </summary>
        public bool IsSomeoneConnected => ItemsComptes.ItemCourant != null;
        public Items ItemsComptes { get; set; }

        public GestionaireDeComptes()
        {
            this.ItemsComptes = new Items();
        }
        public GestionaireDeComptes(Items its)
        {
            this.ItemsComptes = its;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        //fonction permettant de verfier si on peux créer un compte avec les fonctions d'ici puis le renvoyer a celui qui le demande
        public Compte VerfierCreationCompte(string id, string mdp1, string mdp2, bool admin)
        {
            // The loop casts each stored item to Compte. Identifiers are compared with plain
            // string equality, so "Ana" and "ana" both pass, and a taken name is reported before
            // the passwords are compared.
            foreach (Compte compteDansLItem in ItemsComptes.LesItems)
            {
                if (id == compteDansLItem.Identifiant)
                {
                    throw new Exception("Ce nom d'utilisateur existe déjà");
                }
            }
            if (mdp1 != mdp2)
            {
                throw new Exception("Les mots de passes sont différents");
            }
            // The account is only returned; adding it to ItemsComptes is left to the caller.
            return new Compte(id, mdp1, admin);
        }

        //charge les comptes pour avoir les utilisateurs déjà existants
        public void ChargerLesComptes()
        {
            this.ItemsComptes.LesItems.Clear();            
            // With no Persistance the whole ?. chain yields null, which ends in the exception
            // below.
            IEnumerable<Item> listeDesComptes = Gestionaire.Persistance?.ChargerLesDonnées()["Comptes"];
            if (listeDesComptes == null)
            {
                throw new Exception("PB : chargement imposible");
            }
            foreach (Compte it in listeDesComptes)
            {
                // Ajouter throws on an account already present, so a repeated account in the
                // loaded data stops the loop part-way.
                this.ItemsComptes.Ajouter(it);
            }
        }
        
        public void onPropertyChanged(string prop)
            => PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(prop));

    }

}
