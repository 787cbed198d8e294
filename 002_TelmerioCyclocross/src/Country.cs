/*
 * Country rows mapped by SQLite.Net; Id is generated on insert, and Iso3 builds rider flag image
 * paths.
 */
using SQLite.Net.Attributes;

namespace Telmerio.Cyclocross
{
    public class Country
    {
        public Country()
        {
        }

        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string Name { get; set; }

        public string Iso3 { get; set; }
    }
}
