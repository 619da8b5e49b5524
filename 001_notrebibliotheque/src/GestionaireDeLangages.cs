/*
 * Keeps the list of known languages, checks a candidate language before it is added, and refills
 * the list from the "Langages" entry of the persistence layer. Assigning ItemsLangages raises
 * PropertyChanged, so bound views can pick up a replaced list.
 */
using System;
using System.Collections.Generic;

namespace notre_bibliotheque
{
    public class GestionaireDeLangages : Gestionaire, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// CallerMemberName in OnPropertyChange makes the raised property name "ItemsLangages"
        /// here.
        /// </summary>
        public Items ItemsLangages { get => itemsLangages; set { itemsLangages = value; OnPropertyChange();} }
        private Items itemsLangages;
        public GestionaireDeLangages()
        {
            this.ItemsLangages = new Items();
        }
        public GestionaireDeLangages(Items its)
        {
            this.ItemsLangages = its;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public bool IsASelectedLanguage
            => ItemsLangages.ItemCourant != null;
        //fonction permettant de verfier si on peux créer un langage
        public Langage VerifierCreationLangage(string nom, int date, IList<string> auteurs
                                            , string doc, string logo, string exemple
                                            , IList<string> logiciels, string utilite
                                            , IList<string> paradigmes, int gen)
        {
            // Building the Langage runs every property check, so an invalid field throws before
            // the duplicate test.
            var l = new Langage(nom, date, auteurs, doc, logo, exemple, logiciels, utilite, paradigmes, gen);
            // Exists goes through Langage.Equals, which compares only Nom: a second "C" with
            // different details is still refused. An accepted language is returned but not added;
            // the caller adds it.
            if (this.ItemsLangages.Exists(l))
            {
                throw new Exception("Ce langage existe déjà");
            }
            return l;
        }
        public void OnPropertyChange([System.Runtime.CompilerServices.CallerMemberName] string prop = null)
            => PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(prop));

        //charge les langages déjà existants
        public void ChargerLesLangages()
        {
            this.itemsLangages.LesItems.Clear();
            // A null Persistance makes the whole ?. chain null, which ends in the exception below.
            IEnumerable<Item> listeDesLangages = Gestionaire.Persistance?.ChargerLesDonnées()["Langages"];
            if (listeDesLangages == null)
            {
                throw new Exception("PB : chargement impossible");
            }
            foreach (Item it in listeDesLangages)
            {
                // Ajouter refuses a name already present, so a repeated name in the stored data
                // throws part-way through loading.
                this.ItemsLangages.Ajouter(it);
            }
        }

    }
}
