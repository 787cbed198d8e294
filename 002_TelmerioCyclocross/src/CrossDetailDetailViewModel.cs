/*
 * Builds the summary shown for one cross. It asks App.Model to fill the cross, copies its basic
 * fields into bindable properties, and derives the first-edition, last-edition and most-wins
 * figures from the cross's yearly detail records. Everything is computed once in the constructor;
 * the setters afterwards only store a value and notify the view.
 */
using System;
using System.Linq;

namespace Telmerio.Cyclocross
{
    public class CrossDetailDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Each property below stores its value in a backing field and raises PropertyChanged with
        /// a literal name string, which must match the property name exactly or bound views will
        /// not refresh.
        /// </summary>
        private string _flag;
        public string Flag { 
            get
            {
                return _flag;
            }
            set
            {
                _flag = value;
                RaisePropertyChanged("Flag");
            }
        }

        private string _name;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        private string _location;
        public string Location
        {
            get
            {
                return _location;
            }
            set
            {
                _location = value;
                RaisePropertyChanged("Location");
            }
        }

        private DateTime _date;
        public DateTime Date
        {
            get
            {
                return _date;
            }
            set
            {
                _date = value;
                RaisePropertyChanged("Date");
            }
        }

        private string _trophy;
        public string Trophy
        {
            get
            {
                return _trophy;
            }
            set
            {
                _trophy = value;
                RaisePropertyChanged("Trophy");
            }
        }

        private string _website;
        public string Website
        {
            get
            {
                return _website;
            }
            set
            {
                _website = value;
                RaisePropertyChanged("Website");
            }
        }

        private string _firstEdition;
        public string FirstEdition
        {
            get
            {
                return _firstEdition;
            }
            set
            {
                _firstEdition = value;
                RaisePropertyChanged("FirstEdition");
            }
        }

        private string _numberOfEditions;
        public string NumberOfEditions
        {
            get
            {
                return _numberOfEditions;
            }
            set
            {
                _numberOfEditions = value;
                RaisePropertyChanged("NumberOfEditions");
            }
        }

        private string _firstWinner;
        public string FirstWinner
        {
            get
            {
                return _firstWinner;
            }
            set
            {
                _firstWinner = value;
                RaisePropertyChanged("FirstWinner");
            }
        }

        private string _firstWinnerRider;
        public string FirstWinnerRider
        {
            get
            {
                return _firstWinnerRider;
            }
            set
            {
                _firstWinnerRider = value;
                RaisePropertyChanged("FirstWinnerRider");
            }
        }

        private string _firstWinnerFlag;
        public string FirstWinnerFlag
        {
            get
            {
                return _firstWinnerFlag;
            }
            set
            {
                _firstWinnerFlag = value;
                RaisePropertyChanged("FirstWinnerFlag");
            }
        }

        private string _lastWinner;
        public string LastWinner
        {
            get
            {
                return _lastWinner;
            }
            set
            {
                _lastWinner = value;
                RaisePropertyChanged("LastWinner");
            }
        }

        private string _lastWinnerRider;
        public string LastWinnerRider
        {
            get
            {
                return _lastWinnerRider;
            }
            set
            {
                _lastWinnerRider = value;
                RaisePropertyChanged("LastWinnerRider");
            }
        }

        private string _lastWinnerFlag;
        public string LastWinnerFlag
        {
            get
            {
                return _lastWinnerFlag;
            }
            set
            {
                _lastWinnerFlag = value;
                RaisePropertyChanged("LastWinnerFlag");
            }
        }


        private string _mostWinsRider;
        public string MostWinsRider
        {
            get
            {
                return _mostWinsRider;
            }
            set
            {
                _mostWinsRider = value;
                RaisePropertyChanged("MostWinsRider");
            }
        }

        private string _mostWinsFlag;
        public string MostWinsFlag
        {
            get
            {
                return _mostWinsFlag;
            }
            set
            {
                _mostWinsFlag = value;
                RaisePropertyChanged("MostWinsFlag");
            }
        }



        /// <summary>
        /// Callers pass a cross that must have a non-null Country; a null Country or null Details
        /// throws here, during construction.
        /// </summary>
        public CrossDetailDetailViewModel(Cross c)
        {
            // Called first so that whatever it loads onto c is in place before the properties
            // below and the Details query read it.
            App.Model.FillCrossDetails(c);

            // The flag image name comes from the country's ISO3 code, so a cross whose
            // Country.Iso3 is "BEL" shows "BEL.png".
            Flag = c.Country.Iso3 + ".png";
            Name = c.Name;
            // Joins country and place with a comma, for example country "Belgium" and location
            // "Koksijde" become "Belgium, Koksijde".
            Location = c.Country.Name + ", " + c.Location;
            Date = c.NextDate;
            // A cross without a trophy leaves Trophy null, so the view gets no trophy text rather
            // than an exception.
            if (c.Trophy != null)
            {
                Trophy = c.Trophy.Name;
            }
            Website = c.Website;
            

            var firstEdition = App.Model.CrossFirstEdition(c);
            var lastEdition = App.Model.CrossLastEdition(c);            
            // The count is turned into a string because NumberOfEditions is bound as text.
            var numberOfEditions = App.Model.CrossNumberOfEditions(c);

            NumberOfEditions = numberOfEditions.ToString();

            
            // Counts wins per rider by grouping detail records on their non-null GoldRider;
            // records with no winner are skipped. The query is lazy, so Any, Max and Where below
            // each run it again over c.Details.
            var mostWins = c.Details
                .Where(h => h.GoldRider != null)
                .GroupBy(h => h.GoldRider)
                .Select(x  => new { 
                    Rider = x.Key, 
                    Frequency = x.Count()
                });
                
            // With no recorded winners the most-wins properties stay null.
            if (mostWins.Any())
            {
                var maxWins = mostWins.Max(x => x.Frequency);
                // On a tie the first group wins, and GroupBy orders groups by each rider's first
                // appearance in Details: for winners A, B, A, B, both riders have 2, and A is
                // shown as "A (2)".
                var tmp = mostWins.Where(x => x.Frequency == maxWins).ToList();
                MostWinsRider = tmp[0].Rider.Name + " (" + maxWins + ")";
                // Keeps only the last seven characters of the rider's Flag; a Flag shorter than
                // seven characters throws ArgumentOutOfRangeException.
                MostWinsFlag = tmp[0].Rider.Flag.Substring(tmp[0].Rider.Flag.Length - 7, 7);
            }            
           
            // When no first edition is found, FirstEdition and the first-winner properties stay
            // null; when one is found, its GoldRider must not be null.
            if (firstEdition != null)
            {
                FirstEdition = firstEdition.Year.ToString();
                // The year goes into the label itself, for example "First winner (1995)".
                FirstWinner = "First winner (" + firstEdition.Year.ToString() + ")";
                FirstWinnerRider = firstEdition.GoldRider.Name;
                FirstWinnerFlag = firstEdition.GoldRider.Flag.Substring(firstEdition.GoldRider.Flag.Length - 7, 7);
            }
            // Same pattern as the first edition, using the latest edition's winner and year.
            if (lastEdition != null)
            {
                LastWinner = "Last winner (" + lastEdition.Year.ToString() + ")";
                LastWinnerRider = lastEdition.GoldRider.Name;
                LastWinnerFlag = lastEdition.GoldRider.Flag.Substring(lastEdition.GoldRider.Flag.Length - 7, 7);                        
            }
        }
    }
}
