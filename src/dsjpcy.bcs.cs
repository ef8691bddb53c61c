/*
 * Builds message strings about a product from its myyuti, myyutj and myyutn fields and fixed
 * pieces of text. pqqhlg, pqqhlh, pqqhli and pqqhlj add their optional detail after a separator
 * only when it is non-empty. Product fields other than myyuti are passed through EnsureSuffix
 * before being joined.
 */
using System;

namespace Iron.WebScraper.Extensions
{
    internal static class dsjpcy
    {
        public static string pqqhlf(dsjpek product)
        {
            return dsjpgg.lkbdvf(20755) + product.myyuti + dsjpgg.lkbdvf(20844) + EnsureSuffix(product.myyutj) + dsjpgg.lkbdvf(20481) + EnsureSuffix(product.myyutn);
        }
        public static string pqqhlg(dsjpek product, string detail = null)
        {
            string message = dsjpgg.lkbdvf(20559) + product.myyuti + dsjpgg.lkbdvf(20635) + EnsureSuffix(product.myyutn);
            if (!string.IsNullOrEmpty(detail))
            {
                message += dsjpgg.lkbdvf(21278) + detail;
            }
            return message;
        }
        /// <summary>
        /// Used by dsjpct.gfxbhh with the matched entry's prjras as the detail.
        /// </summary>
        public static string pqqhlh(dsjpek product, string detail = null)
        {
            string message = dsjpgg.lkbdvf(21275) + product.myyuti + dsjpgg.lkbdvf(21417) + EnsureSuffix(product.myyutj) + dsjpgg.lkbdvf(21008);
            if (!string.IsNullOrEmpty(detail))
            {
                message += dsjpgg.lkbdvf(21152) + detail;
            }
            return message;
        }
        public static string pqqhli(dsjpek product, string detail = null)
        {
            string message = product.myyuti + dsjpgg.lkbdvf(23833) + EnsureSuffix(product.myyutj) + dsjpgg.lkbdvf(23705);
            if (!string.IsNullOrEmpty(detail))
            {
                message += dsjpgg.lkbdvf(23799) + detail;
            }
            return message;
        }
        /// <summary>
        /// Takes two plain strings instead of a product, and does not pass them through
        /// EnsureSuffix.
        /// </summary>
        public static string pqqhlj(string first, string second, string detail = null)
        {
            string message = dsjpgg.lkbdvf(23792) + first + dsjpgg.lkbdvf(24340) + second + dsjpgg.lkbdvf(24556);
            if (!string.IsNullOrEmpty(detail))
            {
                message += dsjpgg.lkbdvf(24135) + detail;
            }
            return message;
        }
        /// <summary>
        /// Only whether flag is null matters; true and false both return the same text.
        /// </summary>
        public static string pqqhlk(bool? flag = null)
        {
            if (flag == null)
            {
                return dsjpgg.lkbdvf(24181);
            }
            return dsjpgg.lkbdvf(24263);
        }

        /// <summary>
        /// Null or empty text becomes an empty string. Text that already contains the first marker
        /// is returned unchanged. Otherwise the second marker is added unless the text already ends
        /// with it, and then the first marker is appended. Because the result then contains the
        /// first marker, calling this again on its own output changes nothing.
        /// </summary>
        private static string EnsureSuffix(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            if (!text.Contains(dsjpgg.lkbdvf(22913)))
            {
                if (!text.EndsWith(dsjpgg.lkbdvf(22953)))
                {
                    text += dsjpgg.lkbdvf(22953);
                }
                text += dsjpgg.lkbdvf(22913);
            }
            return text;
        }
    }
}
