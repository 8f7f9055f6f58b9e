/*
 * Wraps the platform web view so that some link navigations are handled instead of loaded: PDF
 * links are sent through the Google Docs viewer, tel: links open the phone dialer and mailto:
 * links become a plain-text email draft. The view stays hidden from construction until its first
 * navigation with a non-empty URL completes, and then OnNavigated shows it for good. The
 * constructor attaches the three handlers, and unloading detaches all of them together.
 */
using System;

namespace DrariNo.Controls;

public class EnhancedWebView : WebView
{
    /// <summary>
    /// Set by the first completed navigation that shows the view, so later navigations leave
    /// IsVisible alone.
    /// </summary>
    bool _isInitialized;
    readonly string _paramSplit = "&";
    readonly string _valueSplit = "=";
    readonly string _mailto = "mailto:";
    readonly string _tel = "tel:";
    readonly string _pdf = ".pdf";
    readonly string _googleDocs = "https://docs.google.com/viewer?url=";
    readonly string _subject = "subject";
    readonly string _body = "body";

    public EnhancedWebView()
    {
        Unloaded += OnUnloaded;

        Navigating += OnNavigating;

        Navigated += OnNavigated;

        IsVisible = false;
    }

    void OnUnloaded(object sender, EventArgs e)
    {
        Unloaded -= OnUnloaded;
        Navigating -= OnNavigating;
        Navigated -= OnNavigated;
    }

    async void OnNavigating(object sender, WebNavigatingEventArgs e)
    {
        // Any URL containing ".pdf" is cancelled and reloaded as the viewer prefix plus the
        // original URL; the StartsWith check stops that rerouted navigation from being caught
        // again.
        if (e.Url.Contains(_pdf) && !e.Url.StartsWith(_googleDocs))
        {
            e.Cancel = true;
            Source = _googleDocs + e.Url;
        }
        else if (e.Url.StartsWith(_tel))
        {
            // Cancelled even when dialing is unsupported, so tel: links never load in the view;
            // "tel:5551234" dials "5551234".
            e.Cancel = true;

            if (PhoneDialer.Default.IsSupported)
            {
                var phoneNumber = e.Url[_tel.Length..];
                PhoneDialer.Default.Open(phoneNumber);
            }
        }
        else if (e.Url.StartsWith(_mailto))
        {
            e.Cancel = true;

            var subject = string.Empty;
            var body = string.Empty;
            var to = new List<string>();
            var cc = new List<string>();
            var bcc = new List<string>();

            var emailProps = e.Url[_mailto.Length..];
            var queryIndex = emailProps.IndexOf('?');
            if (queryIndex >= 0)
            {
                emailProps = emailProps.Remove(queryIndex, 1).Insert(queryIndex, queryIndex > 0 ? _paramSplit : string.Empty);
            }
            var emailPropList = emailProps.Split(_paramSplit);

            if (emailPropList != null)
            {
                foreach (var emailProp in emailPropList)
                {
                    var propVal = emailProp.Split(_valueSplit);

                    // A piece with exactly one "=" is a key/value pair, and pairs with
                    // unrecognised keys are dropped; any other piece is taken as a recipient
                    // address.
                    if (propVal != null && propVal.Length == 2)
                    {
                        switch (propVal[0])
                        {
                            case "subject":
                                subject = propVal[1];
                                break;

                            case "body":
                                body = propVal[1];
                                break;

                            case "cc":
                                cc.Add(propVal[1]);
                                break;

                            case "bcc":
                                bcc.Add(propVal[1]);
                                break;
                        }
                    }
                    else
                    {
                        to.Add(emailProp);
                    }
                }
            }
            else
            {
                to.Add(emailProps);
            }

            var message = new EmailMessage
            {
                Subject = subject,
                Body = body,
                BodyFormat = EmailBodyFormat.PlainText,
                To = to,
                Cc = cc,
                Bcc = bcc
            };

            // Runs in an async void handler, so a device with no mail client composes nothing
            // rather than letting the exception reach the UI context.
            try
            {
                await Email.Default.ComposeAsync(message);
            }
            catch (FeatureNotSupportedException)
            {
            }
        }
    }

    void OnNavigated(object sender, WebNavigatedEventArgs e)
    {
        if (!string.IsNullOrEmpty(e.Url) && !_isInitialized)
        {
            _isInitialized = true;
            IsVisible = true;
        }
    }
}
