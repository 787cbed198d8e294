/*
 * Tabbed rider screen with the Details tab first and the Info tab second, both showing the same
 * rider.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Telmerio.Cyclocross
{
    public partial class RiderDetailPage : TabbedPage
    {
        public RiderDetailPage(Rider r)
        {
            InitializeComponent();

            Title = "Rider";

            Children.Add(new RiderDetailDetailsPage(r));
            Children.Add(new RiderDetailInfoPage(r));
        }
    }
}
