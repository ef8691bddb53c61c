/*
 * String and list helpers. Split and SplitOne wrap the string-array overload of String.Split for
 * one separator. Shuffle reorders a list in place through Swap and a shared Random. GetHashCode
 * derives a hash only from the characters. ToSsmlContent turns key=value text into SSML markup
 * that speaks names slowly and spells values quickly.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// Provide helper methods to manipulate/convert strings
    /// </summary>
    internal static partial class StringExtensions
    {
        internal static string[] Split(this string input, string splitChar, StringSplitOptions options = StringSplitOptions.None)
        {
            return input.Split(new string[] { splitChar }, options);
        }

        internal static string[] SplitOne(this string input, string splitChar)
        {
            return input.Split(new string[] { splitChar }, StringSplitOptions.None);
        }

        private static readonly Random rgn = new();

        /// <summary>
        /// Randomly arranges the elements of List
        /// </summary>
        /// <param name="list"></param>
        internal static void Shuffle<T>(this IList<T> list)
        {
            // Each position i takes a random element from i to the end, since Next's upper bound
            // is exclusive; e.g. for 3 items, i=0 picks from 0–2, i=1 from 1–2, and i=2 swaps with
            // itself.
            for (int i = 0; i < list.Count; i++)
            {
                list.Swap(i, rgn.Next(i, list.Count));
            }
        }

        internal static void Swap<T>(this IList<T> list, int i, int j)
        {
            T tmp = list[i];
            list[i] = list[j];
            list[j] = tmp;
        }

        /// <summary>
        /// A call written as s.GetHashCode() binds to string's own instance method, so this code
        /// runs only when invoked as StringExtensions.GetHashCode(s).
        /// </summary>
        public static int GetHashCode(this string s)
        {
            if (s == null)
            {
                return -1;
            }

            if (s == "")
            {
                return 0;
            }

            // Even-index characters feed hashValue and odd-index ones feed hashValue2, each as
            // h*33 XOR c; e.g. "a" gives 726 ^ 97 = 695, hashValue2 stays 22, and the result is
            // 695 + 22*23 = 1201.
            int hashValue = 22;
            int hashValue2 = hashValue;

            for (int i = 0; i < s.Length; i += 2)
            {
                hashValue = ((hashValue << 5) + hashValue) ^ s[i];
                // For odd lengths the last character has no partner, so the loop stops before
                // reading past the end.
                if (i == s.Length - 1)
                {
                    break;
                }

                hashValue2 = ((hashValue2 << 5) + hashValue2) ^ s[i + 1];
            }

            return hashValue + (hashValue2 * 23);
        }
        /// <summary>
        /// Null or empty input is returned unchanged. The formats are tried in this order: text
        /// containing "***=", then text containing "***|", then plain semicolon-separated pairs.
        /// </summary>
        public static string ToSsmlContent(this string Value)
        {
            if (string.IsNullOrEmpty(Value))
            {
                return Value;
            }

            if (Value.Contains("***="))
            {
                // With no match all groups are empty, so a spelled-out pwd is emitted and the
                // recursive call on "" returns at once. With a match, group 3 is shorter than
                // Value, so the recursion ends.
                Match m = Regex.Match(Value, @"(Password)=([^;]+)(.*)");
                string leadString = m.Groups[1].Value;
                string hideString = m.Groups[2].Value;
                string lastString = m.Groups[3].Value;

                return "<prosody rate=\"-30%\">" + (string.IsNullOrEmpty(leadString) ? "<say-as interpret-as=\"characters\">pwd</say-as>" : leadString)
                                 + "</prosody>" + "<break time=\"200ms\"/>" + "<prosody rate=\"+60%\">" + "<say-as interpret-as=\"characters\">" + hideString + "</say-as>" + "<break time=\"200ms\"/>"
                                 + "</prosody>" + ToSsmlContent(lastString);
            }
            if (Value.Contains("***|"))
            {
                // Each ###-separated segment is read as head|value; segments containing '@' also
                // spell the first two pieces split on @, : and /.
                string[] splitStrs = Value.Split("###", StringSplitOptions.RemoveEmptyEntries);
                string returnString = "";
                for (int i = 0; i < splitStrs.Length; i++)
                {
                    string[] parts = splitStrs[i].Split("|", StringSplitOptions.RemoveEmptyEntries);
                    string head = parts[0];
                    if (string.IsNullOrEmpty(head))
                    {
                        head = "<say-as interpret-as=\"characters\">pwd</say-as>";
                    }
                    returnString += "<prosody rate=\"-30%\">" + head;
                    if (parts.Length > 1)
                    {
                        returnString = returnString + "</prosody>" + "<break time=\"200ms\"/>" + "<prosody rate=\"+60%\">" + "<say-as interpret-as=\"characters\">" + parts[1] + "</say-as>" + "<break time=\"200ms\"/>" + "</prosody>";
                    }
                    else
                    {
                        returnString += "</prosody>";
                    }
                    if (splitStrs[i].Contains("@"))
                    {
                        string[] hostParts = splitStrs[i].Split(new string[] { "@", ":", "/" }, StringSplitOptions.RemoveEmptyEntries);
                        returnString = returnString + "<prosody rate=\"+60%\">" + "<say-as interpret-as=\"characters\">" + hostParts[0] + "@" + "<break time=\"200ms\"/>" + (hostParts.Length > 1 ? hostParts[1] : "")
                                 + "</say-as>" + "<break time=\"200ms\"/>" + "</prosody>";
                    }
                    if (i < splitStrs.Length - 1)
                    {
                        returnString += "<break time=\"200ms\"/>";
                    }
                }
                return returnString;
            }
            // Each non-empty item is split at '='; only the text between the first and second '='
            // is spoken as the value, e.g. "Server=a;Pwd=b" yields two name/value pairs.
            string[] splitStr = Value.Split(';', StringSplitOptions.None);
            string returnStr = "";
            for (int i = 0; i < splitStr.Length; i++)
            {
                if (!string.IsNullOrEmpty(splitStr[i]))
                {
                    string[] _tempStr = splitStr[i].Split('=', StringSplitOptions.None);
                    string name = _tempStr[0];
                    if (string.IsNullOrEmpty(name))
                    {
                        name = "<say-as interpret-as=\"characters\">pwd</say-as>";
                    }
                    returnStr += "<prosody rate=\"-30%\">" + name;
                    if (_tempStr.Length > 1)
                    {
                        returnStr = returnStr + "</prosody>" + "<break time=\"200ms\"/>" + "<prosody rate=\"+60%\">" + "<say-as interpret-as=\"characters\">" + _tempStr[1] + "</say-as>" + "<break time=\"200ms\"/>" + "</prosody>";
                    }
                    else
                    {
                        returnStr += "</prosody>";
                    }
                }
            }
            return returnStr;
        }
    }
}
