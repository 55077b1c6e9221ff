/*
 * Saves a named report layout for a user id as raw bytes in ReportStream.
 */
namespace MoadianApplication.Models
{
    public class ReportLayout
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string ReportName { get; set; }
        public  byte[] ReportStream { get; set; }
    }
}
