/*
 * Carries one update-history entry: type code, version, description and detail lines.
 */
using System.Collections.Generic;

namespace LANVEVEL.Models
{
    public class AppUpdateHistoryDto
    {
        public AppUpdateHistoryDto()
        {
            // Initialized so callers can add detail lines without a null check.
            SubDetailContent = new List<string>();
        }
        public int UpdateType { get; set; }
        public string UpdateVer { get; set; }
        public string UpdateDescription { get; set; }
        public List<string> SubDetailContent { get; set; }
    }
}
