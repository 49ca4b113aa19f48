// Stand-in for the web server behind taf_mail.taf_url, which cannot be had here: it listens on 127.0.0.1 at the
// port given as its argument, answers a GET of /fo/taf_ioo.php with 200 and prints the recommendation received.
using System;
using System.Net;

var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{args[0]}/");
listener.Start();
Console.WriteLine("listening on port " + args[0]);
while (true)
{
    var context = listener.GetContext();
    var query = context.Request.QueryString;
    bool found = context.Request.HttpMethod == "GET" && context.Request.Url.AbsolutePath == "/fo/taf_ioo.php";
    if (found)
    {
        Console.WriteLine($"recommendation: name_an={query["name_an"]} name_von={query["name_von"]} mail_to={query["mail_to"]}");
    }

    context.Response.StatusCode = found ? 200 : 404;
    context.Response.Close();
}
