/*
 * Converts a binding into the favourite star image. The image is yellow when the current account's
 * favourites contain the current language, and black otherwise or when no one is signed in. The
 * bound value is not read; the converter takes both managers from the main window when it is
 * created. Conversion is one-way only.
 */
using notre_bibliotheque;
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace vues
{
    public class MonConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Each call builds and returns a new image.
            BitmapImage btm = new BitmapImage();

            // When signed out, the star is always black.
            if (gc.IsSomeoneConnected)
            {
                // Reads the current account's favourites rather than value; a current language is
                // assumed while signed in.
                if ((gc.ItemsComptes.ItemCourant as Compte).LesLangagesFavoris.Contains(gl.ItemsLangages.ItemCourant as Langage))
                {
                    // BeginInit and EndInit must surround the UriSource assignment, since
                    // BitmapImage only loads the image on EndInit.
                    btm.BeginInit();
                    btm.UriSource = new Uri("/images/étoile_jaune.png", UriKind.RelativeOrAbsolute);
                    btm.EndInit();
                }
                else
                {
                    btm.BeginInit();
                    btm.UriSource = new Uri("/images/étoile_noire.png", UriKind.RelativeOrAbsolute);
                    btm.EndInit();
                }
            }
            else
            {
                btm.BeginInit();
                btm.UriSource = new Uri("/images/étoile_noire.png", UriKind.RelativeOrAbsolute);
                btm.EndInit();
            }

            return btm;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings can use this converter.
            throw new NotSupportedException();
        }

        /// <summary>
        /// These are initialized when the converter is constructed, so the main window and its
        /// managers must already exist at that point.
        /// </summary>
        private GestionaireDeComptes gc = (System.Windows.Application.Current.MainWindow as MainWindow).GestionaireCompte;
        private GestionaireDeLangages gl = (System.Windows.Application.Current.MainWindow as MainWindow).GestionaireLangages;
    }


}
