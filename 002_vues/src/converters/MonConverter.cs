using notre_bibliotheque;
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace vues.converters
{
    public class MonConverter : IValueConverter
    {
        /// <summary>
        /// Initialised when the resource is created with the description control, so
        /// Application.Current.MainWindow must already hold both managers.
        /// </summary>
        private GestionaireDeComptes gc = (System.Windows.Application.Current.MainWindow as MainWindow).GestionaireCompte;
        private GestionaireDeLangages gl = (System.Windows.Application.Current.MainWindow as MainWindow).GestionaireLangages;

        /// <summary>
        /// The bound value is ignored: the flag's change only triggers the binding, and the star
        /// shows whether the current account has the current language in its favourites.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            BitmapImage btm = new BitmapImage();

            // When signed out, the star is always black.
            if (gc.IsSomeoneConnected)
            {
                // Assumes a current language while someone is connected.
                if ((gc.ItemsComptes.ItemCourant as Compte).LesLangagesFavoris.Contains(gl.ItemsLangages.ItemCourant as Langage))
                {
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
            throw new NotSupportedException();
        }
    }
}
