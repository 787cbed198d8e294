/*
 * Exposes a trophy's Info text as one bindable property, filled once from the trophy passed to the
 * constructor.
 */
namespace Telmerio.Cyclocross
{
    public class TrophyDetailInfoViewModel : BaseViewModel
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

        public TrophyDetailInfoViewModel(Trophy t)
        {
            Info = t.Info;
        }
    }
}
