/*
 * Key/value setting row stored by SQLite.Net, with an explicit integer primary key.
 */
using SQLite.Net.Attributes;

namespace Telmerio.Cyclocross
{
    public class Parameter
    {
        public Parameter()
        { 
        }
        
        [PrimaryKey]
        public int Id { get; set; }

        public string Key { get; set; }

        public string Value { get; set; }
    }
}
