/*
 * Three tab pages for one cross: info, history and details. Each page builds its own view model
 * from the same Cross and uses it as the binding context. The history page also binds its list
 * view directly to the view model's history collection. The details page opens a tapped label's
 * text as a web address.
 */
using System;
using Xamarin.Forms;

namespace Telmerio.Cyclocross
{
    public partial class CrossDetailInfoPage : ContentPage
    {
        public CrossDetailInfoPage(Cross c)
        {
            InitializeComponent();

            Title = "Info";
            Icon = "info-32.png";
            BindingContext = new CrossDetailInfoViewModel(c);
        }
    }

    public partial class CrossDetailHistoryPage : ContentPage
    {
        public CrossDetailHistoryPage(Cross c)
        {
            InitializeComponent();

            this.Title = "History";
            this.Icon = "toolbar_history.png";
            CrossDetailHistoryViewModel vm = new CrossDetailHistoryViewModel(c);
            this.BindingContext = vm;

            // Set explicitly in code, in addition to BindingContext, so the list shows the same
            // collection instance the view model exposes.
            lvCrossDetailHistory.ItemsSource = vm.CrossDetailHistory;
        }
    }

    public partial class CrossDetailDetailPage : ContentPage
    {
        public CrossDetailDetailPage(Cross c)
        {
            InitializeComponent();

            this.Title = "Details";
            this.Icon = "toolbar_details.png";
            this.BindingContext = new CrossDetailDetailViewModel(c);
        }

        private void OnTapGestureRecognizerTapped(object sender, EventArgs args)
        {
            // The cast assumes this handler is attached only to a Label's tap gesture; any other
            // sender throws InvalidCastException.
            Label lbl = (Label)sender;

            if (!string.IsNullOrEmpty(lbl.Text))
            {
                Navigation.PushAsync(new WebPage("http://" + lbl.Text));
            }
        }
    }
}
