// Stand-in for Azure AD B2C (see SignInService): the member its sign-in page signs in. The default
// is member 1000001 of the API stand-in's data file (stubs/Api/data.json), with the same CRC card
// and wallet, so the customer search and the services that follow find this member there.
namespace DrariNo.Stubs.SignIn;

public sealed class SignInMember
{
    /// <summary>The B2C object id (oid/sub of the tokens).</summary>
    public string ObjectId { get; init; } = "5d1e0f4a-3b7c-4e2a-9c61-100000100001";
    public string MemberId { get; init; } = "1000001";
    public string GivenName { get; init; } = "Ada";
    public string FamilyName { get; init; } = "Lovelace";
    public string Email { get; init; } = "ada@drarino.localhost";
    public string Phone { get; init; } = "4045550111";
    public string WalletId { get; init; } = "W-1000001";
    /// <summary>The loyalty (CRC) card; the tenant hands it out under each brand's claim.</summary>
    public string CrcNumber { get; init; } = "4400000000011";
    public string CreatedDateTime { get; init; } = "2023-02-14T00:00:00Z";

    /// <summary>The member the stand-in signs in unless told otherwise (the phone's --member sets it).</summary>
    public static SignInMember Default { get; set; } = new();
}
