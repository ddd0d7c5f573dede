/*
 * Loads geoloc.htm from the application's base directory into a hidden WebBrowser and pumps
 * Windows messages until the page finishes loading. The document-completed handler reads country
 * and city from the page's paragraph text. It stores both in static fields and in registry values
 * under the Setup key. The country then decides the process exit code.
 */
using System;
using System.IO;
using System.Windows.Forms;
using geoloc;

namespace GeoLoc
{
    class Program
    {
        static string _myCountry = string.Empty;
        static string _myCity = string.Empty;

        [STAThread]
        static int Main(string[] args)
        {
            // Exit code is 1 when the page reported "US" in any letter case, 0 for any other or
            // absent country, and 2 when loading threw.
            return callIsUS();
            
        }
        
        static int callIsUS()
        {
            try
            {
                using (var browserCtrl = new WebBrowser())
                {
                    browserCtrl.Navigate(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "geoloc.htm"));
                    // The DoEvents loop below lets this handler run on this thread before the
                    // country check reads _myCountry.
                    browserCtrl.DocumentCompleted +=
                      new WebBrowserDocumentCompletedEventHandler(BrowserCtrlDocumentCompleted);

                    while (browserCtrl.ReadyState != WebBrowserReadyState.Complete) Application.DoEvents();
                }

            }
            catch (Exception)
            {
                // Any failure while creating or loading the browser skips the country check.
                return 2;
            }

            // _myCountry stays empty when no country paragraph was parsed, which gives 0.
            if (_myCountry.ToUpper() == "US")
                return 1;

            return 0;
        }

        static void BrowserCtrlDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                var webBrowserCtrl = sender as WebBrowser;
                var htmlDoc = webBrowserCtrl.Document;
                // Look for the paragraphs within the page that hold the country and the city.
                foreach (HtmlElement htmlElement in htmlDoc.Body.GetElementsByTagName("P"))
                {
                    // Expects text like "@Country = XX"; a line with no '=' is skipped.
                    if (!htmlElement.InnerText.Contains("=")) continue;

                    if (htmlElement.InnerText.IndexOf("@Country") != -1)
                    {
                        // For "@Country = US", splitting on '=' gives "@Country " and " US", and
                        // element 1 trimmed is "US".
                        _myCountry = htmlElement.InnerText.Split('=')[1].Trim();
                        RegistryUtils.WriteToRegistry(RegKeys.Setup, "ICN", _myCountry);
                    }

                    if (htmlElement.InnerText.IndexOf("@City") != -1)
                    {
                        _myCity = htmlElement.InnerText.Split('=')[1].Trim();
                        RegistryUtils.WriteToRegistry(RegKeys.Setup, "ICT", _myCity);
                    }
                }
            }
            catch (Exception)
            {
            }

        }
    }
}
