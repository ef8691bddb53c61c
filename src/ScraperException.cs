/*
 * Defines the base scraper exception, whose three constructors forward to System.Exception, plus a
 * static lookup that turns selected integer codes into negative ones.
 */
using System;

namespace Iron.WebScraper.Extensions {
    internal class ScraperException : System.Exception {
        public ScraperException() {
        }
        public ScraperException(string message) : base(message) {
        }
        public ScraperException(string message, System.Exception innerException) : base(message, innerException) {
        }

        /// <summary>
        /// Nine listed codes each map to a fixed negative value, for example 145 gives -18; every
        /// other input, including 0 or a negative number, falls through to -1.
        /// </summary>
        internal static int MapCode(int code)
        {
            switch (code)
            {
                case 125:
                    return -248;
                case 126:
                    return -241;
                case 131:
                    return -254;
                case 132:
                    return -247;
                case 135:
                    return -251;
                case 137:
                    return -253;
                case 139:
                    return -245;
                case 140:
                    return -242;
                case 145:
                    return -18;
                default:
                    return -1;
            }
        }
    }

}
