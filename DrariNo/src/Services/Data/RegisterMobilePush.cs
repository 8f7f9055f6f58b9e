#nullable enable
using MarketingCloud;

namespace DrariNo.Services.Data
{
    /// <summary>
    /// Registers the member with Marketing Cloud: the subscriber key (the SDK's contact key, the
    /// member id, which picks the inbox), the CRC id and the push opt-in as attributes, and push
    /// turned on or off with the opt-in. Empty keys and ids are refused by the SDK and change
    /// nothing.
    /// </summary>
    public class RegisterMobilePush : IRegisterMobilePush
    {
        public const string CrcIdAttribute = "CRCID";
        public const string PushOptInAttribute = "PushOptIn";

        static MarketingCloudSdk Sdk => MarketingCloudSdk.Instance;

        public void SetAttributes(string crcdId, bool optIn)
        {
            UpdateCRCID(crcdId);
            UpdateNotificationOption(optIn);
        }

        public void UpdateSubscriberKey(string id) => Sdk.RegistrationManager.SetContactKey(id);

        public void UpdateCRCID(string id)
        {
            if (!string.IsNullOrWhiteSpace(id))
            {
                Sdk.RegistrationManager.SetAttribute(CrcIdAttribute, id.Trim());
            }
        }

        public void UpdateNotificationOption(bool optIn)
        {
            Sdk.RegistrationManager.SetAttribute(PushOptInAttribute, optIn ? "true" : "false");
            if (optIn)
            {
                Sdk.PushMessageManager.EnablePush();
            }
            else
            {
                Sdk.PushMessageManager.DisablePush();
            }
        }
    }
}
