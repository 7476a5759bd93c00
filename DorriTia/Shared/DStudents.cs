/*
 * Student profile deserialized from GetProfile's JSON. Newtonsoft fills properties whose names
 * match the reply's fields, ignoring case; a missing field stays null. A profile built offline has
 * every field null.
 */
using System;

namespace Ixmenia.Shared
{
    public class DStudents
    {
        public string Regno { get; set; }
        public string Name { get; set; }
        public string Fname { get; set; }
        public string Mname { get; set; }
        /// <summary>
        /// Dates and numeric ids are nullable, so absent values stay null rather than defaulting to
        /// zero.
        /// </summary>
        public DateTime? Dob { get; set; }
        public string Mobile { get; set; }
        public string Paddress { get; set; }
        public string Fmobile { get; set; }
        public string Phoner { get; set; }
        public string Stsession { get; set; }
        public DateTime? Doj { get; set; }
        public string Course { get; set; }
        public int? Courseid { get; set; }
        public string Rollno { get; set; }
        public string Hname { get; set; }
        public string Roomno { get; set; }
        public string Bedno { get; set; }
        public int? Routeid { get; set; }
        public string Routename { get; set; }
        public string Routecode { get; set; }
        public string EmNm { get; set; }
        public string EmMobile { get; set; }
        public string Status { get; set; }
    }
}
