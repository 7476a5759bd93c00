/*
 * A leave request with typed dates, nullable creation date and gate pass number, and proof bytes
 * exposed as an image for Xamarin.Forms binding. Computed properties derive status text, a color
 * name and whether the leave is medical. Unlike Stuleave, unknown approval codes read as pending
 * here.
 */
using System;
using System.IO;
using Xamarin.Forms;

namespace DorriTia.Models
{
    public class Stuleave2
    {
        public int Id { get; set; }
        public string Stuno { get; set; }
        /// <summary>
        /// Fdate and Tdate are non-nullable, so a missing value stays DateTime.MinValue.
        /// </summary>
        public DateTime Fdate { get; set; }
        public DateTime Tdate { get; set; }
        public string Sturemarks { get; set; }
        public string Adminremarks { get; set; }
        public string Isapprove { get; set; }
        public string Updateon { get; set; }
        public DateTime? Cdate { get; set; }
        public string Updateby { get; set; }
        public byte[] Proofdoc { get; set; }
        public string Mimetype { get; set; }
        public string Filename { get; set; }
        public string Leavetype { get; set; }
        public string Name { get; set; }
        public string Rollno { get; set; }
        public string Regno { get; set; }
        public string Fname { get; set; }
        public string Course { get; set; }
        public string Mobile { get; set; }
        public string Fromtime { get; set; }
        public string Totime { get; set; }
        public bool IsMedical => Leavetype == "Medical";
        /// <summary>
        /// Only "Y" gives green; pending, forwarded and null all show red.
        /// </summary>
        public string Appcolor
        {
            get
            {
                if (Isapprove == "Y")
                    return "green";

                return "red";
            }
        }

        /// <summary>
        /// Same test as IsMedical.
        /// </summary>
        public bool ShowPrrof => Leavetype == "Medical";
        public decimal? Gatepassno { get; set; }
        /// <summary>
        /// Null or any unlisted code falls back to "Pending for Approval", as does "N".
        /// </summary>
        public string Status
        {
            get
            {
                if (Isapprove == "N")
                    return "Pending for Approval";
                else if (Isapprove == "Y")
                    return "Approved";
                else if (Isapprove == "R")
                    return "Rejected";
                else if (Isapprove == "F")
                    return "Forward";

                return "Pending for Approval";
            }
        }

        /// <summary>
        /// Each read builds a new source; null proof bytes give no image.
        /// </summary>
        public ImageSource CalImage
        {
            get
            {
                if (Proofdoc != null)
                {
                    // The local holds the array seen at this read, so reassigning Proofdoc later
                    // does not change an already returned source, and each stream request wraps
                    // the bytes in a fresh MemoryStream.
                    var proofdoc = Proofdoc;
                    return ImageSource.FromStream(() => new MemoryStream(proofdoc));
                }
                else
                    return null;
            }
        }
    }
}
