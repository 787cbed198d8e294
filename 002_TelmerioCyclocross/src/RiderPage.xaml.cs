using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Telmerio.Cyclocross
{
    public partial class RiderPage : ContentPage
    {
        public RiderPage()
        {
            InitializeComponent();

            Title = "Top riders";

            var dc = new RiderViewModel();

            lvRiders.ItemsSource = dc.Riders;
        }

        public void RiderOnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection below raises this event again with null.
            if (e.SelectedItem == null)
                return; //ItemSelected is called on deselection, which results in SelectedItem being set to null
            var item = e.SelectedItem as RiderDto;
            // Looks up the full rider model, since the list row only carries the display fields.
            var rider = App.Model.Riders.First(r => r.Id == item.Id);
            Navigation.PushAsync(new RiderDetailPage(rider));
            ((ListView)sender).SelectedItem = null; //de-select the row
        }
    }
}
