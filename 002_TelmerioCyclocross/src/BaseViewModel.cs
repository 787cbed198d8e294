/*
 * Gives every view model a PropertyChanged event and a helper that raises it by property name, so
 * views bound to it refresh.
 */
using System.ComponentModel;

namespace Telmerio.Cyclocross
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        public BaseViewModel()
        {
        }        

        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }
    }
}
