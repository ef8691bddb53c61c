/*
 * Parses robots.txt text into user-agent rules, crawl delays and sitemap entries, then answers
 * path and delay queries. The constructor splits the text on newline characters and filters the
 * lines. ParseLines then classifies each line through RobotsTxtLine and remembers the latest
 * user-agent value, so later rule and delay lines attach to it. IsPathAllowed normalizes the path,
 * picks agent-specific or wildcard rules, filters them with MatchesPattern and settles on one rule
 * according to MatchStrategy. The lists are created only in ParseLines, so they stay null when it
 * is not reached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Iron.WebScraper.Extensions;
namespace Iron.WebScraper.Extensions;

internal class RobotsTxt : lyawiq
{
	private List<lyawim> wildcardRules;

	private List<lyawim> agentRules;

	private List<lyawio> crawlDelays;

	private string rawContent;

	private List<RobotsTxtSitemap> sitemaps;

	private bool hasInvalidLines;

	private bool hasRules;

	private bool hasDisallowRules;

	private lyawin matchStrategy;

	public string Content
	{
		get
		{
			return rawContent;
		}
		private set
		{
			rawContent = value;
		}
	}

	public List<RobotsTxtSitemap> Sitemaps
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

	public bool HasInvalidLines
	{
		get
		{
			return hasInvalidLines;
		}
		private set
		{
			hasInvalidLines = value;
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

	public lyawin MatchStrategy
	{
		get
		{
			return matchStrategy;
		}
		set
		{
			matchStrategy = value;
		}
	}

	public static RobotsTxt Parse(string content)
	{
		return new RobotsTxt(content);
	}

	public RobotsTxt(string content)
	{
		MatchStrategy = (lyawin)ConstantResources.GetInt(4);
		HasRules = ConstantResources.GetInt(1) != 0;
		HasDisallowRules = ConstantResources.GetInt(1) != 0;
		HasInvalidLines = ConstantResources.GetInt(1) != 0;
		Content = content;
		if (string.IsNullOrWhiteSpace(content))
		{
			return;
		}
		// The split option comes from the table. A line survives only when it is not blank and
		// whether it contains string 59106 equals a table value.
		string[] array = content.Split(Environment.NewLine.ToCharArray(), (StringSplitOptions)ConstantResources.GetInt(0)).Where((string x) => (!string.IsNullOrWhiteSpace(x)) ? ((x.Contains(StringResources.GetString(59106)) ? 1 : 0) == ConstantResources.GetInt(1)) : (ConstantResources.GetInt(1) != 0)).ToArray();
		if (array.Length != 0)
		{
			ParseLines(array);
		}
	}

	public bool IsPathAllowed(string url, string currentPath)
	{
		if (string.IsNullOrWhiteSpace(url))
		{
			throw new ArgumentException(StringResources.GetString(59217), StringResources.GetString(59248));
		}
		// Without rules or disallow rules, the result is the table-derived value that the other
		// fall-back exits also return.
		if (!HasRules || !HasDisallowRules)
		{
			return ConstantResources.GetInt(0) != 0;
		}
		currentPath = NormalizePath(currentPath);
		// A rule with an empty pattern yields a table value. Otherwise MatchesPattern compares
		// path and pattern from a table-given offset.
		Predicate<lyawim> matchesPath = (lyawim r) => (!string.IsNullOrEmpty(r.hfldlk)) ? MatchesPattern(currentPath.Substring(ConstantResources.GetInt(0)), r.hfldlk.Substring(ConstantResources.GetInt(0))) : (ConstantResources.GetInt(0) != 0);
		// Agent rules are kept by comparing where their UserAgent occurs in url against a table
		// threshold, using a string comparison kind also taken from the table.
		List<lyawim> list = agentRules.FindAll((lyawim r) => (url.IndexOf(r.UserAgent, (StringComparison)ConstantResources.GetInt(3)) < ConstantResources.GetInt(1) ? 1 : 0) == ConstantResources.GetInt(1));
		if (wildcardRules.Count == 0 && list.Count == 0)
		{
			return ConstantResources.GetInt(0) != 0;
		}
		// Wildcard rules are searched unless more agent rules matched than a table threshold
		// allows.
		List<lyawim> matchingRules = ((list.Count <= ConstantResources.GetInt(1)) ? wildcardRules.FindAll(matchesPath) : list.FindAll(matchesPath));
		if (matchingRules.Count == 0)
		{
			return ConstantResources.GetInt(0) != 0;
		}
		// When MatchStrategy equals table entry 4, the longest pattern wins and the smaller
		// LineNumber breaks ties. Otherwise the earliest entry wins. First cannot fail here
		// because the list was checked to be non-empty.
		lyawim rule = (((int)MatchStrategy != ConstantResources.GetInt(4)) ? (from x in matchingRules
			orderby x.LineNumber
			select x).First() : (from x in matchingRules
			orderby x.hfldlk.Length descending, x.LineNumber
			select x).First());
		switch (MatchStrategy)
		{
		case lyawin.aqcnvn:
			if (!string.IsNullOrEmpty(rule.hfldlk))
			{
				return rule.hfldll;
			}
			return ConstantResources.GetInt(0) != 0;
		case lyawin.aqcnvo:
			// This strategy returns the fall-back value when any matching rule has hfldll set.
			// Only when none does is the result whether the chosen rule's pattern is empty.
			if (!Enumerable.Any(matchingRules, (lyawim x) => x.hfldll))
			{
				return string.IsNullOrEmpty(rule.hfldlk);
			}
			return ConstantResources.GetInt(0) != 0;
		case lyawin.aqcnvp:
			if (!string.IsNullOrEmpty(rule.hfldlk))
			{
				return rule.hfldll;
			}
			return ConstantResources.GetInt(0) != 0;
		default:
			return ConstantResources.GetInt(1) != 0;
		}
	}

	/// <summary>
	/// A blank sourceDomain throws ArgumentException. Wildcard delays are those whose UserAgent
	/// equals string 59053, and agent delays use the same position test as IsPathAllowed. Agent
	/// delays are used only above a table threshold; otherwise the first wildcard delay is
	/// returned, and First throws InvalidOperationException if that list is empty.
	/// </summary>
	public long GetCrawlDelay(string sourceDomain)
	{
		if (string.IsNullOrWhiteSpace(sourceDomain))
		{
			throw new ArgumentException(StringResources.GetString(59146), StringResources.GetString(59177));
		}
		if (!HasRules || crawlDelays.Count == 0)
		{
			return ConstantResources.GetInt(1);
		}
		List<lyawio> wildcardDelays = crawlDelays.FindAll((lyawio x) => x.UserAgent.Equals(StringResources.GetString(59053)));
		List<lyawio> agentDelays = crawlDelays.FindAll((lyawio x) => (sourceDomain.IndexOf(x.UserAgent, (StringComparison)ConstantResources.GetInt(3)) < ConstantResources.GetInt(1) ? 1 : 0) == ConstantResources.GetInt(1));
		if (wildcardDelays.Count == 0 && agentDelays.Count == 0)
		{
			return ConstantResources.GetInt(1);
		}
		if (agentDelays.Count > ConstantResources.GetInt(1))
		{
			return agentDelays.First().iylqjw;
		}
		return wildcardDelays.First().iylqjw;
	}

	/// <summary>
	/// The loop start and step come from the table. position advances before each rule or delay is
	/// built, so one counter orders both lists and becomes their LineNumber.
	/// </summary>
	private void ParseLines(string[] lines)
	{
		wildcardRules = new List<lyawim>();
		agentRules = new List<lyawim>();
		crawlDelays = new List<lyawio>();
		Sitemaps = new List<RobotsTxtSitemap>();
		string disallowedUserAgent = string.Empty;
		int position = ConstantResources.GetInt(1);
		for (int i = ConstantResources.GetInt(1); i < lines.Length; i += ConstantResources.GetInt(0))
		{
			RobotsTxtLine line = new RobotsTxtLine(lines[i]);
			// LineType is offset by a table value. Case 0 opens a user-agent group, 1 adds a
			// sitemap, 2 and 3 add a rule or crawl delay to the current group, and 4 sets
			// HasInvalidLines. Other types are ignored.
			switch ((int)line.LineType - ConstantResources.GetInt(0))
			{
			case 0:
				disallowedUserAgent = line.FieldValue;
				break;
			case 1:
				Sitemaps.Add(RobotsTxtSitemap.FromLine(line));
				break;
			case 2:
			case 3:
				// A rule or delay line seen before any user-agent line has no group, so it is
				// skipped and HasInvalidLines is set from the table.
				if (string.IsNullOrEmpty(disallowedUserAgent))
				{
					HasInvalidLines = ConstantResources.GetInt(0) != 0;
					break;
				}
				if ((int)line.LineType == ConstantResources.GetInt(3))
				{
					lyawim rule = new lyawim(disallowedUserAgent, line, position += ConstantResources.GetInt(0));
					// Rules whose agent equals string 59171 go to the wildcard list that
					// IsPathAllowed falls back to.
					if (rule.UserAgent.Equals(StringResources.GetString(59171)))
					{
						wildcardRules.Add(rule);
					}
					else
					{
						agentRules.Add(rule);
					}
					// Only a rule with hfldll false and a non-empty pattern sets HasDisallowRules.
					if (!rule.hfldll && !string.IsNullOrEmpty(rule.hfldlk))
					{
						HasDisallowRules = ConstantResources.GetInt(0) != 0;
					}
				}
				else
				{
					crawlDelays.Add(new lyawio(disallowedUserAgent, line, position += ConstantResources.GetInt(0)));
				}
				HasRules = ConstantResources.GetInt(0) != 0;
				break;
			case 4:
				HasInvalidLines = ConstantResources.GetInt(0) != 0;
				break;
			}
		}
	}

	/// <summary>
	/// Walks the pattern from a table-given start index. A table-given character in the last
	/// position matches only when url ends exactly there. Another table-given character matches at
	/// once if it is last; otherwise the rest of the pattern is retried against every url suffix
	/// from that index. Other characters must equal url at the same index, and if the loop
	/// finishes, StartsWith decides using a table comparison kind.
	/// </summary>
	private static bool MatchesPattern(string url, string basePath)
	{
		int length = basePath.Length;
		for (int i = ConstantResources.GetInt(1); i < length; i += ConstantResources.GetInt(0))
		{
			char c = basePath[i];
			if (c.Equals((char)ConstantResources.GetInt(528)) && i == length - ConstantResources.GetInt(0))
			{
				return i == url.Length;
			}
			if (c.Equals((char)ConstantResources.GetInt(1061)))
			{
				if (i == length - ConstantResources.GetInt(0))
				{
					return ConstantResources.GetInt(0) != 0;
				}
				for (int j = i; j < url.Length; j += ConstantResources.GetInt(0))
				{
					if (MatchesPattern(url.Substring(j), basePath.Substring(i + ConstantResources.GetInt(0))))
					{
						return ConstantResources.GetInt(0) != 0;
					}
				}
				return ConstantResources.GetInt(1) != 0;
			}
			if (i >= url.Length || !c.Equals(url[i]))
			{
				return ConstantResources.GetInt(1) != 0;
			}
		}
		return url.StartsWith(basePath, (StringComparison)ConstantResources.GetInt(13));
	}

	/// <summary>
	/// Blank paths become string 59197, which is also prefixed when missing. String 59094 is then
	/// replaced in a loop until none remains.
	/// </summary>
	private static string NormalizePath(string path)
	{
		if (string.IsNullOrWhiteSpace(path))
		{
			path = StringResources.GetString(59197);
		}
		if (!path.StartsWith(StringResources.GetString(59197), (StringComparison)ConstantResources.GetInt(13)))
		{
			path = StringResources.GetString(59197) + path;
		}
		while (path.IndexOf(StringResources.GetString(59094), (StringComparison)ConstantResources.GetInt(13)) >= ConstantResources.GetInt(1))
		{
			path = path.Replace(StringResources.GetString(59094), StringResources.GetString(59197));
		}
		return path;
	}
}
