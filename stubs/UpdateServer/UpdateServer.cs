// Stand-in for the update server of iPhone Backup Extractor, which can't be had here.
// Usage: UpdateServer.exe PORT VERSION
// Listens on 127.0.0.1:PORT, answers GET /latest-version with VERSION, and prints the version header of each request.
using System;
using System.Net;
using System.Text;

static class UpdateServer
{
    static void Main(String[] args)
    {
        HttpListener iListener = new HttpListener();
        iListener.Prefixes.Add("http://127.0.0.1:" + Int32.Parse(args[0]) + "/");
        iListener.Start();
        Console.WriteLine("Answering " + args[1] + " on http://127.0.0.1:" + args[0] + "/latest-version");
        while (true)
        {
            HttpListenerContext iContext = iListener.GetContext();
            Console.WriteLine(iContext.Request.HttpMethod + " " + iContext.Request.Url.AbsolutePath + " " +
                              iContext.Request.Headers["X-version-iphone-backup-extractor-windows"]);
            Byte[] iAnswer = Encoding.UTF8.GetBytes(args[1]);
            if (iContext.Request.HttpMethod == "GET" && iContext.Request.Url.AbsolutePath == "/latest-version")
            {
                iContext.Response.OutputStream.Write(iAnswer, 0, iAnswer.Length);
            }
            else
            {
                iContext.Response.StatusCode = 404;
            }
            iContext.Response.Close();
        }
    }
}
