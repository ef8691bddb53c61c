/*
 * Holds one sitemap directive: its raw text and, when that text is an absolute URI, the parsed
 * Uri. FromLine always sets Value, and Url stays null when parsing fails.
 */
using System;

namespace Iron.WebScraper.Extensions
{
    internal class Sitemap
    {
        private Uri url;

        private string value;

        public Uri Url
        {
            get
            {
                return url;
            }
            private set
            {
                url = value;
            }
        }

        public string Value
        {
            get
            {
                return value;
            }
            private set
            {
                this.value = value;
            }
        }

        internal static Sitemap FromLine(cnblya line)
        {
            Sitemap sitemap = new Sitemap();
            sitemap.Value = line.mbfkcg;
            try
            {
                // The single-string Uri constructor rejects relative text such as "/sitemap.xml"
                // with UriFormatException, so such a sitemap is returned without a Url.
                sitemap.Url = new Uri(line.mbfkcg);
                return sitemap;
            }
            catch (UriFormatException)
            {
                return sitemap;
            }
        }
    }
}
