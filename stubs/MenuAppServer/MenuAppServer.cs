// Stand-in for the menu app server: answers the token request that AuthenticationClient posts.
// Arguments: the loopback URL to listen on, and the client id and secret that it accepts.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace MenuAppServer
{
    public sealed class MenuAppServer : IDisposable
    {
        private readonly HttpListener _listener = new();
        private readonly int _clientId;
        private readonly string _clientSecret;

        public MenuAppServer(string url, int clientId, string clientSecret)
        {
            _listener.Prefixes.Add(url);
            _clientId = clientId;
            _clientSecret = clientSecret;
        }

        public static void Main(string[] args)
        {
            using var server = new MenuAppServer(args[0], int.Parse(args[1]), args[2]);
            server.Start();
            Console.WriteLine($"Listening on {args[0]}; Enter stops.");
            Console.ReadLine();
        }

        public void Start()
        {
            _listener.Start();
            Task.Run(async () =>
            {
                while (_listener.IsListening)
                    Answer(await _listener.GetContextAsync());
            });
        }

        public void Dispose() => _listener.Close();

        // The right id and secret get a new token each time; anything else gets 401.
        private void Answer(HttpListenerContext context)
        {
            using var reader = new StreamReader(context.Request.InputStream);
            var granted = IsGranted(reader.ReadToEnd());
            object answer = granted
                ? new { status = "OK", data = new { token = Guid.NewGuid().ToString("N") } }
                : new { status = "Unauthorized" };
            var bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer));

            context.Response.StatusCode = granted ? 200 : 401;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private bool IsGranted(string body)
        {
            try
            {
                var root = JsonDocument.Parse(body).RootElement;
                return root.GetProperty("clientId").GetInt32() == _clientId
                    && root.GetProperty("clientSecret").GetString() == _clientSecret;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
