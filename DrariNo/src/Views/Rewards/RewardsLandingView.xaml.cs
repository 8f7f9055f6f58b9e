using CommunityToolkit.Mvvm.Messaging.Messages;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui;
using DrariNo.Models;
using DrariNo.ViewModels;

namespace DrariNo.Views.Rewards;

public partial class RewardsLandingView : ViewBase {

}
