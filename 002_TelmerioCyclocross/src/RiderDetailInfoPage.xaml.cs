/*
 * Tab that lists each of a rider's detail entries as a bold, centred heading followed by its text,
 * inside a scroll view built in code.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Telmerio.Cyclocross
{
    public partial class RiderDetailInfoPage : ContentPage
    {
        public RiderDetailInfoPage(Rider r)
        {
            InitializeComponent();

            Title = "Info";
            Icon = "info-32.png";

            var sv = new ScrollView();
            var st = new StackLayout()
            {
                Padding = new Thickness(10, 10)
            };

            foreach (RiderDetail rd in r.Details)
            {
                // OnPlatform takes iOS, Android, then Windows Phone values. Headings are 12 points
                // on iOS and Android and 16 on Windows Phone, and body text is 12 or 14.
                var lbl = new Label()
                {
                    Text = rd.Title,
                    Font = Font.SystemFontOfSize(Device.OnPlatform<int>(12, 12, 16), FontAttributes.Bold),
                    HorizontalOptions = LayoutOptions.Center
                };
                var lblTx = new Label()
                {
                    Text = rd.Info,
                    Font = Font.SystemFontOfSize(Device.OnPlatform<int>(12, 12, 14), FontAttributes.None)
                };
                st.Children.Add(lbl);
                st.Children.Add(lblTx);
            }

            sv.Content = st;

            // Assigning Content replaces the layout that InitializeComponent loaded.
            this.Content = sv;
        }
    }
}
