// Stand-in for the Dynatrace.MAUI package, which the registry here does not serve: only the members DrariNo uses.
namespace Dynatrace.MAUI;

/// <summary>A user action the agent times, from EnterAction until LeaveAction.</summary>
public interface IRootAction
{
    string Name { get; }

    void LeaveAction();

    /// <summary>The tag that ties a web request to url to this action.</summary>
    string GetRequestTag(string url);

    /// <summary>The name of the header that carries the request tag.</summary>
    string GetRequestTagHeader();
}

sealed class RootAction(Agent agent, string name, int id) : IRootAction
{
    bool _left;

    public string Name { get; } = name;

    public void LeaveAction()
    {
        if (_left)
        {
            return;
        }

        _left = true;
        agent.Record("LeaveAction", Name, $"id={id}");
    }

    public string GetRequestTag(string url) => $"action={id};url={url}";

    public string GetRequestTagHeader() => Agent.RequestTagHeaderName;
}
