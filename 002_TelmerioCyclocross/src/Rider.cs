/*
 * Rider record; Country and Details are [Ignore] and are filled by CycloModel after loading.
 */
using System;
using System.Collections.Generic;
using SQLite.Net.Attributes;

namespace Telmerio.Cyclocross
{
    public class Rider
    {
        public Rider()
        {
        }

        [PrimaryKey]
        public int Id { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public DateTime BirthDate { get; set; }

        public string BirthLocation { get; set; }
        
        [Ignore]
        public string Name { get { return FirstName + " " + LastName; } }

        [Ignore]
        public string NameShort { get { return (!string.IsNullOrEmpty(FirstName)?FirstName[0].ToString()+". ":string.Empty) + LastName; } }

        [Ignore]
        public Country Country { get; set; }

        public int CountryId { get; set; }
        
        [Ignore]
        public string Flag 
        {
            // Gives string.Empty until Country is resolved; with Iso3 "BEL" the path is
            // "../Images/Flags/BEL.png".
            get 
            {
                if(this.Country==null)
                    return string.Empty;

                return "../Images/Flags/" + this.Country.Iso3 + ".png"; 
            }
        }

        [Ignore]
        public List<RiderDetail> Details { get; set; }
    }
}
