/*
 * Rewrites a selector expression by running it through an ordered table of regex rules. Each rule
 * pairs a pattern with either a fixed replacement string or a MatchEvaluator. The static
 * constructor registers the built-in rules, and AddRule can append more afterwards. Translate
 * applies every rule in registration order, feeding each result into the next, and then prepends a
 * fixed prefix. Some evaluators call Translate again on a captured fragment, so nested parts of an
 * expression pass through the same rule table.
 */
using lyaviy.lyavwo;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Iron.WebScraper.Extensions
{
	internal static class SelectorTranslator
	{
		/// <summary>
		/// Registration order is significant because Translate applies rules in list order and each
		/// rule sees the previous rules' output. Moving a line here changes what later patterns can
		/// match. Patterns and Replacements are already initialized when this body runs, since
		/// static field initializers run before the static constructor.
		/// </summary>
		static SelectorTranslator()
		{
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(35153)), lyawiw.bsyjqt(35067));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(35059)), lyawiw.bsyjqt(34880));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(34840)), lyawiw.bsyjqt(36845));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(36773)), lyawiw.bsyjqt(36624));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(36536)), lyawiw.bsyjqt(36328));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(36228)), lyawiw.bsyjqt(36258));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(36280)), lyawiw.bsyjqt(36163));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(36181)), lyawiw.bsyjqt(36099));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(36115)), lyawiw.bsyjqt(36040));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(35994)), lyawiw.bsyjqt(35986));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(36029)), lyawiw.bsyjqt(35933));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(35953)), lyawiw.bsyjqt(35879));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(37829)), lyawiw.bsyjqt(37862));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(37791)), lyawiw.bsyjqt(37818));
			// From this rule on, some replacements need logic, so they are bound to the shared
			// Evaluators.Instance rather than given as fixed strings.
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(37715)), new global::System.Text.RegularExpressions.MatchEvaluator(SelectorTranslator.Evaluators.Instance.TranslateNested));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(37647)), new global::System.Text.RegularExpressions.MatchEvaluator(SelectorTranslator.Evaluators.Instance.TranslatePosition));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(37667)), new global::System.Text.RegularExpressions.MatchEvaluator(SelectorTranslator.Evaluators.Instance.WrapGroup));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(37577)), lyawiw.bsyjqt(37600));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(37468)), lyawiw.bsyjqt(37501));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(37383)), lyawiw.bsyjqt(37415));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(37373)), lyawiw.bsyjqt(37278));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(37284)), new global::System.Text.RegularExpressions.MatchEvaluator(SelectorTranslator.Evaluators.Instance.TranslateSuffix));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(37186)), lyawiw.bsyjqt(37219));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(37129)), lyawiw.bsyjqt(37143));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(37162)), lyawiw.bsyjqt(37174));
			AddRule(new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(37115)), lyawiw.bsyjqt(37000));
		}
		public static void AddRule(global::System.Text.RegularExpressions.Regex pattern, global::System.Text.RegularExpressions.MatchEvaluator evaluator)
		{
			global::Iron.WebScraper.Extensions.SelectorTranslator.AddRuleCore(pattern, evaluator);
		}
		public static void AddRule(global::System.Text.RegularExpressions.Regex pattern, string replacement)
		{
			global::Iron.WebScraper.Extensions.SelectorTranslator.AddRuleCore(pattern, replacement);
		}
		/// <summary>
		/// Both public overloads funnel into this method, so Patterns and Replacements grow
		/// together and stay index-aligned. Entry i of one list always belongs with entry i of the
		/// other.
		/// </summary>
		private static void AddRuleCore(global::System.Text.RegularExpressions.Regex pattern, object replacement)
		{
			if (pattern == null)
			{
				throw new global::System.ArgumentException(lyawiw.bsyjqt(36994), lyawiw.bsyjqt(37030));
			}

			bool invalid;
			// The check matters because Translate tells the two kinds apart only by trying a
			// string cast and otherwise casting to MatchEvaluator. Any other stored type would
			// make that second cast throw later, during translation, instead of here.
			if (replacement == null || (!(replacement is string) && !(replacement is global::System.Text.RegularExpressions.MatchEvaluator)))
			{
				invalid = ((byte)lyawix.bsyjqw(0) != 0);
			}
			else
			{
				invalid = ((byte)lyawix.bsyjqw(1) != 0);
			}
			if (invalid)
			{
				throw new global::System.ArgumentException(lyawiw.bsyjqt(37052), lyawiw.bsyjqt(36984));
			}

			// The pattern and the replacement are appended one after the other with no check in
			// between, which keeps the two lists the same length.
			Patterns.Add(pattern);
			Replacements.Add(replacement);
		}
		/// <summary>
		/// The result of each rule becomes the input of the next, so the final text depends on
		/// every earlier rule as well as on the current one.
		/// </summary>
		public static string Translate(string expression)
		{
			// The count is read once when the loop starts. Rules appended while this loop is
			// running are therefore not applied in this pass.
			for (int count = global::Iron.WebScraper.Extensions.SelectorTranslator.Patterns.Count, index = lyawix.bsyjqw(1); index < count; index += lyawix.bsyjqw(0))
			{
				global::System.Text.RegularExpressions.Regex pattern = global::Iron.WebScraper.Extensions.SelectorTranslator.Patterns[index];
				object replacement = global::Iron.WebScraper.Extensions.SelectorTranslator.Replacements[index];
				// A string replacement goes to Regex.Replace, which interprets $ sequences in it
				// as substitutions. Anything else was already checked by AddRuleCore to be a
				// MatchEvaluator.
				string text = replacement as string;
				if (text != null)
				{
					expression = pattern.Replace(expression, text);

				}
				else
				{
					expression = pattern.Replace(expression, (global::System.Text.RegularExpressions.MatchEvaluator)replacement);

				}

			}
			// The fixed prefix is added to every result, including the results of the recursive
			// calls made by TranslateNested.
			return lyawiw.bsyjqt(36876) + expression;
		}

		/// <summary>
		/// Holds the evaluator methods used as MatchEvaluator delegates. It keeps no state, and all
		/// delegates are bound to the single Instance.
		/// </summary>
		[global::System.Serializable]
		private sealed class Evaluators
		{
			public Evaluators()
			{
			}

			/// <summary>
			/// The fragment in one captured group is translated recursively with the full rule
			/// table. That output, which already carries Translate's prefix, goes through one more
			/// regex replacement. It is then wrapped in fixed strings and placed after the text of
			/// the other captured group.
			/// </summary>
			internal string TranslateNested(global::System.Text.RegularExpressions.Match match)
			{
				return match.Groups[lyawix.bsyjqw(0)].Value + lyawiw.bsyjqt(36871) + new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(36911)).Replace(global::Iron.WebScraper.Extensions.SelectorTranslator.Translate(match.Groups[lyawix.bsyjqw(4)].Value), lyawiw.bsyjqt(38861)) + lyawiw.bsyjqt(38856);
			}

			/// <summary>
			/// Rewrites a matched element with its argument. Three exact argument values each
			/// return early with the element unchanged, prefixed, or suffixed. Any other argument
			/// is normalized by a regex, split on a single character, and assembled into a longer
			/// expression.
			/// </summary>
			internal string TranslatePosition(global::System.Text.RegularExpressions.Match match)
			{
				string argument = match.Groups[lyawix.bsyjqw(4)].Value;
				string element = match.Groups[lyawix.bsyjqw(0)].Value;
				if (argument == lyawiw.bsyjqt(38876))
				{
					return element;
				}
				if (argument == lyawiw.bsyjqt(38905))
				{
					return lyawiw.bsyjqt(38898) + element;
				}
				if (argument == lyawiw.bsyjqt(38902))
				{
					return element + lyawiw.bsyjqt(38721);
				}
				// The normalized argument is split on one character. Its first piece and a parsed
				// offset fill the values array used below.
				argument = new global::System.Text.RegularExpressions.Regex(lyawiw.bsyjqt(38773)).Replace(argument, lyawiw.bsyjqt(38682));
				string[] values = new string[lyawix.bsyjqw(4)];
				string source = argument;
				char[] separators = new char[lyawix.bsyjqw(0)];
				separators[lyawix.bsyjqw(1)] = (char)lyawix.bsyjqw(19);
				string[] parts = source.Split(separators);
				values[lyawix.bsyjqw(1)] = parts[lyawix.bsyjqw(1)];
				// The offset is parsed only when the split yields the exact part count tested
				// here. When the count differs, offset keeps the default it was initialized with.
				int offset = lyawix.bsyjqw(1);
				if (parts.Length == lyawix.bsyjqw(4))
				{
					// int.TryParse sets offset to zero when it fails, so the default has to be
					// assigned again to undo that.
					if (!int.TryParse(parts[lyawix.bsyjqw(0)], out offset))
					{
						offset = lyawix.bsyjqw(1);
					}

				}
				values[lyawix.bsyjqw(0)] = offset.ToString();
				// string.Concat treats unassigned null slots in the array as empty text. The
				// offset string is placed into two separate slots.
				string[] pieces = new string[lyawix.bsyjqw(16)];
				pieces[lyawix.bsyjqw(1)] = lyawiw.bsyjqt(38702);
				pieces[lyawix.bsyjqw(0)] = values[lyawix.bsyjqw(0)];
				pieces[lyawix.bsyjqw(4)] = lyawiw.bsyjqt(38714);
				pieces[lyawix.bsyjqw(3)] = values[lyawix.bsyjqw(1)];
				pieces[lyawix.bsyjqw(13)] = lyawiw.bsyjqt(38705);
				pieces[lyawix.bsyjqw(14)] = values[lyawix.bsyjqw(0)];
				pieces[lyawix.bsyjqw(2)] = lyawiw.bsyjqt(38624);
				pieces[lyawix.bsyjqw(15)] = element;
				return string.Concat(pieces);
			}

			/// <summary>
			/// Surrounds the text of one captured group with two fixed strings. The rest of the
			/// match is dropped.
			/// </summary>
			internal string WrapGroup(global::System.Text.RegularExpressions.Match match)
			{
				return lyawiw.bsyjqt(38529) + match.Groups[lyawix.bsyjqw(0)].Value + lyawiw.bsyjqt(38577);
			}

			/// <summary>
			/// Builds an expression that uses the captured name twice, alongside the captured
			/// suffix and a number derived from the suffix's length.
			/// </summary>
			internal string TranslateSuffix(global::System.Text.RegularExpressions.Match match)
			{
				string name = match.Groups[lyawix.bsyjqw(0)].Value;
				string suffix = match.Groups[lyawix.bsyjqw(4)].Value;
				string[] pieces = new string[lyawix.bsyjqw(17)];
				pieces[lyawix.bsyjqw(1)] = lyawiw.bsyjqt(38474);
				pieces[lyawix.bsyjqw(0)] = name;
				pieces[lyawix.bsyjqw(4)] = lyawiw.bsyjqt(38507);
				pieces[lyawix.bsyjqw(3)] = name;
				pieces[lyawix.bsyjqw(13)] = lyawiw.bsyjqt(38408);
				// The number is the suffix length minus a fixed amount, formatted as text. It
				// therefore changes whenever the captured suffix gets longer or shorter.
				pieces[lyawix.bsyjqw(14)] = (suffix.Length - lyawix.bsyjqw(3)).ToString();
				pieces[lyawix.bsyjqw(2)] = lyawiw.bsyjqt(38403);
				pieces[lyawix.bsyjqw(15)] = suffix;
				pieces[lyawix.bsyjqw(16)] = lyawiw.bsyjqt(38427);
				return string.Concat(pieces);
			}

			/// <summary>
			/// Shared target for every evaluator delegate created in SelectorTranslator's static
			/// constructor.
			/// </summary>
			public static readonly global::Iron.WebScraper.Extensions.SelectorTranslator.Evaluators Instance = new global::Iron.WebScraper.Extensions.SelectorTranslator.Evaluators();
		}

		/// <summary>
		/// Holds the patterns in registration order. The entry at the same index in Replacements is
		/// either a string or a MatchEvaluator.
		/// </summary>
		private static readonly global::System.Collections.Generic.List<global::System.Text.RegularExpressions.Regex> Patterns = new global::System.Collections.Generic.List<global::System.Text.RegularExpressions.Regex>();

		private static readonly global::System.Collections.Generic.List<object> Replacements = new global::System.Collections.Generic.List<object>();
	}
}
