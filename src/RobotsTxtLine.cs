/*
 * Splits one robots.txt line into a type, field name and value, with lyawip.qolmeq mapping the
 * lowercased name to a LineType.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Iron.WebScraper.Extensions;
namespace Iron.WebScraper.Extensions;

internal class RobotsTxtLine
{
	private lyawis lineType;

	private string rawLine;

	private string fieldName;

	private string fieldValue;

	public lyawis LineType
	{
		get
		{
			return lineType;
		}
		private set
		{
			lineType = value;
		}
	}

	public string RawLine
	{
		get
		{
			return rawLine;
		}
		private set
		{
			rawLine = value;
		}
	}

	public string FieldName
	{
		get
		{
			return fieldName;
		}
		private set
		{
			fieldName = value;
		}
	}

	public string FieldValue
	{
		get
		{
			return fieldValue;
		}
		private set
		{
			fieldValue = value;
		}
	}

	public RobotsTxtLine(string txtLine)
	{
		if (string.IsNullOrWhiteSpace(txtLine))
		{
			// Blank input throws ArgumentException. RawLine keeps the untrimmed text, while
			// parsing uses a trimmed copy.
			throw new ArgumentException(StringResources.GetString(59284), StringResources.GetString(59226));
		}
		RawLine = txtLine;
		txtLine = txtLine.Trim();
		// Lines starting with string 59223, and lines with no field name, get table-given types
		// and return early, leaving FieldName and FieldValue null.
		if (txtLine.StartsWith(StringResources.GetString(59223)))
		{
			LineType = (lyawis)ConstantResources.GetInt(1);
			return;
		}
		// Text from a table-given character onward is cut off, but only when that character sits
		// past a table-given index.
		if (txtLine.IndexOf((char)ConstantResources.GetInt(8)) > ConstantResources.GetInt(1))
		{
			txtLine = txtLine.Remove(txtLine.IndexOf((char)ConstantResources.GetInt(8)));
		}
		string text = GetFieldName(txtLine);
		if (string.IsNullOrWhiteSpace(text))
		{
			LineType = (lyawis)ConstantResources.GetInt(14);
			return;
		}
		FieldName = text.Trim();
		LineType = lyawip.qolmeq(text.Trim().ToLowerInvariant());
		// The value is everything after the field name plus a table-given offset, trimmed.
		FieldValue = txtLine.Substring(text.Length + ConstantResources.GetInt(0)).Trim();
	}

	/// <summary>
	/// Returns a substring of length separatorIndex starting at a table-given index, or an empty
	/// string when the separator character is absent.
	/// </summary>
	private static string GetFieldName(string line)
	{
		int separatorIndex = line.IndexOf((char)ConstantResources.GetInt(21));
		if (separatorIndex != -1)
		{
			return line.Substring(ConstantResources.GetInt(1), separatorIndex);
		}
		return string.Empty;
	}
}
