/*
 * Empty message class for a user logging in; it carries no data.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Messages;

[ExcludeFromCodeCoverage(Justification = "Message")]
public class UserLoggedInMessage
{
}
