/*
 * Shows the update screen, titled "Update info", bound to a view model that starts the download.
 */
using Xamarin.Forms;

namespace Telmerio.Cyclocross
{	
	public partial class UpdatePage : ContentPage
	{	
        public UpdatePage()
        {                    
            InitializeComponent();
            
            Title = "Update info";

            BindingContext = new UpdateViewModel();
        }
	}
}
