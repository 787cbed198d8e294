/*
 * Shows either the full season or only upcoming races in a list, and opens a cross's detail tabs
 * when a row is tapped.
 */
using Xamarin.Forms;

namespace Telmerio.Cyclocross
{
    public partial class CalendarPage : ContentPage
    {
        public CalendarPage(
            bool full)
        {
            InitializeComponent();
            this.Title = full ? "Current season" : "Upcoming races";
            var viewModel = new CalendarViewModel(full);
            this.lvCalendar.ItemsSource = viewModel.Crosses;
        }

        public void CalenderItemOnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection below raises this event again with a null item, which this
            // early return absorbs; clearing also lets the same row be tapped again.
            if (e.SelectedItem == null) return;
            Navigation.PushAsync(new CrossDetailsPage(e.SelectedItem as Cross));
            ((ListView)sender).SelectedItem = null;
        }
    }
}
