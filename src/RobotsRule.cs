/*
 * Base type for parsed robots rules, holding the user agent a rule applies to and its Order. Both
 * are fixed at construction because the setters are private, and RobotsTxt sorts matching rules by
 * Order.
 */
namespace Iron.WebScraper.Extensions
{
    internal abstract class RobotsRule
    {
        private string userAgent;

        private int order;

        public string UserAgent
        {
            get
            {
                return userAgent;
            }
            private set
            {
                userAgent = value;
            }
        }

        public int Order
        {
            get
            {
                return order;
            }
            private set
            {
                order = value;
            }
        }

        public RobotsRule(string userAgent, int order)
        {
            UserAgent = userAgent;
            Order = order;
        }
    }
}
