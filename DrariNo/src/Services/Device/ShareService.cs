using Microsoft.Maui.ApplicationModel.DataTransfer;

namespace DrariNo.Services.Device;

/// <summary>
/// Hands text to the device's share sheet (MAUI Essentials' Share).
/// </summary>
public class ShareService : IShareService
{
    public Task ShareText(string title, string text) =>
        Share.Default.RequestAsync(new ShareTextRequest
        {
            Title = title,
            Text = text
        });

    public Task ShareTextWithSubject(string title, string text, string subject) =>
        Share.Default.RequestAsync(new ShareTextRequest
        {
            Title = title,
            Text = text,
            Subject = subject
        });
}
