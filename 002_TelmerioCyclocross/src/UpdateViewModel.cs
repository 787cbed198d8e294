/*
 * Reports a database update to the view. It shows the current version, listens for progress and
 * result messages from the platform downloader, and starts the download as soon as it is
 * constructed.
 */
using System;

using Xamarin.Forms;

namespace Telmerio.Cyclocross
{	
	public class UpdateViewModel : BaseViewModel
	{
        private string _currentVersion;
        public string CurrentVersion
        {
            get { return _currentVersion; }
            set { 
                _currentVersion = value;
                RaisePropertyChanged("CurrentVersion");
            }
        }
        
        private float _downloadProgress;
        public float DownloadProgress
        {
            get { return _downloadProgress; }
            set { 
                _downloadProgress = value;
                RaisePropertyChanged("DownloadProgress");
            }
        }

        private string _downloadResult;
        public string DownloadResult
        {
            get { return _downloadResult; }
            set { 
                _downloadResult = value;
                RaisePropertyChanged("DownloadResult");
            }
        }

        public UpdateViewModel()
        {   
            CurrentVersion = "Current database version: " + App.Model.Version;
            
            // Both subscriptions are made before Download is called, so messages sent as soon as
            // it starts are not missed. Only messages sent by an IDownloader under the name
            // "update" with a float argument reach this handler.
            MessagingCenter.Subscribe<IDownloader, float>(this, "update", (sender, arg) => {
                DownloadProgress = arg;
            });

            // Messages named "result" carry a string that is shown as the outcome of the download.
            MessagingCenter.Subscribe<IDownloader, string>(this, "result", (sender, arg) => {
                DownloadResult = arg;
            });

            // DependencyService returns the platform's registered IDownloader; the call runs
            // inside the constructor, so opening the page starts the download.
            DependencyService.Get<IDownloader>().Download(); 
        }                    
	}	
}
