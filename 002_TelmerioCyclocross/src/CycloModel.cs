/*
 * Holds the whole data set in memory and links its flat, id-based rows into object graphs.
 * LoadFromDatabase reads every table through App.Database and then resolves countries, trophies,
 * riders, seasons, next dates and last winners by id. Objects are shared, so a Rider reached from
 * a CrossDetail is the same instance as the one in Riders. The Fill methods re-resolve medal
 * riders and their countries on demand, and the edition queries work on a cross's already loaded
 * Details.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telmerio.Cyclocross
{
    public class CycloModel
    {
        public CycloModel()
        {
            Countries = new List<Country>();
            Riders = new List<Rider>();
            Trophies = new List<Trophy>();
            TrophyStandings = new List<TrophyStanding>();
            Crosses = new List<Cross>();
            Seasons = new List<Season>(); 
        }

        public List<Country> Countries { get; set; }

        public List<Rider> Riders { get; set; }

        public List<Trophy> Trophies { get; set; }

        public List<TrophyStanding> TrophyStandings { get; set; }

        public List<Cross> Crosses { get; set; }

        public List<Season> Seasons { get; set; }

        public int Version { get; set; }

        public int DbVersion { get; set; }

        /// <summary>
        /// Maps a stored icon key to an image file name by exact, case-sensitive match. Null or any
        /// unknown key, including an already converted name such as "bpost.png", gives
        /// string.Empty.
        /// </summary>
        public static string ConvertTrophyToIcon(string icon)
        {
            if (icon != null)
            {
                switch (icon)
                {
                    case "RainbowJersey":
                        return "RainbowJersey.png";
                    case "BELJersey":
                        return "BELJersey.png";
                    case "NLDJersey":
                        return "NLDJersey.png";
                    case "DEUJersey":
                        return "DEUJersey.PNG";
                    case "FRAJersey":
                        return "FRAJersey.PNG";
                    case "ITAJersey":
                        return "ITAJersey.png";
                    case "CZEJersey":
                        return "CZEJersey.png";
                    case "bpost":
                        return "bpost.png";
                    case "soudal":
                        return "soudal.jpg";
                    case "superprestige":
                        return "superprestige2.jpg";
                    case "uci":
                        return "uci.jpg";
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// First and the rider lookups throw InvalidOperationException when a referenced id has no
        /// row, so the data must be referentially complete.
        /// </summary>
        public static CycloModel LoadFromDatabase()
        {
            var m = new CycloModel();
            
            m.Version = App.Database.Version();
            m.DbVersion = App.Database.DbVersion();

            m.Seasons = App.Database.GetSeasons();
            m.Countries = App.Database.GetCountries();
            m.Trophies = App.Database.GetTrophies();
            m.TrophyStandings = App.Database.GetTrophyStandings();
            m.Riders = App.Database.GetRiders();
            m.Crosses = App.Database.GetCrosses();

            // The lambda below reads currentSeason.Id, so a null current season throws as soon as
            // any cross has details.
            Season currentSeason = App.Database.GetCurrentSeason();

            foreach (Cross cross in m.Crosses)
            {
                cross.Details = App.Database.GetCrossDetails(cross.Id);
                // First returns the shared Trophy instance from m.Trophies, so cross.Trophy later
                // sees the icon rewrite made in the trophy loop.
                cross.Country = m.Countries.First(c => c.Id == cross.CountryId);                
                cross.Trophy = m.Trophies.First(t => t.Id == cross.TrophyId);

                CrossDetail cdCurrent = cross.Details.FirstOrDefault(cd2 => cd2.SeasonId == currentSeason.Id);

                if (cdCurrent != null)
                {
                    cross.NextDate = cdCurrent.Date;                    
                } 

                // Keeps only editions with a winner, newest Year first, with SeasonId breaking
                // ties. For example, Year 2016 with gold 0 and Year 2015 with gold 12 selects the
                // 2015 row.
                var cdLW = cross.Details.Where(cd => cd.GoldRiderId != 0).OrderByDescending(cd => cd.Year).ThenByDescending(cd => cd.SeasonId).FirstOrDefault();
                if (cdLW != null)
                {
                    var lw = m.Riders.Where(r => r.Id == cdLW.GoldRiderId).First();
                    cross.LastWinner = "Last Winner: " + lw.FirstName + " " + lw.LastName;
                }

                // Ids of 0 or below stay null here; a positive id with no rider throws.
                foreach (CrossDetail cd in cross.Details)
                {
                    if (cd.GoldRiderId > 0)
                    {
                        cd.GoldRider = m.Riders.First(r => r.Id == cd.GoldRiderId);
                    }

                    if (cd.SilverRiderId > 0)
                    {
                        cd.SilverRider = m.Riders.First(r => r.Id == cd.SilverRiderId);
                    }

                    if (cd.BronzeRiderId > 0)
                    {
                        cd.BronzeRider = m.Riders.First(r => r.Id == cd.BronzeRiderId);
                    }
                }

                // This must run before the trophy loop rewrites Trophy.Icon into a file name;
                // reversed, the key would already be converted and the lookup would return
                // string.Empty.
                cross.ImageUri = ConvertTrophyToIcon(cross.Trophy.Icon);
            }

            // Rider details are read once and grouped in memory, while trophy details are queried
            // once per trophy.
            List<RiderDetail> rds = App.Database.GetRiderDetails();
            foreach (Rider rider in m.Riders)
            {                
                rider.Country = m.Countries.First(c => c.Id == rider.CountryId);
                rider.Details = rds.Where(i => i.RiderId == rider.Id).ToList();
            }

            foreach (Trophy trophy in m.Trophies)
            {
                trophy.Details = App.Database.GetTrophyDetails(trophy.Id);

                // The standing is ordered by Sequence ascending; Sequence is never used as a
                // lookup key.
                trophy.Standing = m.TrophyStandings.Where(s => s.TrophyId == trophy.Id).OrderBy(s => s.Sequence).ToList();                

                foreach (TrophyDetail td in trophy.Details)
                {
                    td.Season = m.Seasons.First(x => x.Id == td.SeasonId);
                }

                // Overwrites the stored key with the file name on the in-memory object, so calling
                // this again on it would yield string.Empty.
                trophy.Icon = ConvertTrophyToIcon(trophy.Icon);
            }

            return m;
        }
        
        /// <summary>
        /// Unlike the loader, FirstOrDefault turns an id of 0 or an unknown id into null instead of
        /// throwing; a found rider's country must exist. Details must already be set.
        /// </summary>
        public void FillCrossDetails(Cross cross)
        {
            foreach (CrossDetail cd in cross.Details)
            {
                cd.GoldRider = Riders.FirstOrDefault(r => r.Id == cd.GoldRiderId);
                if (cd.GoldRider != null)
                {
                    cd.GoldRider.Country = Countries.First(c => c.Id == cd.GoldRider.CountryId);
                }

                cd.SilverRider = Riders.FirstOrDefault(r => r.Id == cd.SilverRiderId);
                if (cd.SilverRider != null)
                {
                    cd.SilverRider.Country = Countries.First(c => c.Id == cd.SilverRider.CountryId);
                }

                cd.BronzeRider = Riders.FirstOrDefault(r => r.Id == cd.BronzeRiderId);
                if (cd.BronzeRider != null)
                {
                    cd.BronzeRider.Country = Countries.First(c => c.Id == cd.BronzeRider.CountryId);
                }
            }
        }

        /// <summary>
        /// The earliest Year with a winner; equal years keep their order in Details, since OrderBy
        /// is stable.
        /// </summary>
        public CrossDetail CrossFirstEdition(Cross cross)
        {
            CrossDetail cd = cross.Details.Where(cd2 => cd2.GoldRiderId != 0).OrderBy(cd2 => cd2.Year).FirstOrDefault();
            return cd;
        }

        /// <summary>
        /// Same ordering as the last-winner query in LoadFromDatabase, so both agree on the latest
        /// edition.
        /// </summary>
        public CrossDetail CrossLastEdition(Cross cross)
        {
            CrossDetail cd = cross.Details.Where(cd2 => cd2.GoldRiderId != 0).OrderByDescending(cd2 => cd2.Year).ThenByDescending(cd2 => cd2.SeasonId).FirstOrDefault();
            return cd;
        }

        /// <summary>
        /// Counts only editions with a gold rider, so a scheduled race without a result is not
        /// included.
        /// </summary>
        public int CrossNumberOfEditions(Cross cross)
        {
            int n = cross.Details.Where(cd2 => cd2.GoldRiderId != 0).Count();
            return n;
        }

        /// <summary>
        /// Same rules as FillCrossDetails, applied to trophy seasons; assigning Country mutates the
        /// shared Rider objects.
        /// </summary>
        public void FillTrophyDetails(Trophy trophy)
        {
            foreach (TrophyDetail cd in trophy.Details)
            {
                cd.GoldRider = Riders.FirstOrDefault(r => r.Id == cd.GoldRiderId);
                if(cd.GoldRider != null)
                {
                    cd.GoldRider.Country = Countries.First(c => c.Id == cd.GoldRider.CountryId);
                }

                cd.SilverRider = Riders.FirstOrDefault(r => r.Id == cd.SilverRiderId);
                if(cd.SilverRider != null)
                {
                    cd.SilverRider.Country = Countries.First(c => c.Id == cd.SilverRider.CountryId);
                }

                cd.BronzeRider = Riders.FirstOrDefault(r => r.Id == cd.BronzeRiderId);
                if(cd.BronzeRider != null)
                {
                    cd.BronzeRider.Country = Countries.First(c => c.Id == cd.BronzeRider.CountryId);
                }
            }
        }

        /// <summary>
        /// Standing must be set, and every RiderId must exist, or First throws.
        /// </summary>
        public void FillTrophyStanding(Trophy trophy)
        {
            foreach (TrophyStanding s in trophy.Standing)
            {
                s.Rider = Riders.First(r => r.Id == s.RiderId);
            }
        }
    }
}
