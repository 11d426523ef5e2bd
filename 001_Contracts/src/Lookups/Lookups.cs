/*
 * Models lookup tables: each named Table holds Entry rows of code, description and active flag,
 * and Entries starts empty rather than null.
 */
using System.Collections.Generic;

namespace Contracts.Lookups
{
    public class Table
    {
        public string Name { get; set; }

        public List<Entry> Entries = new List<Entry>();
    }

    public class Entry
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public bool Active { get; set; }
    }

}
