// Stand-in for the Dynatrace.MAUI package, which the registry here does not serve: only the members DrariNo uses.
namespace Dynatrace.MAUI;

/// <summary>
/// One thing the agent was told: Kind says what (IdentifyUser, EnterAction, ReportError...),
/// Name is the user, action, error or event name, and Detail whatever else came with it.
/// </summary>
public record AgentEvent(string Kind, string Name, string? Detail, DateTimeOffset At);
