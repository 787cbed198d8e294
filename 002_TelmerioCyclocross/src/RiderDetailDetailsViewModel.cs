/*
 * Builds the display strings for one rider's page from App.Model: flag, name, country, birth
 * details, and, for each title, a count label and a comma-separated list of winning years or
 * seasons. A win is any detail whose GoldRiderId equals the rider's Id. World championships come
 * from cross 14 and the three series titles from trophies 1, 2 and 3. The national title comes
 * from pairing trophies with crosses in the rider's country. All values are set once in the
 * constructor, and each setter raises a change notification through BaseViewModel so bound views
 * refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Telmerio.Cyclocross
{
    public class RiderDetailDetailsViewModel : BaseViewModel
    {
        public RiderDetailDetailsViewModel(Rider r)
        {
            // Keeps the last seven characters of r.Flag, so a 20-character value yields characters
            // 13 to 19. A value shorter than seven makes Substring throw.
            Flag = r.Flag.Substring(r.Flag.Length - 7, 7);
            Name = r.Name;
            Location = r.Country.Name;
            // The date is written year-month-day, then a comma and BirthLocation.
            Born = string.Format("° {0:yyyy-MM-dd}, {1}", r.BirthDate, r.BirthLocation);


            // First throws when no cross with Id 14 exists, so App.Model must be loaded before
            // this view model is built; the same holds for trophies 1, 2 and 3 below.
            Cross cross = App.Model.Crosses.First(s => s.Id == 14);

            // With no wins the label reads "World Champion (0)" and the dates string is empty.
            IEnumerable<CrossDetail> RiderWorldChampDetails = cross.Details.Where(x => x.GoldRiderId == r.Id);
            WChampNr = string.Format("World Champion ({0})", RiderWorldChampDetails.Count());
            WChampDates = string.Join(", ", RiderWorldChampDetails.OrderBy(w => w.Year).Select(w => w.Year.ToString().Trim()));


            Trophy wtrophy = App.Model.Trophies.First(t => t.Id == 2);

            // Each season becomes the start year, a dash and the last two digits of the end year;
            // for example, a season from 2014 to 2015 gives "2014-15".
            IEnumerable<string> co_yeardetails =
                wtrophy.Details.Where(w => w.GoldRiderId == r.Id)
                    .OrderBy(w => w.Season.Start.Year)
                    .Select(w => w.Season.Start.Year + "-" + w.Season.End.Year.ToString().Substring(2));

            WCupNr = string.Format("World Cup ({0})", co_yeardetails.Count());
            WCupDates = string.Join(", ", co_yeardetails);


            Trophy trophy = App.Model.Trophies.First(t => t.Id == 1);

            // This query sorts by the full Season.Start value rather than only its year, but its
            // labels are built the same way as the World Cup ones.
            IEnumerable<string> sp_yeardetails =
                trophy.Details.Where(w => w.GoldRiderId == r.Id)
                    .OrderBy(w => w.Season.Start)
                    .Select(w => w.Season.Start.Year + "-" + w.Season.End.Year.ToString().Substring(2));

            SPNr = string.Format("Superprestige ({0})", sp_yeardetails.Count());
            SPDates = string.Join(", ", sp_yeardetails);


            Trophy bptrophy = App.Model.Trophies.First(t => t.Id == 3);

            IEnumerable<string> bp_yeardetails =
                bptrophy.Details.Where(w => w.GoldRiderId == r.Id)
                    .OrderBy(w => w.Season.Start.Year)
                    .Select(w => w.Season.Start.Year + "-" + w.Season.End.Year.ToString().Substring(2));

            BPostNr = string.Format("BPost bank / GvA ({0})", bp_yeardetails.Count());
            BPostDates = string.Join(", ", bp_yeardetails);

            // Only trophies with a positive CrossId are linked to a cross, and a trophy counts as
            // national when that cross has the rider's CountryId. If several trophies match, the
            // last one in App.Model.Trophies overwrites NKNr and NKDates. If none match, both stay
            // null.
            foreach (Trophy rtrophy in App.Model.Trophies)
            {
                if (rtrophy.CrossId > 0)
                {
                    // First throws if a trophy's CrossId matches no cross in the model.
                    Cross rcross = App.Model.Crosses.First(s => s.Id == rtrophy.CrossId);

                    if (rcross.CountryId == r.CountryId)
                    {

                        IEnumerable<CrossDetail> RiderNationalChampDetails = rcross.Details.Where(x => x.GoldRiderId == r.Id);
                        NKNr = string.Format("{0} ({1})", rtrophy.Name, RiderNationalChampDetails.Count());
                        NKDates = string.Join(", ", RiderNationalChampDetails.OrderBy(w => w.Year).Select(w => w.Year.ToString().Trim()));
                    }
                }
                
            }
        }

        private string _flag;
        /// <summary>
        /// Every property below stores its value and then raises PropertyChanged with a string
        /// literal, which must match the property name for bindings to update.
        /// </summary>
        public string Flag
        {
            get { return _flag; }
            set
            {
                _flag = value; RaisePropertyChanged("Flag");
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value; RaisePropertyChanged("Name");
            }
        }

        private string _location;
        public string Location
        {
            get { return _location; }
            set
            {
                _location = value; RaisePropertyChanged("Location");
            }
        }

        private string _born;
        public string Born
        {
            get { return _born; }
            set
            {
                _born = value; RaisePropertyChanged("Born");
            }
        }

        private string _wChampNr;
        public string WChampNr
        {
            get { return _wChampNr; }
            set
            {
                _wChampNr = value; RaisePropertyChanged("WChampNr");
            }
        }
        private string _wChampDates;
        public string WChampDates
        {
            get { return _wChampDates; }
            set
            {
                _wChampDates = value; RaisePropertyChanged("WChampDates");
            }
        }

        private string _wCupNr;
        public string WCupNr
        {
            get { return _wCupNr; }
            set
            {
                _wCupNr = value; RaisePropertyChanged("WCupNr");
            }
        }
        private string _wCupDates;
        public string WCupDates
        {
            get { return _wCupDates; }
            set
            {
                _wCupDates = value; RaisePropertyChanged("WCupDates");
            }
        }

        private string _sPNr;
        public string SPNr
        {
            get { return _sPNr; }
            set
            {
                _sPNr = value; RaisePropertyChanged("SPNr");
            }
        }
        private string _sPDates;
        public string SPDates
        {
            get { return _sPDates; }
            set
            {
                _sPDates = value; RaisePropertyChanged("SPDates");
            }
        }

        private string _bPostNr;
        public string BPostNr
        {
            get { return _bPostNr; }
            set
            {
                _bPostNr = value; RaisePropertyChanged("BPostNr");
            }
        }
        private string _bPostDates;
        public string BPostDates
        {
            get { return _bPostDates; }
            set
            {
                _bPostDates = value; RaisePropertyChanged("BPostDates");
            }
        }

        private string _nKNr;
        public string NKNr
        {
            get { return _nKNr; }
            set
            {
                _nKNr = value; RaisePropertyChanged("NKNr");
            }
        }
        private string _nKDates;
        public string NKDates
        {
            get { return _nKDates; }
            set
            {
                _nKDates = value; RaisePropertyChanged("NKDates");
            }
        }
    }
}
