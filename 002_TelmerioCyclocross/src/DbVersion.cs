/*
 * Single-row table holding the schema or data version number read back at load.
 */
using System;
using SQLite.Net.Attributes;

namespace Telmerio.Cyclocross
{
    public class DbVersion
    {
        public DbVersion()
        { 
        }
        
        [PrimaryKey]
        public int Id { get; set; }

        public int Version { get; set; }
    }
}
