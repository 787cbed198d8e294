/*
 * Builds the About screen, setting its title and picking one of two promo texts for the label by
 * whether the app runs as the free edition.
 */
using Xamarin.Forms;

namespace Telmerio.Cyclocross
{
    public partial class AboutPage : ContentPage
    {
        public AboutPage()
        {
            InitializeComponent();
            this.Title = "About";
            this.lblFreePromo.Text = App.IsFree ? 
                "In order to keep this application alive, I ask you to please buy the PRO version in order to support me to pay for the annual store and software licenses." :
                "Thank you for buying the PRO version! This will help me to pay for the annual store and software licenses.";
        }
    }
}
