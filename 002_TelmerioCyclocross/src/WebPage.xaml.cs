/*
 * Shows a content page for a given URL. The URL goes to a WebViewModel set as the page's binding
 * context, and its WebPage setter raises a change notification so bound views update.
 */
using Xamarin.Forms;

namespace Telmerio.Cyclocross
{
    public partial class WebPage : ContentPage
    {
        public WebPage(string url)
        {
            InitializeComponent();
            BindingContext = new WebViewModel(url);

        }
    }

    public class WebViewModel : BaseViewModel
    {
        public WebViewModel(string url)
        {
            WebPage = url;
        }

        private string _webPage;
        public string WebPage
        {
            get { return _webPage; }
            set
            {
                _webPage = value; RaisePropertyChanged("WebPage");
            }
        }
    }
}
