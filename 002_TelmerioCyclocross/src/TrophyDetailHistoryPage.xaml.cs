/*
 * Sets up the History tab of a trophy: it sets the title and icon, then shows the trophy's past
 * winners from a new view model.
 */
using Xamarin.Forms;

namespace Telmerio.Cyclocross
{
    public partial class TrophyDetailHistoryPage : ContentPage
    {
        public TrophyDetailHistoryPage(Trophy t)
        {
            InitializeComponent();

            Title = "History";
            Icon = "toolbar_history.png";

            var trophyViewModel = new TrophyDetailHistoryViewModel(t);
            // The list reads the History collection directly, while BindingContext also lets the
            // XAML bind to the same view model.
            lvHistory.ItemsSource = trophyViewModel.History;
            BindingContext = trophyViewModel;
        }
    }
}
