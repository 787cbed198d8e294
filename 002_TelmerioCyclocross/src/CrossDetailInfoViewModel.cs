/*
 * Exposes a cross's Info text as a single bindable property, set once from the cross passed to the
 * constructor.
 */
namespace Telmerio.Cyclocross
{
    public class CrossDetailInfoViewModel : BaseViewModel
    {
        private string _info;
        public string Info
        {            
            get
            {
                return _info;
            }
            set
            {
                _info = value;
                RaisePropertyChanged("Info");
            }
        }

        public CrossDetailInfoViewModel(Cross c)
        {
            Info = c.Info;
        }
    }
}
