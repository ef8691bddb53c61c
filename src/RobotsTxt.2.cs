/*
 * Parses robots.txt text and answers path-access and crawl-delay queries. The constructor splits
 * the content into lines and filters them, and ReadLines classifies each through cnblya into
 * global access rules, per-agent access rules, crawl-delay rules and sitemaps. IsPathAllowed
 * normalizes the path, keeps the rules whose agent and pattern match, and picks one rule according
 * to AllowRuleMode. GetCrawlDelay takes its value from the agent-specific or global delay rules.
 * The lists are created only in ReadLines, so they remain null when the content is blank or no
 * line survives filtering.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    internal class RobotsTxt : cnblxz
    {
        private List<cnblxv> globalAccessRules;

        private List<cnblxv> agentAccessRules;

        private List<cnblxx> crawlDelayRules;

        private string raw;

        private List<Sitemap> sitemaps;

        private bool hasErrors;

        private bool hasRules;

        private bool hasDisallowRules;

        private cnblxw allowRuleMode;

        public string Raw
        {
            get
            {
                return raw;
            }
            private set
            {
                raw = value;
            }
        }

        public List<Sitemap> Sitemaps
        {
            get
            {
                return sitemaps;
            }
            private set
            {
                sitemaps = value;
            }
        }

        public bool HasErrors
        {
            get
            {
                return hasErrors;
            }
            private set
            {
                hasErrors = value;
            }
        }

        public bool HasRules
        {
            get
            {
                return hasRules;
            }
            private set
            {
                hasRules = value;
            }
        }

        public bool HasDisallowRules
        {
            get
            {
                return hasDisallowRules;
            }
            private set
            {
                hasDisallowRules = value;
            }
        }

        public cnblxw AllowRuleMode
        {
            get
            {
                return allowRuleMode;
            }
            set
            {
                allowRuleMode = value;
            }
        }

        public static RobotsTxt Load(string content)
        {
            return new RobotsTxt(content);
        }

        public RobotsTxt(string content)
        {
            // The flags and mode start from table values, and ReadLines may then overwrite them
            // while parsing.
            AllowRuleMode = (cnblxw)ResourceNumbers.GetInt32(4);
            HasRules = ResourceNumbers.GetInt32(1) != 0;
            HasDisallowRules = ResourceNumbers.GetInt32(1) != 0;
            HasErrors = ResourceNumbers.GetInt32(1) != 0;
            Raw = content;
            if (!string.IsNullOrWhiteSpace(content))
            {
                // The content is split on each character of Environment.NewLine and blank lines
                // are dropped. A line is kept only when its containing string 5934, taken as 1 or
                // 0, equals table entry 1.
                string[] array = (from string q in content.Split(Environment.NewLine.ToCharArray(), (StringSplitOptions)ResourceNumbers.GetInt32(0))
                                  where !string.IsNullOrWhiteSpace(q) && (q.Contains(ResourceStrings.Get(5934)) ? 1 : 0) == ResourceNumbers.GetInt32(1)
                                  select q).ToArray();
                if (array.Length != 0)
                {
                    ReadLines(array);
                }
            }
        }

        public bool IsPathAllowed(string userAgent, string path)
        {
            if (string.IsNullOrWhiteSpace(userAgent))
            {
                throw new ArgumentException(ResourceStrings.Get(5273), ResourceStrings.Get(5352));
            }

            if (!HasRules || !HasDisallowRules)
            {
                return ResourceNumbers.GetInt32(0) != 0;
            }

            path = NormalizePath(path);
            // An agent rule is kept by comparing where its UserAgent occurs inside the caller's
            // userAgent, using comparison mode entry 3, against entry 1.
            List<cnblxv> list = agentAccessRules.FindAll(q => (userAgent.IndexOf(q.UserAgent, (StringComparison)ResourceNumbers.GetInt32(3)) < ResourceNumbers.GetInt32(1) ? 1 : 0) == ResourceNumbers.GetInt32(1));
            if (globalAccessRules.Count == 0 && list.Count == 0)
            {
                return ResourceNumbers.GetInt32(0) != 0;
            }

            // A rule with an empty pattern takes entry 0's result without calling IsMatch.
            // Otherwise the path and the pattern are both cut at the same offset from entry 0
            // before matching.
            Predicate<cnblxv> matchesPath = q => !string.IsNullOrEmpty(q.bqviqh)
                ? IsMatch(path.Substring(ResourceNumbers.GetInt32(0)), q.bqviqh.Substring(ResourceNumbers.GetInt32(0)))
                : ResourceNumbers.GetInt32(0) != 0;
            // The agent-specific matches are used only when their count exceeds entry 1; otherwise
            // the global rules are filtered.
            List<cnblxv> list2 = ((list.Count <= ResourceNumbers.GetInt32(1)) ? globalAccessRules.FindAll(matchesPath) : list.FindAll(matchesPath));
            if (list2.Count == 0)
            {
                return ResourceNumbers.GetInt32(0) != 0;
            }

            // list2 is non-empty here, so First has an element. When AllowRuleMode equals entry 4,
            // the longest pattern wins and Order breaks ties; otherwise the lowest Order wins.
            cnblxv rule = (((int)AllowRuleMode != ResourceNumbers.GetInt32(4)) ? list2.OrderBy((cnblxv q) => q.Order).First() : (from q in list2.OrderByDescending((cnblxv q) => q.bqviqh.Length).ThenBy((cnblxv q) => q.Order)
                                                                                                            select q).First());
            // Modes ixijdx and ixijdz both return the chosen rule's bqviqi when its pattern is
            // non-empty. Mode ixijdy returns whether the chosen pattern is empty, but only when no
            // matching rule has bqviqi set.
            switch (AllowRuleMode)
            {
                case cnblxw.ixijdx:
                    if (!string.IsNullOrEmpty(rule.bqviqh))
                    {
                        return rule.bqviqi;
                    }
                    return ResourceNumbers.GetInt32(0) != 0;
                case cnblxw.ixijdy:
                    if (!list2.Any((cnblxv q) => q.bqviqi))
                    {
                        return string.IsNullOrEmpty(rule.bqviqh);
                    }
                    return ResourceNumbers.GetInt32(0) != 0;
                case cnblxw.ixijdz:
                    if (!string.IsNullOrEmpty(rule.bqviqh))
                    {
                        return rule.bqviqi;
                    }
                    return ResourceNumbers.GetInt32(0) != 0;
                default:
                    return ResourceNumbers.GetInt32(1) != 0;
            }
        }

        public long GetCrawlDelay(string userAgent)
        {
            if (string.IsNullOrWhiteSpace(userAgent))
            {
                throw new ArgumentException(ResourceStrings.Get(5342), ResourceStrings.Get(5313));
            }

            if (!HasRules || crawlDelayRules.Count == 0)
            {
                return ResourceNumbers.GetInt32(1);
            }

            // Rules whose agent equals string 5933 are selected with string.Equals, which is an
            // ordinal, case-sensitive comparison; agent-specific rules use the same position test
            // as IsPathAllowed.
            List<cnblxx> list = crawlDelayRules.FindAll((cnblxx q) => q.UserAgent.Equals(ResourceStrings.Get(5933)));
            List<cnblxx> list2 = crawlDelayRules.FindAll((cnblxx q) => (userAgent.IndexOf(q.UserAgent, (StringComparison)ResourceNumbers.GetInt32(3)) < ResourceNumbers.GetInt32(1) ? 1 : 0) == ResourceNumbers.GetInt32(1));
            if (list.Count == 0 && list2.Count == 0)
            {
                return ResourceNumbers.GetInt32(1);
            }

            // The agent-specific delay is preferred when more than entry 1 rules match. Otherwise
            // the first global rule is used, and First throws InvalidOperationException if that
            // list is empty.
            if (list2.Count > ResourceNumbers.GetInt32(1))
            {
                return list2.First().xfteht;
            }

            return list.First().xfteht;
        }

        /// <summary>
        /// Rebuilds every list on each call. text holds the user agent of the current group, and
        /// num is bumped before each rule is created, so rules get increasing Order in file order.
        /// </summary>
        private void ReadLines(string[] lines)
        {
            globalAccessRules = new List<cnblxv>();
            agentAccessRules = new List<cnblxv>();
            crawlDelayRules = new List<cnblxx>();
            Sitemaps = new List<Sitemap>();
            string text = string.Empty;
            int num = ResourceNumbers.GetInt32(1);
            string[] array = lines;
            for (int i = ResourceNumbers.GetInt32(1); i < array.Length; i += ResourceNumbers.GetInt32(0))
            {
                cnblya line = new cnblya(array[i]);
                // Line kinds are shifted by entry 0: 0 starts a user-agent group, 1 adds a
                // sitemap, 2 and 3 add rules, and 4 marks an error. Any other kind is ignored.
                switch ((int)line.mbfkcd - ResourceNumbers.GetInt32(0))
                {
                    case 0:
                        text = line.mbfkcg;
                        break;
                    case 1:
                        Sitemaps.Add(Sitemap.FromLine(line));
                        break;
                    case 2:
                    case 3:
                        // A rule line seen before any user-agent line is dropped and marks
                        // HasErrors.
                        if (string.IsNullOrEmpty(text))
                        {
                            HasErrors = ResourceNumbers.GetInt32(0) != 0;
                            break;
                        }

                        // A kind equal to entry 3 becomes an access rule, and the other rule kind
                        // becomes a crawl-delay rule.
                        if ((int)line.mbfkcd == ResourceNumbers.GetInt32(3))
                        {
                            cnblxv accessRule = new cnblxv(text, line, num += ResourceNumbers.GetInt32(0));
                            if (accessRule.UserAgent.Equals(ResourceStrings.Get(5943)))
                            {
                                globalAccessRules.Add(accessRule);
                            }
                            else
                            {
                                agentAccessRules.Add(accessRule);
                            }

                            // HasDisallowRules is raised only by a rule whose bqviqi is false and
                            // whose pattern is non-empty.
                            if (!accessRule.bqviqi && !string.IsNullOrEmpty(accessRule.bqviqh))
                            {
                                HasDisallowRules = ResourceNumbers.GetInt32(0) != 0;
                            }
                        }
                        else
                        {
                            crawlDelayRules.Add(new cnblxx(text, line, num += ResourceNumbers.GetInt32(0)));
                        }

                        HasRules = ResourceNumbers.GetInt32(0) != 0;
                        break;
                    case 4:
                        HasErrors = ResourceNumbers.GetInt32(0) != 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Walks the pattern from offset entry 1 in steps of entry 0. The entry-528 character in
        /// the last position matches only if the path ends at that index. The entry-1061 character
        /// accepts at once when it is last; otherwise it retries the rest of the pattern
        /// recursively against each later suffix of the path. Any other character must equal the
        /// path character at the same index. A pattern that completes falls through to an ordinal
        /// StartsWith check.
        /// </summary>
        private static bool IsMatch(string path, string pattern)
        {
            for (int length = pattern.Length, i = ResourceNumbers.GetInt32(1); i < length; i += ResourceNumbers.GetInt32(0))
            {
                char c = pattern[i];
                if (c.Equals((char)ResourceNumbers.GetInt32(528)) && i == length - ResourceNumbers.GetInt32(0))
                {
                    return i == path.Length;
                }

                if (c.Equals((char)ResourceNumbers.GetInt32(1061)))
                {
                    if (i == length - ResourceNumbers.GetInt32(0))
                    {
                        return ResourceNumbers.GetInt32(0) != 0;
                    }

                    for (int j = i; j < path.Length; j += ResourceNumbers.GetInt32(0))
                    {
                        if (IsMatch(path.Substring(j), pattern.Substring(i + ResourceNumbers.GetInt32(0))))
                        {
                            return ResourceNumbers.GetInt32(0) != 0;
                        }
                    }

                    return ResourceNumbers.GetInt32(1) != 0;
                }

                if (i >= path.Length || !c.Equals(path[i]))
                {
                    return ResourceNumbers.GetInt32(1) != 0;
                }
            }

            return path.StartsWith(pattern, (StringComparison)ResourceNumbers.GetInt32(13));
        }

        /// <summary>
        /// A blank path becomes string 5941, a missing 5941 prefix is added, and every 5939 is
        /// replaced with 5941 until none remain.
        /// </summary>
        private static string NormalizePath(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                path = ResourceStrings.Get(5941);
            }

            if (!path.StartsWith(ResourceStrings.Get(5941), (StringComparison)ResourceNumbers.GetInt32(13)))
            {
                path = ResourceStrings.Get(5941) + path;
            }

            while (path.IndexOf(ResourceStrings.Get(5939), (StringComparison)ResourceNumbers.GetInt32(13)) >= ResourceNumbers.GetInt32(1))
            {
                path = path.Replace(ResourceStrings.Get(5939), ResourceStrings.Get(5941));
            }

            return path;
        }

        /// <summary>
        /// Maps the nine listed values to fixed negative codes and returns -1 for every other
        /// value.
        /// </summary>
        internal static int GetCode(int value)
        {
            switch (value)
            {
                case 60:
                    return -122;
                case 61:
                    return -123;
                case 63:
                    return -14;
                case 66:
                    return -121;
                case 68:
                    return -16;
                case 72:
                    return -116;
                case 73:
                    return -120;
                case 75:
                    return -124;
                case 78:
                    return -118;
                default:
                    return -1;
            }
        }
    }
}
