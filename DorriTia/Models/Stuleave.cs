/*
 * A student leave request in which every date and time arrives as a string, plus proof document
 * bytes, student details and hostel fields. Two computed properties turn the Isapprove code into
 * display text and a color name. The two mappings cover the codes differently, so one record can
 * show a black color with "Rejected" text.
 */
namespace DorriTia.Models
{
    public class Stuleave
    {
        public int Id { get; set; }
        public string Stuno { get; set; }
        public string Fdate { get; set; }
        public string Tdate { get; set; }
        public string Sturemarks { get; set; }
        public string Adminremarks { get; set; }
        public string Isapprove { get; set; }
        public string Updateon { get; set; }
        public string Cdate { get; set; }
        public string Enterby { get; set; }
        /// <summary>
        /// Raw proof bytes; Mimetype and Filename describe them.
        /// </summary>
        public byte[] Proofdoc { get; set; }
        public string Fromtime { get; set; }
        public string Totime { get; set; }
        public string Mimetype { get; set; }
        public string Filename { get; set; }
        public string Leavetype { get; set; }
        public string Name { get; set; }
        public string Rollno { get; set; }
        public string Regno { get; set; }
        public string Fname { get; set; }
        public string Course { get; set; }
        public string Mobile { get; set; }
        public string Ftime { get; set; }
        public string Ttime { get; set; }
        public string Isforward { get; set; }
        public string FromLeave { get; set; }
        public string ToLeave { get; set; }
        public int? Hostalid { get; set; }
        public int? Incharge { get; set; }
        public string Hostalok { get; set; }
        /// <summary>
        /// "Y" gives green and "R" gives red; "N", any other code or null gives black.
        /// </summary>
        public string Appcolor {
            get {
                if (Isapprove == "Y")
                    return "green";
                if (Isapprove == "R")
                    return "red";

                return "black";
            }
        }

        /// <summary>
        /// Only "N" and "Y" have their own text; "R", "F", null and any other code all read as
        /// "Rejected".
        /// </summary>
        public string Status
        {
            get
            {
                if (Isapprove == "N")
                    return "Pending for Approval";
                else if (Isapprove == "Y")
                    return "Approved";
                else
                    return "Rejected";
            }
        }

    }

}
