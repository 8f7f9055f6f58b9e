using DrariNo.Models.More.Receipt;
using DrariNo.Services.Api.More.Model;
using DrariNo.Services.Azure;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.Services.Api.More;

/// <summary>
/// API helper Service for e-receipts: the receipt list, paged by continuation token, and one
/// receipt's printable HTML.
/// </summary>
public class ReceiptsService : ApiServiceBase, IReceiptsService
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="connectivityService">ConnectivityService</param>
    /// <param name="dynatraceService">DynatraceService</param>
    /// <param name="diagnosticsService">DiagnosticsService</param>
    /// <param name="configurationService">ConfigurationService</param>
    /// <param name="identityService">IdentityService</param>
    /// <param name="settingsService">SettingsService</param>
    public ReceiptsService(IConnectivityService connectivityService, IDynatraceService dynatraceService,
        IDiagnosticService diagnosticsService, IConfigurationService configurationService,
        IIdentityService identityService, ISettingsService settingsService) :
        base(connectivityService, dynatraceService, diagnosticsService, configurationService, identityService,
            settingsService)
    {
    }

    /// <inheritdoc />
    public async Task<EReceipts> ListAllEReceipts(ReceiptDetailRequest receiptDetailRequest)
    {
        string url = "loyaltyservices/v1/api/EReceipt/ListAllEReceipts";
        return await PostAsync<EReceipts>(url, "DT_ListAllEReceipts_WebRequestAction", Complete(receiptDetailRequest));
    }

    /// <inheritdoc />
    public async Task<string> EReceiptDetails(ReceiptDetailRequest receiptDetailRequest)
    {
        // The detail is the receipt's HTML, returned as the raw body.
        string url = "loyaltyservices/v1/api/EReceipt/EReceiptDetails";
        return await PostAsyncHtml<string>(url, "DT_EReceiptDetails_WebRequestAction", Complete(receiptDetailRequest));
    }

    /// <summary>
    /// Fills the card number and chain the caller left out (the detail page sends only the
    /// transaction id).
    /// </summary>
    private ReceiptDetailRequest Complete(ReceiptDetailRequest request)
    {
        request ??= new ReceiptDetailRequest();

        if (string.IsNullOrEmpty(request.PrimaryAccountNumber))
        {
            request.PrimaryAccountNumber = _settingsService.CRCNumber;
        }

        if (request.ChainId == 0 && int.TryParse(_configurationService.B2C.ChainId, out var chainId))
        {
            request.ChainId = chainId;
        }

        return request;
    }
}
