/*
 * One row of parent feedback, joining the answer with student, employee, department and question
 * details for display.
 */
using System;

namespace DorriTia.Models
{
    public class ParentFeedbackModel
    {
        public int Id { get; set; }
        public int? Empcode { get; set; }
        public int Id1 { get; set; }
        public int? Fbid { get; set; }
        public string Fbans { get; set; }
        public string Name { get; set; }
        public string Rollno { get; set; }
        public string Stuno { get; set; }
        public DateTime? Cdate { get; set; }
        public string EmNm { get; set; }
        public string DeptName { get; set; }
        public string Fbtext { get; set; }
        public string Groupname { get; set; }
        public string Inputtype { get; set; }
        /// <summary>
        /// True for any Groupname other than "BLANK", including null, and false only when it equals
        /// "BLANK".
        /// </summary>
        public bool IsBlank => Groupname != "BLANK";
    }
}
