/*
 * Applies a batch of comma-separated change statements to the local SQLite database, one statement
 * at a time. Each statement starts with an action code and a numeric id. The code picks which
 * table is touched and how the remaining fields map onto the row. Update codes change only rows
 * that already exist, and insert codes add only rows that are missing. Each write runs in its own
 * transaction, so statements applied before a failure stay saved. The method returns a text
 * report: either a trace of processed ids and codes with the affected-row count, or the failing
 * statement with its error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Forms;

namespace Telmerio.Cyclocross
{
    public class DatabaseUpdater
    {
        public DatabaseUpdater()
        {

        }

        /// <summary>
        /// Updates the local database with the server model
        /// </summary>
        /// <param name="statements">list of actions to update</param>
        /// <returns>result of the update</returns>
        public static string UpdateModel(IList<string> statements)
        {
            // The same connection from the ISQLite dependency service is used for every statement
            // in the batch.
            var con = DependencyService.Get<ISQLite>().GetConnection();
            string result = string.Empty;

            // Holds the statement being processed so the failure report can quote it.
            string lastAction = string.Empty;
            // Progress trace: it starts as "Start" and gets ",id" then ",code" for each statement,
            // e.g. "Start,7,UV,12,UTS".
            StringBuilder sb = new StringBuilder();
            // Sum of the counts returned by each Update or Insert call; skipped statements add
            // nothing, so it can be lower than the statement count.
            int affectedRecords = 0;
            int position = 1;

            sb.Append("Start");

            try
            {
                foreach (var item in statements)
                {
                    lastAction = item;

                    int id;
                    string action;
                    string[] parts;

                    // Empty fields are kept, so an empty value stays in its own position.
                    parts = item.Split(new string[] { "," }, StringSplitOptions.None);
                    // The id is always the second field. A statement with no comma or a
                    // non-numeric id throws here, and the catch below ends the batch.
                    id = Convert.ToInt32(parts[1]);
                    sb.Append(string.Concat(",", id.ToString()));
                    // Only the code is trimmed before matching, and the switch compares it
                    // case-sensitively.
                    action = parts[0].Trim();

                    switch (action)
                    {
                        case "UV":
                            {
                                sb.Append(",UV");
                                var dbVersion = con.Table<DbVersion>().First();
                                // The stored version only moves forward: with 5 stored, "UV,7"
                                // sets 7 while "UV,3" is ignored.
                                if (id > dbVersion.Version)
                                {
                                    dbVersion.Version = id;
                                    con.RunInTransaction(() => { affectedRecords += con.Update(dbVersion); });
                                }
                                break;
                            }
                        case "UTS":
                            {
                                sb.Append(",UTS");
                                var ts = con.Table<TrophyStanding>().Where(_ => _.Id == id).FirstOrDefault();

                                // An unknown id is skipped silently. Example: "UTS,12,5,40" sets
                                // row 12 to rider 5 and value "40"; the value is not trimmed.
                                if (ts != null)
                                {
                                    ts.RiderId = Convert.ToInt32(parts[2]);
                                    ts.Value = parts[3];

                                    con.RunInTransaction(() => { affectedRecords += con.Update(ts); });
                                }
                                break;
                            }
                        case "UC":
                            {
                                sb.Append(",UC");
                                var c = con.Table<Cross>().Where(_ => _.Id == id).FirstOrDefault();

                                if (c != null)
                                {
                                    // Fields 2 to 7 map in fixed order and text fields are
                                    // trimmed. Fewer than eight fields throws before the row is
                                    // written, which stops the batch.
                                    c.CountryId = Convert.ToInt32(parts[2]);
                                    c.TrophyId = Convert.ToInt32(parts[3]);
                                    c.Name = parts[4].Trim();
                                    c.Location = parts[5].Trim();
                                    c.Info = parts[6].Trim();
                                    c.Website = parts[7].Trim();

                                    con.RunInTransaction(() => { affectedRecords += con.Update(c); });
                                }
                                break;
                            }
                        case "UCD":
                            {
                                sb.Append(",UCD");
                                var cd = con.Table<CrossDetail>().Where(_ => _.Id == id).FirstOrDefault();

                                if (cd != null)
                                {
                                    cd.CountryId = Convert.ToInt32(parts[2]);
                                    cd.GoldRiderId = Convert.ToInt32(parts[3]);
                                    cd.SilverRiderId = Convert.ToInt32(parts[4]);
                                    cd.BronzeRiderId = Convert.ToInt32(parts[5]);

                                    con.RunInTransaction(() => { affectedRecords += con.Update(cd); });
                                }
                                break;
                            }
                        case "ICD":
                            {
                                sb.Append(",ICD");
                                var cd = con.Table<CrossDetail>().Where(_ => _.Id == id).FirstOrDefault();

                                // A row is added only when its id is absent, so repeating a
                                // statement neither duplicates nor overwrites it.
                                if (cd == null)
                                {
                                    // Expects eight fields: code, id, cross, country, year, then
                                    // the gold, silver and bronze rider ids.
                                    var newCrossDetail = new CrossDetail()
                                    {
                                        Id = id,
                                        CrossId = Convert.ToInt32(parts[2]),
                                        CountryId = Convert.ToInt32(parts[3]),
                                        Year = Convert.ToInt32(parts[4]),
                                        GoldRiderId = Convert.ToInt32(parts[5]),
                                        SilverRiderId = Convert.ToInt32(parts[6]),
                                        BronzeRiderId = Convert.ToInt32(parts[7])
                                    };

                                    con.RunInTransaction(() => { affectedRecords += con.Insert(newCrossDetail); });
                                }

                                break;
                            }
                        case "IR":
                            {
                                sb.Append(",IR");
                                var r = con.Table<Rider>().Where(_ => _.Id == id).FirstOrDefault();

                                if (r == null)
                                {
                                    // Names are stored exactly as sent, without trimming.
                                    var newRider = new Rider()
                                    {
                                        Id = id,
                                        CountryId = Convert.ToInt32(parts[2]),
                                        FirstName = parts[3],
                                        LastName = parts[4]
                                    };

                                    con.RunInTransaction(() => { affectedRecords += con.Insert(newRider); });
                                }

                                break;
                            }
                        case "IC":
                            {
                                sb.Append(",IC");
                                var c = con.Table<Country>().Where(_ => _.Id == id).FirstOrDefault();

                                if (c == null)
                                {
                                    var newCountry = new Country()
                                    {
                                        Id = id,
                                        Iso3 = parts[2],
                                        Name = parts[3]
                                    };

                                    con.RunInTransaction(() => { affectedRecords += con.Insert(newCountry); });
                                }
                                break;
                            }
                        default:
                            // An unknown code is only recorded in the trace, untrimmed, and the
                            // batch carries on.
                            sb.Append(string.Concat(",default: ", parts[0]));
                            break;
                    }

                    position++;
                }
            }
            catch (Exception ex)
            {
                // Statements before the failing one keep their committed changes. The report gives
                // the statement number, the total count, the raw statement and the exception
                // message.
                result = string.Format("Update failed (line {0} / {1}): \r\n {2} \r\n {3}",
                                       position, statements.Count, lastAction, ex.Message);
            }

            // A non-empty result means the catch ran.
            if (string.IsNullOrEmpty(result))
            {
                // The first number counts every statement, including skipped and unknown ones; the
                // second is the affected-row total.
                result = string.Format("Done! Executed {0} actions with {1} as result: \r\n {2}",
                                      statements.Count, affectedRecords, sb.ToString());
            }

            return result;
        }
    }
}
