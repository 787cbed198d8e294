/*
 * Tab that shows a rider's details, binding its XAML layout to a view model built from the given
 * rider.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Telmerio.Cyclocross
{
    public partial class RiderDetailDetailsPage : ContentPage
    {
        public RiderDetailDetailsPage(Rider r)
        {
            InitializeComponent();

            Title = "Details";
            Icon = "toolbar_details.png";

            BindingContext = new RiderDetailDetailsViewModel(r);
        }
    }
}
