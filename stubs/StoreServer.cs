// Stand-in of the store server: store info, goods types, favourites and pictures over HTTP on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using LitJson;

public class StoreServer : IDisposable
{
    public readonly List<string> Down = new();
    private readonly HttpListener _listener = new();
    private readonly List<string> _favorites = new();
    private readonly string _data;
    private readonly JsonData _store;

    public StoreServer(int port, string data)
    {
        _data = data;
        _store = JsonMapper.ToObject(File.ReadAllText(Path.Combine(data, "store.json")));
        _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        _listener.Start();
        Serve();
    }

    private async void Serve()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await _listener.GetContextAsync(); }
            catch (Exception) { return; }
            string path = context.Request.Url.AbsolutePath;
            bool down = Down.Contains(path);
            byte[] body = down ? null : Answer(path, context.Request.QueryString["goods_commonid"]);
            context.Response.StatusCode = down ? 503 : body == null ? 404 : 200;
            if (body != null) context.Response.OutputStream.Write(body);
            context.Response.Close();
        }
    }

    private byte[] Answer(string path, string id)
    {
        string file = Path.Combine(_data, Path.GetFileName(path));
        if (path == "/store") return Json(new Dictionary<string, object> { ["name"] = (string)_store["name"] });
        if (path == "/types") return Encoding.UTF8.GetBytes(_store["types"].ToJson());
        if (path.StartsWith("/image/")) return File.Exists(file) ? File.ReadAllBytes(file) : null;
        if (path == "/favorite/add" && id != null) { if (!_favorites.Contains(id)) _favorites.Add(id); }
        else if (path == "/favorite/del" ? !_favorites.Remove(id) : path != "/favorite") return null;
        return Json(new Dictionary<string, object> { ["favorites_list"] = _favorites.Select(f => new Dictionary<string, object> { ["goods_commonid"] = f }).ToList() });
    }

    private static byte[] Json(object value) => Encoding.UTF8.GetBytes(JsonMapper.ToJson(value));
    public void Dispose() => _listener.Close();
}
