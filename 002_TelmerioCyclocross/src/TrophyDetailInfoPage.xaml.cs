/*
 * Sets up the Info tab of a trophy with its title, icon and a view model holding the trophy's
 * text.
 */
using Xamarin.Forms;

namespace Telmerio.Cyclocross
{
    public partial class TrophyDetailInfoPage : ContentPage
    {
        public TrophyDetailInfoPage(Trophy t)
        {
            InitializeComponent();

            Title = "Info";
            Icon = "info-32.png";
            BindingContext = new TrophyDetailInfoViewModel(t);
        }
    }
}
