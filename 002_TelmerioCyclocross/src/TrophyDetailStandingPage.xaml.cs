/*
 * Sets up the standings tab of a trophy, with a title that includes the trophy name, and binds its
 * list to the computed rows.
 */
using Xamarin.Forms;

namespace Telmerio.Cyclocross
{
    public partial class TrophyDetailStandingPage : ContentPage
    {
        public TrophyDetailStandingPage(Trophy t)
        {
            InitializeComponent();

            Title = "Standing " + t.Name;
            Icon = "toolbar_standing.png";

            var vm = new TrophyDetailStandingViewModel(t);
            lvTrophyStanding.ItemsSource = vm.Standings;
            BindingContext = vm;
        }
    }
}
