/*
 * Drives the app through the device's console and reads each drawn screen as text: tapping
 * numbered entries of the start screen opens the race, season, trophy and rider lists, whose rows
 * and tabs are then checked. BrowseTests run on the installed database as it is; BrowseRuleTests
 * first change rows of it, so the restarted app reads the changed data.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Telmerio.Cyclocross.Tests
{
    public class BrowseTests
    {
        /// <summary>
        /// The race rows of a calendar screen: name and date.
        /// </summary>
        static (string Name, DateTime Date)[] Races(string screen)
        {
            // A race row reads as its tap number, a flag image in brackets, the name and a
            // yyyy-MM-dd date; Multiline lets ^ match at each row, and the lazy name stops at the
            // first " | " that a date follows.
            return Regex.Matches(screen, @"^\d+\) \[\S+\] \| (.+?) \| (\d{4}-\d\d-\d\d)", RegexOptions.Multiline)
                .Select(m => (m.Groups[1].Value, DateTime.Parse(m.Groups[2].Value))).ToArray();
        }

        [Fact]
        public void Upcoming_races_are_this_seasons_crosses_from_today_by_date()
        {
            using (var device = new Device())
            {
                // Tap 1 on the start screen opens the upcoming races; every date must be today or
                // later, and the list must equal itself sorted, so it is in date order.
                var races = Races(device.Do("tap 1"));
                Assert.Contains("== Upcoming races ==", device.Screen);
                Assert.Contains(races, r => r.Name == "Kasteelcross");
                Assert.All(races, r => Assert.True(r.Date >= DateTime.Today));
                Assert.Equal(races.OrderBy(r => r.Date), races);
            }
        }

        [Fact]
        public void Current_season_is_all_of_this_seasons_crosses_by_date()
        {
            using (var device = new Device())
            {
                var races = Races(device.Do("tap 2"));
                Assert.Contains("== Current season ==", device.Screen);
                Assert.Equal(10, races.Length);
                Assert.Contains(races, r => r.Name == "Duinencross" && r.Date < DateTime.Today);
                Assert.DoesNotContain(races, r => r.Name == "Pluimpapier Cross");
                Assert.Equal(races.OrderBy(r => r.Date), races);
                // Duinencross is the first, earliest row, and after its date the row also names
                // the last winner.
                Assert.Contains("Duinencross | " + races[0].Date.ToString("yyyy-MM-dd") + " | Last Winner: Jonas Claes", device.Screen);
            }
        }

        [Fact]
        public void A_race_shows_its_details_history_and_info_and_opens_its_website()
        {
            using (var device = new Device())
            {
                device.Do("tap 2");
                // The race opens on its Details tab; the star marks the tab shown.
                string details = device.Tap("Duinencross");
                Assert.Contains("Tabs: 1:Details*  2:History  3:Info", details);
                Assert.Contains("Belgium, Sint-Idesbald", details);
                Assert.Contains("World Cup", details);
                Assert.Contains("Most wins: Jonas Claes (2)", details);
                // Tab 2 lists the race's editions as year, flag and winner, each a numbered row.
                Assert.Matches(@"1\) \d{4} \| \[BEL.png\] \| Jonas Claes", device.Do("tab 2"));
                Assert.Contains("A sand race on the dunes by the sea.", device.Do("tab 3"));
                device.Do("tab 1");
                Assert.Contains("Web page: http://www.duinencross.example", device.Tap("www.duinencross.example"));
                // Two steps back leave the web page and then the race details, so the season list
                // is shown again.
                device.Do("back");
                device.Do("back");
                string noWebsite = device.Tap("Cross des Ardennes");
                // The screen must come back unchanged after tap 1: a race without a website has no
                // link to open.
                Assert.Equal(noWebsite, device.Do("tap 1"));
            }
        }

        [Fact]
        public void Trophies_are_listed_with_most_wins_and_open_their_standing_history_and_info()
        {
            using (var device = new Device())
            {
                string trophies = device.Do("tap 3");
                // Each trophy row ends in its most-wins column; the names must come in this fixed
                // order, which is not alphabetical.
                var names = Regex.Matches(trophies, @"^\d+\) \[\S+\] \| (.+?) \| Most win: ", RegexOptions.Multiline).Select(m => m.Groups[1].Value);
                Assert.Equal(new[] { "BPost bank trophy", "Superprestige", "World Cup", "World Championship", "Belgian Championship", "Dutch Championship" }, names);
                // A trophy with a standing opens on it, the tab titled with the trophy's name,
                // each row giving rank, flag, rider and points.
                Assert.Contains("Tabs: 1:Standing Superprestige*  2:History  3:Info", device.Tap("Superprestige"));
                Assert.Contains("1) 1 | [BEL.png] | Jonas Claes | 45 pts", device.Screen);
                Assert.Contains("Jonas Claes", device.Do("tab 2"));
                Assert.Contains("Eight races with points for the first fifteen riders.", device.Do("tab 3"));
                device.Do("back");
                // The trailing " |" requires the name to end there, so no row whose name only
                // begins with World Championship is tapped instead.
                string worlds = device.Tap("World Championship |");
                // Unlike Superprestige, the World Championship opens race details with a location
                // rather than a standing.
                Assert.Contains("Tabs: 1:Details*  2:History  3:Info", worlds);
                Assert.Contains("Luxembourg, Beckerich", worlds);
            }
        }

        [Fact]
        public void Top_riders_are_the_eight_listed_riders_with_their_titles_and_open_their_details_and_info()
        {
            using (var device = new Device())
            {
                string riders = device.Do("tap 4");
                // The name column runs to the next | or the line end, so rows with and without a
                // title column both match; Trim drops the space before the |.
                var names = Regex.Matches(riders, @"^\d+\) \[\S+\] \| ([^|\r\n]+)", RegexOptions.Multiline).Select(m => m.Groups[1].Value.Trim()).ToArray();
                Assert.Equal(new[] { "Bram Willems", "Felix Wagner", "Jonas Claes", "Karel Novak", "Marco Rossi", "Pieter de Vries", "Ruud Bakker", "Sander Mertens" }, names);
                Assert.Contains("Ruud Bakker | 2x World Champion", riders);
                // Jonas Claes has no title, so his row ends at his name.
                Assert.Matches(@"Jonas Claes\r?\n", riders);
                string details = device.Tap("Ruud Bakker");
                // The rider's details count each kind of title he won.
                Assert.Contains("World Champion (2)", details);
                Assert.Contains("World Cup (2)", details);
                Assert.Contains("Dutch Championship (1)", details);
                Assert.Contains("Two world titles and two World Cup wins.", device.Do("tab 2"));
            }
        }
    }

    public class BrowseRuleTests
    {
        [Fact]
        public void Upcoming_races_start_today_while_the_current_season_keeps_the_earlier_ones()
        {
            using (var device = Device.Restarted(first =>
            {
                // Dates are stored as ticks; rows 15 and 9 are Bosrit and Kasteelcross, as the
                // assertions below rely on, now set to today and yesterday.
                first.Execute("UPDATE CrossDetail SET Date = ? WHERE Id = ?", DateTime.Today.Ticks, 15);
                first.Execute("UPDATE CrossDetail SET Date = ? WHERE Id = ?", DateTime.Today.AddDays(-1).Ticks, 9);
            }))
            {
                // Upcoming starts at today itself, so Bosrit is listed while yesterday's
                // Kasteelcross is left out; the season list keeps both.
                string upcoming = device.Do("tap 1");
                Assert.Contains("Bosrit", upcoming);
                Assert.DoesNotContain("Kasteelcross", upcoming);
                device.Do("back");
                string season = device.Do("tap 2");
                Assert.Contains("Bosrit", season);
                Assert.Contains("Kasteelcross", season);
            }
        }

        [Fact]
        public void The_free_edition_shows_three_of_standing_and_history_then_its_promo_row()
        {
            // An older season, whose World Cup winner the free edition leaves out.
            using (var device = Device.Restarted(first =>
            {
                // Dates go in as ticks, the form the app's connection stores them in.
                first.Execute("INSERT INTO Season VALUES (?, ?, ?)", 4, new DateTime(2010, 9, 1).Ticks, new DateTime(2011, 2, 28).Ticks);
                first.Execute("INSERT INTO TrophyDetail VALUES (?, ?, ?, ?, ?, ?)", 10, 2, 4, 46, 0, 0);
            }))
            {
                device.Do("tap 3");
                string standing = device.Tap("World Cup");
                // After three riders the promo row takes the fourth number, and Lucas Peeters must
                // not appear.
                Assert.Contains("3) 3 | [NLD.png] | Pieter de Vries | 120 pts", standing);
                Assert.Contains("4) Top 10 in PRO version!", standing);
                Assert.DoesNotContain("Lucas Peeters", standing);
                string history = device.Do("tab 2");
                // The history's third row is already the promo, so only two seasons are shown
                // before it.
                Assert.Contains("3) Buy Pro version for full statistics!", history);
                Assert.DoesNotContain("Felix Wagner", history);
                device.Do("back");
                device.Do("back");
                // Two steps back return to the start screen; a race's history, here World
                // Championships from the upcoming list, is cut the same way after two editions.
                device.Do("tap 1");
                device.Tap("World Championships");
                string raceHistory = device.Do("tab 2");
                Assert.Matches(@"1\) \d{4} \| \[NLD.png\] \| Ruud Bakker\r?\n2\) \d{4} \| \[ITA.png\] \| Marco Rossi\r?\n3\) Buy Pro version for full statistics!", raceHistory);
            }
        }

        [Fact]
        public void Most_wins_come_from_the_stored_record_else_are_counted_for_the_trophy_or_its_race()
        {
            using (var device = new Device())
            {
                string trophies = device.Do("tap 3");
                // Each row reads the trophy's name, then Most win: with the rider and his count in
                // brackets followed by x.
                Assert.Contains("Superprestige | Most win: Sander Mertens (7 x)", trophies);
                Assert.Contains("World Cup | Most win: Ruud Bakker (2 x)", trophies);
                // Two riders have two titles: the one who won first is named.
                Assert.Contains("World Championship | Most win: Sander Mertens (2 x)", trophies);
            }
        }

        [Fact]
        public void First_and_last_edition_and_their_number_skip_the_editions_without_a_winner()
        {
            using (var device = new Device())
            {
                device.Do("tap 1");
                string details = device.Tap("Kasteelcross");
                // Only editions with a winner are counted, so the number, the first edition's year
                // and the first and last winners all come from those.
                Assert.Contains("Number of editions: 2", details);
                // The first edition's year is read from the screen and must reappear in the First
                // winner heading, with the flag and the name on the lines after it.
                var first = Regex.Match(details, @"First edition: (\d{4})").Groups[1].Value;
                Assert.Matches(@"First winner \(" + first + @"\)\r?\n\[BEL.png\]\r?\nJonas Claes", details);
                Assert.Matches(@"Last winner \(\d{4}\)\r?\n\[BEL.png\]\r?\nLucas Peeters", details);
            }
        }
    }
}
