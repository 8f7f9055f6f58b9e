/*
 * Serves HTTP on a free loopback port from the moment it is constructed. Each request's path and
 * body go to the handler, and its status and JSON become the response. Every path with its query
 * string is added to Requests, so tests can check which endpoint was called. Requests are served
 * one at a time until Dispose closes the listener.
 */
using System.Net;
using System.Text;

namespace DrariNo.Tests;

/// <summary>
/// A web server on 127.0.0.1 for service tests: each request goes to the test's handler, which
/// returns a status and a JSON body; every request is kept.
/// </summary>
public sealed class LoopbackServer : IDisposable
{
    private readonly HttpListener _listener = new();
    private readonly Func<string, string, (int Status, string Json)> _handler;

    public List<string> Requests { get; } = new();

    public string Url { get; }

    public LoopbackServer(Func<string, string, (int Status, string Json)> handler)
    {
        _handler = handler;
        // Binding a TCP listener to port 0 makes the system choose a free port. The probe is
        // released at once so HttpListener can take that port.
        var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = $"http://127.0.0.1:{port}/";
        _listener.Prefixes.Add(Url);
        _listener.Start();
        // The loop runs in the background, so the constructor returns with the server already
        // listening.
        _ = Task.Run(Serve);
    }

    private async Task Serve()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            // Once Dispose closes the listener, GetContextAsync throws, and that ends the loop.
            try { context = await _listener.GetContextAsync(); }
            catch (Exception) { return; }
            var body = await new StreamReader(context.Request.InputStream).ReadToEndAsync();
            var path = context.Request.Url!.PathAndQuery;
            // The full path with its query is recorded, which is why tests check it with
            // StartsWith.
            lock (Requests) Requests.Add(path);
            var (status, json) = _handler(path, body);
            context.Response.StatusCode = status;
            // A null JSON from the handler gives an empty body.
            var bytes = Encoding.UTF8.GetBytes(json ?? "");
            context.Response.ContentType = "application/json";
            await context.Response.OutputStream.WriteAsync(bytes);
            context.Response.Close();
        }
    }

    public void Dispose() => _listener.Close();
}
