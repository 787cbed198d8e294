/*
 * Copies a rider's detail entries once, in their existing order, into an observable collection for
 * binding.
 */
using System.Collections.ObjectModel;

namespace Telmerio.Cyclocross
{
    public class RiderDetailInfoViewModel : BaseViewModel
    {
        public RiderDetailInfoViewModel(Rider r)
        {
            RiderInfo = new ObservableCollection<RiderDetail>();

            foreach (var detail in r.Details)
            {
                RiderInfo.Add(detail);
            }
        }

        public ObservableCollection<RiderDetail> RiderInfo { get; set; }
    }
}
