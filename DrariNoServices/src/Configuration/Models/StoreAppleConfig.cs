/*
 * Apple store settings, inheriting only Phone and Tablet from StoreDeviceConfig.
 */
namespace DrariNo.Services.Configuration.Models
{
    public class StoreAppleConfig : StoreDeviceConfig
    {
    }
}
