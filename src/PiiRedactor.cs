/*
 * Masks sensitive text by running an ordered list of regular expressions over a message. The
 * static constructor fills two parallel lists through Add, so the pattern and replacement at each
 * index belong together. Redact applies them in order, each to the previous result, so an early
 * replacement token can be seen or changed by later patterns. Some replacements are MatchEvaluator
 * callbacks, and RedactNested calls Redact again on part of its match.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;


namespace Iron.WebScraper.Extensions
{
    internal static class PiiRedactor
    {
        static readonly List<Regex> patterns;
        static readonly List<object> replacements;

        /// <summary>
        /// Runs once before first use; the order of these Add calls is the order Redact applies
        /// them, so moving a line changes what later patterns see.
        /// </summary>
        static PiiRedactor()
        {
            patterns = new List<Regex>();
            replacements = new List<object>();
            //Email
            Add(new Regex(@"[a-zA-Z0-9\.~_-]+@[a-zA-Z0-9\.]+\.[a-zA-Z]+\b"), "[EMAIL]");
            //IP Address
            Add(new Regex(@"\b(?:[0-9]{1,3}\.){3}[0-9]{1,3}\b"), "[IP]");
            //短号
            Add(new Regex(@"(?<!\d)\d{11}(?!\d)"), "[PHONE]");
            //固话
            Add(new Regex(@"(?<!\d)(\(\d{3,4}\) ?|\d{3,4}[-\s]+)?\d{7,8}([-\s]+\d{2,5})?(?!\d)"), "[PHONE]");
            //身份证
            Add(new Regex(@"(?<!\d)\d{17}[\dxX](?!\d)"), "[CORE]");
            //连续十五位以上的数字
            Add(new Regex(@"(?<!\d)\d{16,}(?!\d)"), "[NUMBERS]");
            //带端口号的IP
            Add(new Regex(@"(?<![0-9])((?:(?:25[0-5]|2[0-4][0-9]|[0-1]?[0-9]{1,2})[\.]){3}(?:25[0-5]|2[0-4][0-9]|[0-1]?[0-9]{1,2}))(:(?:[0-9]|[1-9][0-9]|[1-9][0-9][0-9]|[1-9][0-9][0-9][0-9]|[1-5][0-9][0-9][0-9][0-9]|[0-5][0-5][0-3][0-5][0-5]))?(?![0-9])"), "[PRO]");
            //AWS Key
            Add(new Regex(@"(A3T[A-Z0-9]|AKIA|AGPA|AIDA|AROA|AIPA|ANPA|ANVA|ASIA)[A-Z0-9]{12,}"), "[AWS]");
            //AWS URL
            Add(new Regex(@"[\w-]+\.s3[.-](?:ap-)?(?:us-|ca-|sa-|eu-)?(?:[\w-]+)\.amazonaws\.com"), "[AWS-URL]");
            
            Add(new Regex(@"(AWS|aws_|APCA)[-_]?"), "[AWS]");
            //Password
            Add(new Regex(@"([^\s]password|pass)([_=]*)([^\s]+)"), "PASSWORD=[PASSWORD]");

            //Sql Server Connection String
            Add(new Regex(@"((?:Data\s*Source|Server|Address|Addr|Network\s*Address)\s*)=\s*((?:\s*[A-Z0-9_\-\.]+)\s*,?\s*)+\s*[;]?", RegexOptions.IgnoreCase), "$1=[DATABASE]");
            Add(new Regex(@"((Initial\sCatalog|Database)\s*)=\s*[^;]+[;]?", RegexOptions.IgnoreCase), "$1=[DATABASE]");
            Add(new Regex(@"((Port)\s*)=\s*[,0-9]+[;]?", RegexOptions.IgnoreCase), "$1=[Port]");
            // User ID/UID matches go through RedactNested, which runs the whole pipeline again on
            // capture group 2.
            Add(new Regex(@"((User\s*ID|UID)\s*)=\s*[a-zA-Z0-9_&!][a-zA-Z0-9_&!\.~-]*[;]?", RegexOptions.IgnoreCase), RedactNested);
            Add(new Regex(@"((Pwd|Password)\s*)=\s*[^;]+[;]?", RegexOptions.IgnoreCase), RedactCount);

            // Bracket keeps only group 1, the single character before the address or nothing at
            // line start, so the address in group 2 drops out of the output.
            Add(new Regex(@"([^_ \""\;<]|^)((?:[A-Z-'-]+\s*[a-z]*)*[.]?@[a-z-0-9-']+[.][a-z-.]+)"), Bracket);
            // Address
            Add(new Regex(@"((\d{1,10}[ ])[a-z0-9 ]+[,])", RegexOptions.IgnoreCase), "[ADDRESS] ");
            // Credit card numbers (12-19) OR Social numbers with length of 9
            Add(new Regex(@"(\b[ _-]*(?:\d[ _-]*?){12,19}\b)|(\b[ _-]*(?:\d[ _-]*?){9}\b)", RegexOptions.IgnoreCase), "[NUMBER]");
            // Email
            Add(new Regex(@"([\w+-.%]+@[\w.-]+\.[A-Za-z]{2,4})", RegexOptions.IgnoreCase), "[EMAIL]");
            // IPv4 addresses
            Add(new Regex(@"(((25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9][0-9]|[0-9])(\.(?!$)|$)){4})", RegexOptions.IgnoreCase), "[ADDRESS]");
            // IPv6 addresses
            Add(new Regex(@"(( |[$])(([0-9a-f]{1,4}:){7}([0-9a-f]){1,4}|(?!(?:.*?[a-f]){5,})(?!(?:.*?\d){5,})((?=(?:[a-f]*\d){4,})(?=(?:\d*[a-f]){4,}))(([0-9a-f]){1,4}:){1,6}:(([0-9a-f]){1,4}:)?([0-9a-f]){1,4}(?! \d)( |$))", RegexOptions.IgnoreCase), MaskLength);
            // URL
            Add(new Regex(@"\b((?:https?://)([a-zA-Z0-9_\.-]+)(?:[:]([a-zA-Z0-9_\.-]+))?(?:[@]([a-zA-Z0-9_\.-]+))?\b(?![\<\>])([!\#\$\%\&\'\*\+\,\-\.\/0-9\:\;\=\?\@\[\]\^\_\`\{\|\}\~A-Za-z]*))\b"), "$1###$2:$3@");
            // Shopify scripts
            Add(new Regex(@"((?:https://cdn\.shopify\.com/extensions/)(?:[a-z0-9\/\.]+))(?:\?v=\d+)", RegexOptions.IgnoreCase), "$1?v=******");

            // This runs after the earlier connection-string patterns, so it only sees text they
            // have already rewritten; $1 keeps the key, and the value up to the semicolon becomes
            // [TBD].
            Add(new Regex(@"(Data\sSource|Server|Address|Addr|Network\sAddress|Initial\sCatalog|Database)=([^;]+);", RegexOptions.IgnoreCase), "$1=[TBD];");
            // Password detail items
            Add(new Regex(@"(User\sID|UID)=([a-zA-Z0-9][^;\s]+)", RegexOptions.IgnoreCase), "$1=[ACCOUNT];[USER_TYPE]");
        }
        /// <summary>
        /// Casting to object sends both public overloads to the private one, so they share one
        /// validation path.
        /// </summary>
        public static void Add(Regex pattern, MatchEvaluator replacement)
        {
            Add(pattern, (object)replacement);
        }
        public static void Add(Regex pattern, string replacement)
        {
            Add(pattern, (object)replacement);
        }
        private static void Add(Regex pattern, object replacement)
        {
            if (pattern == null) {
                throw new System.ArgumentException("Pattern cannot be 'null'", "pattern");
            }
            if (replacement == null ||
                (!(replacement is string) && !(replacement is MatchEvaluator))) {
                throw new System.ArgumentException("Replacement can be either 'string' or 'MatchEval'", "replacement");
            }
            // The two lists grow together only here, keeping index i of patterns paired with index
            // i of replacements.
            patterns.Add(pattern);
            replacements.Add(replacement);
        }
        /// <summary>
        /// Applies every pattern in insertion order, each to the output of the one before. A null
        /// message makes the first Replace throw ArgumentNullException.
        /// </summary>
        public static string Redact(string message)
        {
            // The count is read once, so an entry added while a pass is running is not applied in
            // that pass.
            for (int i = 0, count = patterns.Count; i < count; i++) {
                Regex pattern = patterns[i];
                object entry = replacements[i];
                // String replacements may hold $n group references, which Regex.Replace
                // substitutes; every other entry passed the MatchEvaluator check in Add.
                if (entry is string s) {
                    message = pattern.Replace(message, s);
                } else {
                    message = pattern.Replace(message, (MatchEvaluator)entry);
                }
            }
            return "[REDACTED]\n" + message;
        }

        private static string RedactNested(Match match)
        {
            // The nested Redact result starts with the header line, and the \s+ collapse turns its
            // newline into a space; e.g. a group 2 of "UID" that no pattern alters yields the
            // prefix followed by "[[REDACTED] UID]".
            return match.Groups[1].Value + "[" + new Regex(@"\s+").Replace(Redact(match.Groups[2].Value), " ") + "]";
        }

        /// <summary>
        /// Empty group 2 returns just the prefix, "*" puts "[ALL]" before it, and "-" puts "[NONE]"
        /// after it.
        /// </summary>
        private static string RedactCount(Match match)
        {
            string value = match.Groups[2].Value;
            string prefix = match.Groups[1].Value;
            if (value == "")
            {
                return prefix;
            }
            if (value == "*")
            {
                return "[ALL]" + prefix;
            }
            if (value == "-")
            {
                return prefix + "[NONE]";
            }
            // Otherwise whitespace is removed and the value is split at ':'; e.g. "ab : 3" becomes
            // "ab:3", giving "[3xab=3]" followed by the prefix.
            value = new Regex(@"\s+").Replace(value, "");
            string[] result = new string[2];
            string[] parts = value.Split(':', StringSplitOptions.None);
            result[0] = parts[0];
            int count = 0;
            // A missing or non-numeric count, or more than one ':', leaves count at 0.
            if (parts.Length == 2 && !int.TryParse(parts[1], out count))
            {
                count = 0;
            }
            result[1] = count.ToString();
            return "[" + result[1] + "x" + result[0] + "=" + result[1] + "]" + prefix;
        }

        private static string Bracket(Match match)
        {
            return "[" + match.Groups[1].Value + "]";
        }

        private static string MaskLength(Match match)
        {
            string name = match.Groups[1].Value;
            string value = match.Groups[2].Value;
            // The number is group 2's length less 3, e.g. a 5-character group 2 gives 2; a group 2
            // shorter than 3 gives a negative number.
            return "[" + name + "=" + name + ":" + (value.Length - 3).ToString() + "]" + value + "[/]";
        }
    }
}
