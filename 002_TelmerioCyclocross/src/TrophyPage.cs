/*
 * Lists the grouped trophies and, when one is tapped, opens its tabbed detail page. The selection
 * is cleared afterwards.
 */
using Xamarin.Forms;

namespace Telmerio.Cyclocross
{
    public partial class TrophyPage : ContentPage
    {
        public TrophyPage()
        {
            InitializeComponent();

            Title = "Trophies";

            var trophyViewModel = new TrophyViewModel();
            lvTrophies.ItemsSource = trophyViewModel.Trophies;            
        }

        public void TrophyOnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection below fires this handler again with null; returning here
            // stops a second page from being pushed.
            if (e.SelectedItem == null) return;
                                    
            // Push new TrophyDetails Page with selected trophy
            Navigation.PushAsync(new TrophyDetailsPage(e.SelectedItem as Trophy));            

            // Deselect row
            ((ListView)sender).SelectedItem = null;
        }
    }
}
