/*
 * Supplies the fixed main menu entries for binding. Each entry carries an Id, a title, an icon
 * file and a subtitle, and the collection is built once in the constructor.
 */
using System.Linq;
using System.Collections.ObjectModel;

namespace Telmerio.Cyclocross
{
    public class MainViewModel
    {
        public MainViewModel()
        {
            // ObservableCollection lets a bound list update if entries are added or removed later;
            // the Ids are not contiguous, so match items by Id, not by position.
            MenuItems = new ObservableCollection<MenuItem>();
            MenuItems.Add(new MenuItem { Id = 1, Name = "Upcoming races", ImageUri = "Bicycle.png", Info = "Remaining crosses for this season" });
            MenuItems.Add(new MenuItem { Id = 2, Name = "Current season", ImageUri = "Calendar.png", Info = "All crosses of the current season" });
            MenuItems.Add(new MenuItem { Id = 3, Name = "Trophies", ImageUri = "Trophy_Silver.png", Info = "Details about all tropies" });
            MenuItems.Add(new MenuItem { Id = 4, Name = "Top Riders", ImageUri = "men.png", Info = "Detailed information for some top/legend riders" });
            MenuItems.Add(new MenuItem { Id = 5, Name = "Refresh", ImageUri = "refresh.png", Info = "Downloads the latest info from server" });
            MenuItems.Add(new MenuItem { Id = 7, Name = "About", ImageUri = "about.png", Info = "Credits for this app" });
        }

        public ObservableCollection<MenuItem> MenuItems { get; set; }
    }
}
