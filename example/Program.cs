using System;
using IronSoftware.Exceptions;
using IronWebScraper;

// Scrapes the site at the given URL: prints what it reads from each page and follows its links.
// A second argument is the licence key, checked before anything is fetched.
var root = new Uri(args.Length > 0 ? args[0] : "http://127.0.0.1:8000/");
var scraper = new WebScraper { LicenseKey = args.Length > 1 ? args[1] : null };

void Read(Uri url, Response page)
{
    Console.WriteLine($"{url}: {page.XPath("//h1")[0].TextContentClean}");
    var intro = page.GetElementById("intro");
    if (intro != null)
        Console.WriteLine($"  intro: {intro.TextContentClean} (class {intro.GetAttribute("class")})");
    foreach (var link in page.XPath("//a[@href]"))
    {
        var next = new Uri(url, link.GetAttribute("href"));
        Console.WriteLine($"  link: {link.TextContent} -> {next}");
        scraper.Request(new Request { Url = next.ToString(), Action = p => Read(next, p) });
    }
}

scraper.Request(new Request { Url = root.ToString(), Action = page => Read(root, page) });
try
{
    scraper.Start();
    Console.WriteLine("done");
}
catch (LicensingException e)
{
    Console.WriteLine(e.Message);
}
