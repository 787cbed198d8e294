/*
 * Shows the main menu. The constructor loads the model from the database into App.Model before
 * binding the menu, and a tap on a menu entry pushes the page mapped to its Id.
 */
using Xamarin.Forms;

namespace Telmerio.Cyclocross
{
    /// <summary>
    /// Describes one menu row; MenuItemOnItemSelected dispatches only on Id.
    /// </summary>
    public class MenuItem
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ImageUri { get; set; }
        public string Info { get; set; }
    }

    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
            this.Title = "Cyclocross " + (App.IsFree ? "Free" : "Pro");
            // This must run before any navigation, because the calendar and About view models read
            // App.Model.
            App.Model = CycloModel.LoadFromDatabase();
            MainViewModel viewModel = new MainViewModel();
            this.lvMenu.ItemsSource = viewModel.MenuItems;
        }

        public void MenuItemOnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            MenuItem item = e.SelectedItem as MenuItem;
            if (item == null) return;
            
            // Ids 1 and 2 open the calendar as upcoming-only and as full season. Id 6 and any
            // unlisted id navigate nowhere, but the selection is still cleared so the row can be
            // tapped again.
            switch (item.Id)
            {
                case 1:
                    Navigation.PushAsync(new CalendarPage(false));
                    break;
                case 2:
                    Navigation.PushAsync(new CalendarPage(true));
                    break;
                case 3:
                    Navigation.PushAsync(new TrophyPage());
                    break;
                case 4:
                    Navigation.PushAsync(new RiderPage());
                    break;
                case 5:
                    Navigation.PushAsync(new UpdatePage());
                    break;
                case 6:
                    break;
                case 7:
                    Navigation.PushAsync(new AboutPage());
                    break;
            }
        
            ((ListView)sender).SelectedItem = null;
        }
    }
}
