// Stand-in for Unity's WWW: fetches http and https with .NET's client, and reads file:// URLs at
// once; error tells why a fetch failed.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine;

public class WWW : IDisposable {
    private static readonly HttpClient client = new();
    private readonly Task<string> fetch;

    public WWW(string url) {
        var uri = new Uri(url);
        fetch = uri.IsFile ? Task.Run(() => File.ReadAllText(uri.LocalPath)) : client.GetStringAsync(uri);
        if (uri.IsFile) {
            fetch.ContinueWith(_ => { }).Wait();
        }
    }

    public bool isDone => fetch.IsCompleted;

    public string text => fetch.IsCompletedSuccessfully ? fetch.Result : null;

    public string error => fetch.IsFaulted ? fetch.Exception.InnerException.Message : null;

    // The shared client holds the connections, so a request has nothing of its own to release.
    public void Dispose() {
    }
}
