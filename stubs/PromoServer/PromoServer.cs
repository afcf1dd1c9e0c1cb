// Replacement for the game's promo server (the real one cannot be had): serves the files under www/
// over HTTP on port 8765, answering requests made through it as a proxy, so that the game's own
// http://promo.example/... addresses reach it when HTTP_PROXY=http://127.0.0.1:8765 is set.
using System;
using System.IO;
using System.Net;
using System.Threading;

public static class PromoServer
{
    public static void Main()
    {
        Start();
        Console.WriteLine("promo server on port 8765");
        Thread.Sleep(Timeout.Infinite);
    }

    // Serves until the returned listener is closed.
    public static HttpListener Start()
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://*:8765/");
        listener.Start();
        string root = Path.Combine(AppContext.BaseDirectory, "www");
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                try
                {
                    Serve(listener.GetContext(), root);
                }
                catch (Exception)
                {
                }
            }
        }) { IsBackground = true }.Start();
        return listener;
    }

    static void Serve(HttpListenerContext context, string root)
    {
        string file = Path.Combine(root, context.Request.Url.AbsolutePath.TrimStart('/'));
        if (File.Exists(file))
        {
            byte[] body = File.ReadAllBytes(file);
            context.Response.ContentType = file.EndsWith(".png") ? "image/png" : "application/json";
            context.Response.OutputStream.Write(body, 0, body.Length);
        }
        else
        {
            context.Response.StatusCode = 404;
        }
        context.Response.Close();
    }
}
