using System;

namespace Ixmenia.Shared
{
    public class AlertList
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Msg { get; set; }
        public DateTime? Cdate { get; set; }
        public string Isread { get; set; }
        public string Isreply { get; set; }

        /// <summary>
        /// Every alert takes a reply except those with Isreply "N", as ReplyAlert checks.
        /// </summary>
        public bool ShowReply => Isreply != "N";
    }
}
