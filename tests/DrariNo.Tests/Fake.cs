/*
 * Makes an implementation of any interface at run time through DispatchProxy. Calls are answered
 * in a fixed order: first an answer the test gave for the method's name, then a stored property
 * value, and last an empty value of the return type. Answers are wrapped in a Task when the method
 * is async.
 */
using System.Reflection;

namespace DrariNo.Tests;

/// <summary>
/// A stand-in for a service interface that has no class yet: answers come from the test,
/// properties keep what is set, and everything else returns an empty value (another fake for an interface).
/// </summary>
public class Fake : DispatchProxy
{
    private readonly Dictionary<string, Func<object[], object>> _answers = new();
    private readonly Dictionary<string, object> _values = new();

    /// <summary>
    /// Answers are keyed by the bare method name, so overloads share one answer and a property is
    /// answered under its getter's name, such as get_IsConnected. A name given twice keeps the last
    /// answer.
    /// </summary>
    public static T Of<T>(params (string Name, Func<object[], object> Answer)[] answers) where T : class
    {
        var proxy = Create<T, Fake>();
        foreach (var (name, answer) in answers)
        {
            ((Fake)(object)proxy)._answers[name] = answer;
        }
        return proxy;
    }

    protected override object Invoke(MethodInfo method, object[] args)
    {
        if (_answers.TryGetValue(method.Name, out var answer))
        {
            // An answer takes priority over a stored property value. Its result is wrapped so that
            // a plain value is also valid for a Task-returning method.
            return Wrap(method.ReturnType, answer(args));
        }
        if (method.Name.StartsWith("set_"))
        {
            // The property's name after "set_" is the key, so the matching "get_" call reads the
            // value back. Set returns null, which is valid for a void setter.
            _values[method.Name[4..]] = args[0];
            return null;
        }
        if (method.Name.StartsWith("get_") && _values.TryGetValue(method.Name[4..], out var value))
        {
            return value;
        }
        return Wrap(method.ReturnType, Empty(method.ReturnType));
    }

    /// <summary>
    /// Task&lt;T&gt; gives the empty value of T; an interface gives a new Fake, so calls chained on
    /// it do not hit null; a struct gives its default instance; any other type gives null. For
    /// example, Task&lt;int&gt; becomes 0, which Wrap turns into a finished Task&lt;int&gt;.
    /// </summary>
    private static object Empty(Type type)
    {
        if (type == typeof(void) || type == typeof(Task)) return null;
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>)) return Empty(type.GetGenericArguments()[0]);
        // Picks the generic Create with two type parameters and no arguments, then closes it over
        // the interface and Fake.
        if (type.IsInterface) return typeof(DispatchProxy).GetMethod(nameof(Create), 2, Type.EmptyTypes)!
            .MakeGenericMethod(type, typeof(Fake)).Invoke(null, null);
        return type.IsValueType ? Activator.CreateInstance(type) : null;
    }

    private static object Wrap(Type type, object value)
    {
        // A plain Task result keeps the Task it was given, or else gets an already finished one.
        if (type == typeof(Task)) return value as Task ?? Task.CompletedTask;
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>) && value is not Task)
        {
            // A value that is not already a Task is put into a finished Task of the declared
            // result type through Task.FromResult.
            return typeof(Task).GetMethod(nameof(Task.FromResult))!.MakeGenericMethod(type.GetGenericArguments()[0]).Invoke(null, [value]);
        }
        return value;
    }
}
