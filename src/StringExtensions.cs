/*
 * Extension helpers for splitting strings and randomly shuffling lists. It also computes a string
 * hash that depends only on the characters, not on the process, and converts selector text into a
 * path string via ToQueryPath. ToQueryPath chooses one of three branches depending on which fixed
 * markers the input contains. One branch recurses on the text left after its regex match, and all
 * three use the same default when a name is empty.
 */
using lyaviy.lyavwo;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Iron.WebScraper.Extensions
{
	internal static class StringExtensions
	{
		/// <summary>
		/// Splits on one whole separator string. With the default options, empty entries are kept.
		/// </summary>
		internal static string[] SplitBy(this string text, string separator, global::System.StringSplitOptions options = global::System.StringSplitOptions.None)
		{
			string source = text;
			string[] separators = new string[lyawix.bsyjqw(0)];
			separators[lyawix.bsyjqw(1)] = separator;
			return source.Split(separators, options);
		}
		internal static string[] SplitOn(this string text, string separator)
		{
			string source = text;
			string[] separators = new string[lyawix.bsyjqw(0)];
			separators[lyawix.bsyjqw(1)] = separator;
			return source.Split(separators, (global::System.StringSplitOptions)lyawix.bsyjqw(1));
		}
		/// <summary>
		/// For each position, the current element is swapped with a randomly chosen element at that
		/// position or later. Random.Next excludes its upper bound, so the chosen index always lies
		/// within the list.
		/// </summary>
		internal static void Shuffle<T>(this global::System.Collections.Generic.IList<T> list)
		{
			for (int index = lyawix.bsyjqw(1); index < list.Count; index += lyawix.bsyjqw(0))
			{
				global::Iron.WebScraper.Extensions.StringExtensions.Swap<T>(list, index, global::Iron.WebScraper.Extensions.StringExtensions.Random.Next(index, list.Count));
			}
		}
		/// <summary>
		/// Reads both items before writing either one, so neither value is lost. When first equals
		/// second, the list is left unchanged.
		/// </summary>
		internal static void Swap<T>(this global::System.Collections.Generic.IList<T> list, int first, int second)
		{
			global::System.Collections.Generic.IList<T> target = list;
			int targetIndex = second;
			global::System.Collections.Generic.IList<T> source = list;
			int sourceIndex = first;
			T firstItem = list[first];
			T secondItem = list[second];
			T temp;
			target[targetIndex] = (temp = firstItem);
			source[sourceIndex] = (temp = secondItem);
		}
		/// <summary>
		/// Unlike string.GetHashCode, which can differ between processes, this value depends only
		/// on the characters and fixed constants. That makes it repeatable across runs.
		/// </summary>
		public static int GetStableHash(this string text)
		{
			// A null string and an empty string each return their own fixed value without entering
			// the loop.
			if (text == null)
			{
				return -1;
			}

			if (text == "")
			{
				return lyawix.bsyjqw(1);
			}

			int evenHash = lyawix.bsyjqw(22);
			int oddHash = evenHash;
			// Each step updates two accumulators from neighbouring characters. The early break
			// ends the step before the second update whenever the index reaches the bound in the
			// check.
			for (int index = lyawix.bsyjqw(1); index < text.Length; index += lyawix.bsyjqw(4))
			{
				// Shifts and additions can exceed the int range. In an unchecked context they wrap
				// around instead of throwing.
				evenHash = (evenHash << lyawix.bsyjqw(14)) + evenHash ^ text[index];
				if (index == text.Length - lyawix.bsyjqw(0))
				{
					break;
				}
				oddHash = (oddHash << lyawix.bsyjqw(14)) + oddHash ^ text[index + lyawix.bsyjqw(0)];
			}
			// The second accumulator is multiplied by a constant before the two are added, so
			// swapping the two accumulators' values changes the result.
			return evenHash + oddHash * lyawix.bsyjqw(23);
		}
		/// <summary>
		/// Null or empty input is returned unchanged. Otherwise, the first fixed marker found in
		/// the input decides which branch handles it.
		/// </summary>
		public static string ToQueryPath(this string selector)
		{
			if (string.IsNullOrEmpty(selector))
			{
				return selector;
			}

			string[] segments;
			string result;
			if (selector.Contains(lyawiw.bsyjqt(37860)))
			{
				// When the regex does not match, every group's Value is empty. The prefix then
				// falls back to the default, and the recursive call returns the empty rest
				// unchanged.
				global::System.Text.RegularExpressions.Match match = global::System.Text.RegularExpressions.Regex.Match(selector, lyawiw.bsyjqt(37875));
				string prefix = match.Groups[lyawix.bsyjqw(0)].Value;
				string body = match.Groups[lyawix.bsyjqw(4)].Value;
				string rest = match.Groups[lyawix.bsyjqw(3)].Value;
				string[] parts = new string[lyawix.bsyjqw(14)];
				parts[lyawix.bsyjqw(1)] = lyawiw.bsyjqt(37788);
				parts[lyawix.bsyjqw(0)] = string.IsNullOrEmpty(prefix) ? lyawiw.bsyjqt(37793) : prefix;
				parts[lyawix.bsyjqw(4)] = lyawiw.bsyjqt(37795);
				parts[lyawix.bsyjqw(3)] = body;
				parts[lyawix.bsyjqw(13)] = lyawiw.bsyjqt(37712);
				// Only the remaining text is converted recursively. The recursion stops once that
				// text is empty or no longer contains the marker.
				return string.Concat(string.Concat(parts), global::Iron.WebScraper.Extensions.StringExtensions.ToQueryPath(rest));
			}
			if (selector.Contains(lyawiw.bsyjqt(37665)))
			{
				string text = selector;
				string[] separators = new string[lyawix.bsyjqw(0)];
				separators[lyawix.bsyjqw(1)] = lyawiw.bsyjqt(37610);
				// Each item is split into a head and an optional second piece. A head that comes
				// back empty is replaced by the same default used in the other branches.
				string[] items = text.Split(separators, (global::System.StringSplitOptions)lyawix.bsyjqw(0));
				string output = lyawiw.bsyjqt(37788);
				for (int index = lyawix.bsyjqw(1); index < items.Length; index += lyawix.bsyjqw(0))
				{
					string item = items[index];
					string[] innerSeparators = new string[lyawix.bsyjqw(0)];
					innerSeparators[lyawix.bsyjqw(1)] = lyawiw.bsyjqt(37606);
					string[] pieces = item.Split(innerSeparators, (global::System.StringSplitOptions)lyawix.bsyjqw(0));
					string head = pieces[lyawix.bsyjqw(1)];
					if (string.IsNullOrEmpty(head))
					{
						head = lyawiw.bsyjqt(37793);
					}

					output += head;
					if (pieces.Length > lyawix.bsyjqw(0))
					{
						output = output + lyawiw.bsyjqt(37524) + pieces[lyawix.bsyjqw(0)] + lyawiw.bsyjqt(37384);
					}

					// An item containing this marker is split again on three separators. Two of
					// the resulting parts are added to the output between fixed strings.
					if (items[index].Contains(lyawiw.bsyjqt(37381)))
					{
						string entry = items[index];
						string[] bracketSeparators = new string[lyawix.bsyjqw(3)];
						bracketSeparators[lyawix.bsyjqw(1)] = lyawiw.bsyjqt(37381);
						bracketSeparators[lyawix.bsyjqw(0)] = lyawiw.bsyjqt(37347);
						bracketSeparators[lyawix.bsyjqw(4)] = lyawiw.bsyjqt(37189);
						string[] bracketParts = entry.Split(bracketSeparators, (global::System.StringSplitOptions)lyawix.bsyjqw(0));
						string[] combined = new string[lyawix.bsyjqw(2)];
						combined[lyawix.bsyjqw(1)] = output;
						combined[lyawix.bsyjqw(0)] = lyawiw.bsyjqt(37191);
						combined[lyawix.bsyjqw(4)] = bracketParts[lyawix.bsyjqw(1)];
						combined[lyawix.bsyjqw(3)] = lyawiw.bsyjqt(37140);
						combined[lyawix.bsyjqw(13)] = bracketParts[lyawix.bsyjqw(0)];
						combined[lyawix.bsyjqw(14)] = lyawiw.bsyjqt(37712);
						output = string.Concat(combined);
					}

					// The joining string is appended only when the index passes this bound check
					// against the item count.
					if (index < items.Length - lyawix.bsyjqw(0))
					{
						output += lyawiw.bsyjqt(37113);
					}

				}
				return output;
			}
			string source = selector;
			char[] delimiters = new char[lyawix.bsyjqw(0)];
			delimiters[lyawix.bsyjqw(1)] = (char)lyawix.bsyjqw(24);
			segments = source.Split(delimiters);
			result = lyawiw.bsyjqt(37788);
			for (int position = lyawix.bsyjqw(1); position < segments.Length; position += lyawix.bsyjqw(0))
			{
				// Empty segments are skipped and add nothing. The joining check below still
				// compares against the full segment count, empty segments included.
				if (!string.IsNullOrEmpty(segments[position]))
				{
					string segment = segments[position];
					char[] subDelimiters = new char[lyawix.bsyjqw(0)];
					subDelimiters[lyawix.bsyjqw(1)] = (char)lyawix.bsyjqw(25);
					string[] subParts = segment.Split(subDelimiters);
					string name = subParts[lyawix.bsyjqw(1)];
					if (string.IsNullOrEmpty(name))
					{
						name = lyawiw.bsyjqt(37793);
					}

					result += name;
					if (subParts.Length > lyawix.bsyjqw(0))
					{
						result = result + lyawiw.bsyjqt(37524) + subParts[lyawix.bsyjqw(0)] + lyawiw.bsyjqt(37384);
					}

					if (position < segments.Length - lyawix.bsyjqw(0))
					{
						result += lyawiw.bsyjqt(37788);
					}

				}
			}
			return result;
		}

		/// <summary>
		/// A single generator shared by every Shuffle call.
		/// </summary>
		private static readonly global::System.Random Random = new global::System.Random();
	}
}
