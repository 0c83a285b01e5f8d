// Stands in for the app's web server, which can't be had here. Start it on this machine with
// --urls http://127.0.0.1:PORT --images FOLDER, and point http_proxy at it: the addresses in the
// scripts stay as they are.
//   GET  /UserSetting/AddUserSize?userId=...&height=...  keeps the user's last sizes and prints them
//   POST //UserSetting/GetUserImgByUserimgID (userimgid)  prints the id and whether FOLDER/<userimgid>.png
//                                                       was found: its base64, or 404
using System.Collections.Concurrent;

WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
builder.Logging.ClearProviders();
WebApplication app = builder.Build();
string images = app.Configuration["images"] ?? ".";
ConcurrentDictionary<string, string> sizes = new ConcurrentDictionary<string, string>();

app.Run(async context =>
{
    HttpRequest request = context.Request;
    if (request.Path == "/UserSetting/AddUserSize")
    {
        string line = string.Join(" ", request.Query.Select(q => q.Key + "=" + q.Value));
        sizes[request.Query["userId"].ToString()] = line;
        Console.WriteLine("AddUserSize " + line);
        await context.Response.WriteAsync("true");
    }
    else if (request.Path == "//UserSetting/GetUserImgByUserimgID" && request.HasFormContentType)
    {
        string id = (await request.ReadFormAsync())["userimgid"].ToString();
        string file = Path.Combine(images, id + ".png");
        bool found = File.Exists(file);
        Console.WriteLine("GetUserImgByUserimgID userimgid=" + id + (found ? " found" : " not found"));
        if (found)
            await context.Response.WriteAsync(Convert.ToBase64String(File.ReadAllBytes(file)));
        else
            context.Response.StatusCode = 404;
    }
    else
    {
        context.Response.StatusCode = 404;
    }
});

app.Run();
