/*
 * Exposes static flags, each paired with a negated twin, all forwarded from one BannerService
 * instance.
 */
using DrariNo.Services.Device;

namespace DrariNo.Controllers
{
    public static class BannerController
    {
        public static bool IsMelleVio => _bannerService.IsMelleVio;
        public static bool IsNotMelleVio => !IsMelleVio;
        public static bool IsTormerio => _bannerService.IsTormerio;
        public static bool IsNotTormerio => !IsTormerio;
        public static bool IsFenreLia => _bannerService.IsFenreLia;
        public static bool IsNotFenreLia => !IsFenreLia;

        /// <summary>
        /// Created once, before first use; every flag reads this same instance.
        /// </summary>
        private static readonly IBannerService _bannerService = new BannerService();
    }
}
