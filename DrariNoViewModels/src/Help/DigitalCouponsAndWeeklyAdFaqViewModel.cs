/*
 * Fills a bindable list of four digital coupon FAQ entries as soon as the view model is
 * constructed. Each question and answer text is looked up by key from the localization service,
 * and the localized brand name is inserted into every answer and into questions 1 and 4 through
 * string.Format. The list is fixed after construction unless BuildDisplayCoupon is called again.
 */
using DrariNo.Models.Help;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using System.Collections.ObjectModel;
using System.Text;

namespace DrariNo.ViewModels.Help
{
    public class DigitalCouponsAndWeeklyAdFaqViewModel : ViewModelBase
    {
        private readonly ILocalizationService _localizationService;

        public ObservableCollection<FrequentlyAskedQuestion> DigitalCouponsFaqs { get; } = new();

        /// <summary>
        /// The localization service must be assigned before BuildDisplayCoupon runs, because that
        /// method reads it immediately.
        /// </summary>
        public DigitalCouponsAndWeeklyAdFaqViewModel(INavigationService navigationService, IConfigurationService configurationService, IDynatraceService dynatraceService, ILocalizationService localizationService) : base(navigationService, configurationService, dynatraceService)
        {
            _localizationService = localizationService;
            BuildDisplayCoupon();
        }

        /// <summary>
        /// Appends four entries and never clears the collection first, so each further call adds
        /// another four, giving eight, twelve and so on.
        /// </summary>
        public void BuildDisplayCoupon()
        {
            // The brand text is looked up once and reused as the {0} argument for every formatted
            // string below.
            string brandText = _localizationService.GetString("Brand");

            DigitalCouponsFaqs.Add(new FrequentlyAskedQuestion(string.Format(_localizationService.GetString("HelpViewDigitalCouponsFAQsQuestion1"), brandText),
                                                               string.Format(_localizationService.GetString("HelpViewDigitalCouponsFAQsAnswer1"), brandText), true));

            // Questions 2 and 3 are used as stored, without formatting; only their answers get the
            // brand inserted.
            DigitalCouponsFaqs.Add(new FrequentlyAskedQuestion(_localizationService.GetString("HelpViewDigitalCouponsFAQsQuestion2"),
                                                               string.Format(_localizationService.GetString("HelpViewDigitalCouponsFAQsAnswer2"), brandText), true));

            DigitalCouponsFaqs.Add(new FrequentlyAskedQuestion(_localizationService.GetString("HelpViewDigitalCouponsFAQsQuestion3"),
                                                               string.Format(_localizationService.GetString("HelpViewDigitalCouponsFAQsAnswer3"), brandText), true));

            DigitalCouponsFaqs.Add(new FrequentlyAskedQuestion(string.Format(_localizationService.GetString("HelpViewDigitalCouponsFAQsQuestion4"), brandText),
                                                               string.Format(_localizationService.GetString("HelpViewDigitalCouponsFAQsAnswer4"), brandText), true));
        }
    }
}
