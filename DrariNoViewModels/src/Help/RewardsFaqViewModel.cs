/*
 * Shows one of three groups of rewards FAQs, chosen by a string id given when the page is
 * initialized. Each loader sets a localized page title, clears the shared collection and refills
 * it from localization keys numbered 1 to N, so re-initializing replaces the entries instead of
 * adding to them. The full brand name, read once in the constructor, is inserted into most texts
 * with string.Format. The groups differ in count (9, 5 and 6) and in which entries are formatted
 * and with which arguments.
 */
using DrariNo.Models.Help;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using System.Collections.ObjectModel;

namespace DrariNo.ViewModels.Help
{
    public class RewardsFaqViewModel : ViewModelBase
    {
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Cached at construction, so a language change after that point does not update it.
        /// </summary>
        private readonly string _brandFull;

        public ObservableCollection<FrequentlyAskedQuestion> RewardsFaqs { get; } = new();

        public RewardsFaqViewModel(INavigationService navigationService, IConfigurationService configurationService, IDynatraceService dynatraceService, ILocalizationService localizationService) : base(navigationService, configurationService, dynatraceService)
        {
            _localizationService = localizationService;
            _brandFull = _localizationService.GetString("BrandFull");
        }

        /// <summary>
        /// The parameter must be the string "1", "2" or "3"; any other string, or a parameter of
        /// another type, leaves the title and collection as they were.
        /// </summary>
        protected override void InitializeInternal(object parameter)
        {
            base.InitializeInternal(parameter);

            if (parameter is string questionId)
            {
                switch (questionId)
                {
                    case "1":
                        LoadGetToKnowQuestions();
                        break;
                    case "2":
                        LoadEarningRewardsPointsQuestions();
                        break;
                    case "3":
                        LoadUsingRewardsPointsQuestions();
                        break;
                }
            }
        }

        private void LoadGetToKnowQuestions()
        {
            Title = string.Format(_localizationService.GetString("HelpViewRewardsFAQsQuestion1"), _brandFull);
            RewardsFaqs.Clear();

            // Keys are built from the index, for example HelpViewGettingToKnowFAQsQuestion1 to
            // HelpViewGettingToKnowFAQsQuestion9, so all nine key pairs must exist in the
            // localization data.
            for (int i = 1; i <= 9; i++)
            {
                RewardsFaqs.Add(new FrequentlyAskedQuestion(string.Format(_localizationService.GetString($"HelpViewGettingToKnowFAQsQuestion{i}"), _brandFull),
                                                            string.Format(_localizationService.GetString($"HelpViewGettingToKnowFAQsAnswer{i}"), _brandFull),
                                                            true));
            }
        }

        private void LoadEarningRewardsPointsQuestions()
        {
            Title = string.Format(_localizationService.GetString("HelpViewRewardsFAQsQuestion2"), _brandFull);
            RewardsFaqs.Clear();

            // Unlike the other two groups, these entries are created with false as the third
            // constructor argument.
            for (int i = 1; i <= 5; i++)
            {
                // Each answer gets two format arguments: for i = 1 or 2, {0} is the full brand
                // name, otherwise it is the localized "ClickHere" text, and {1} is the configured
                // short email only for i = 2, else empty. For example, answer 4 is formatted with
                // ("ClickHere" text, "").
                RewardsFaqs.Add(new FrequentlyAskedQuestion(string.Format(_localizationService.GetString($"HelpViewEarningRewardsFAQsQuestion{i}"), _brandFull),
                                                            string.Format(_localizationService.GetString($"HelpViewEarningRewardsFAQsAnswer{i}"), i == 2 || i == 1 ? _brandFull : _localizationService.GetString("ClickHere"),
                                                                                                                                                  i == 2 ? ConfigurationService.General.ShortEmail : string.Empty),
                                                            false));
            }
        }

        private void LoadUsingRewardsPointsQuestions()
        {
            Title = string.Format(_localizationService.GetString("HelpViewRewardsFAQsQuestion3"), _brandFull);
            RewardsFaqs.Clear();

            for (int i = 1; i <= 6; i++)
            {
                // Only question 1 gets the brand inserted; every answer except answer 5 is
                // formatted with the brand.
                RewardsFaqs.Add(new FrequentlyAskedQuestion(i == 1 ? string.Format(_localizationService.GetString($"HelpViewUsingRewardsFAQsQuestion{i}"), _brandFull) : 
                                                                     _localizationService.GetString($"HelpViewUsingRewardsFAQsQuestion{i}"),
                                                            i == 1 || i == 2 || i == 3 || i == 4 || i == 6 ? string.Format(_localizationService.GetString($"HelpViewUsingRewardsFAQsAnswer{i}"), _brandFull) :
                                                                                                            _localizationService.GetString($"HelpViewUsingRewardsFAQsAnswer{i}"),
                                                            true));
            }
        }
    }
}
