/*
 * Holds push-messaging connection settings. No properties are initialized, so each is null until
 * assigned.
 */
namespace DrariNo.Services.Configuration.Models
{
    public class MobilePush
    {
        public string ApplicationId { get; set; }

        public string AccessToken { get; set; }

        public string ServerUrl { get; set; }

        public string MID { get; set; }

        public string FirebaseSenderId { get; set; }
    }
}
