/*
 * Supplies the About screen's bindable version strings: the app version from the platform provider
 * and the database version pair taken from the loaded model, each setter raising change
 * notification.
 */
using System;
using Xamarin.Forms;

namespace Telmerio.Cyclocross
{
    public class AboutViewModel : BaseViewModel
    {
        public AboutViewModel()
        {
            this.Version = DependencyService.Get<IVersionProvider>().Version;
            // App.Model is assigned in MainPage's constructor, so this view model must be created
            // after it; with Version 3 and DbVersion 12 the text reads "3 (12)".
            this.DbVersion = App.Model.Version.ToString() + " (" + App.Model.DbVersion.ToString() + ")";
        }

        private string _version;
        public string Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
                RaisePropertyChanged("Version");
            }
        }

        private string _dbVersion;
        public string DbVersion
        {
            get
            {
                return _dbVersion;
            }
            set
            {
                _dbVersion = value;
                RaisePropertyChanged("DbVersion");
            }
        }
    }
}
