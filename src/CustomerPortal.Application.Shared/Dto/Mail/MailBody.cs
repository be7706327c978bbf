/*
 * Holds three optional strings for a mail: icon, receiver and navigation.
 */
namespace CustomerPortal.Application.Shared.Dto.Mail
{
    public class MailBody
    {
        public string? Icon { get; set; }
        public string? Receiver { get; set; }
        public string? Navigation { get; set; }
    }
}
