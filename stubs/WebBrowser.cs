// Stand-in for the Internet Explorer WebBrowser control, a renderer this machine lacks (Mono's
// WebBrowser has no engine here and never loads). Built in only off Windows; it reads the page's
// text and offers the members that Program.cs calls. Its types sit in the global namespace, so
// they take the place of System.Windows.Forms' own without a change to Program.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

public class WebBrowser : IDisposable
{
    private readonly Timer _loadTimer = new Timer { Interval = 1 };
    private Uri _url;

    public WebBrowser()
    {
        _loadTimer.Tick += (sender, e) =>
        {
            // The load completes on the message loop, as the real control's does.
            _loadTimer.Stop();
            ReadyState = WebBrowserReadyState.Complete;
            DocumentCompleted?.Invoke(this, new WebBrowserDocumentCompletedEventArgs(_url));
        };
    }

    public event WebBrowserDocumentCompletedEventHandler DocumentCompleted;

    public WebBrowserReadyState ReadyState { get; private set; } = WebBrowserReadyState.Uninitialized;

    public HtmlDocument Document { get; private set; }

    public void Navigate(string urlString)
    {
        _url = new Uri(urlString);
        ReadyState = WebBrowserReadyState.Loading;
        Document = new HtmlDocument(new HtmlElement(File.ReadAllText(_url.LocalPath)));
        _loadTimer.Start();
    }

    public void Dispose()
    {
        _loadTimer.Dispose();
    }
}

public class HtmlDocument
{
    public HtmlDocument(HtmlElement body)
    {
        Body = body;
    }

    public HtmlElement Body { get; }
}

public class HtmlElement
{
    private readonly string _innerHtml;

    public HtmlElement(string innerHtml)
    {
        _innerHtml = innerHtml;
    }

    public string InnerText => WebUtility.HtmlDecode(Regex.Replace(_innerHtml, "<[^>]*>", string.Empty));

    public List<HtmlElement> GetElementsByTagName(string tagName)
    {
        var elements = new List<HtmlElement>();
        var pattern = "<" + Regex.Escape(tagName) + @"\b[^>]*>(.*?)</" + Regex.Escape(tagName) + @"\s*>";
        foreach (Match match in Regex.Matches(_innerHtml, pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline))
        {
            elements.Add(new HtmlElement(match.Groups[1].Value));
        }
        return elements;
    }
}
