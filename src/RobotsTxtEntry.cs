/*
 * Base for parsed rule and delay entries. UserAgent is the group an entry belongs to, and
 * LineNumber is the ParseLines position counter, which orders entries rather than counting file
 * lines.
 */
namespace Iron.WebScraper.Extensions;

internal abstract class RobotsTxtEntry
{
	private string userAgent;

	private int lineNumber;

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

	public int LineNumber
	{
		get
		{
			return lineNumber;
		}
		private set
		{
			lineNumber = value;
		}
	}

	public RobotsTxtEntry(string disallowedUserAgent, int linePosition)
	{
		UserAgent = disallowedUserAgent;
		LineNumber = linePosition;
	}
}
