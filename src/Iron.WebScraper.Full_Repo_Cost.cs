/*
 * Runs a license check as a chain of static steps. TryValidate takes a seed from IntPool and hands
 * it, with the license key and product, to LicenseCheckStep1, and each LicenseCheckStepN either
 * forwards the same arguments to the next step or returns a boolean. Every step first reduces the
 * seed modulo a pooled value, then runs dispatch loops in which a state integer is XORed with a
 * pooled mask before each switch, so the path depends only on what IntPool, OffsetPoolA,
 * OffsetPoolB, OffsetPoolC and StringPool return. The message travels through the out parameter,
 * and any exception thrown anywhere in the chain reaches TryValidate, which rethrows it as a
 * LicensingException.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System;
using System.Linq;
using System.Net.Http;
using IronSoftware.Logger;
using System.Security.Cryptography;
using IronSoftware.Drawing;
using IronSoftware.Exceptions;
namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// Declares no fields; each call works only on its locals and on values read from the pools.
    /// </summary>
    internal static class LicenseValidator
    {
        /// <summary>
        /// Returns the boolean produced at the end of the step chain. An exception is never turned
        /// into a false result here; it is rethrown as LicensingException, so callers must handle
        /// both outcomes.
        /// </summary>
        public static bool TryValidate(string licenseKey, LicensedProduct product, out string message)
        {
            // Clearing message first lets the catch block concatenate it even if the chain fails
            // before any step assigns it. Because out writes straight through to this variable,
            // text a step has already stored when an exception occurs is kept in the exception
            // message.
            message = "";
            try
            {
                // The pooled int is cast to ulong; in the default unchecked context a negative
                // value would wrap to a large unsigned number rather than throw.
                ulong seed = (ulong)IntPool.Get(38);
                // The value returned by whichever step ends the chain is passed back unchanged.
                return LicenseCheckStep1.Check(seed, licenseKey, product, out message);
            }
            catch (Exception ex)
            {
                // The partial message, a pooled string and the original exception text are joined
                // and trimmed of surrounding whitespace. Only ex.Message is carried over, not the
                // exception object itself.
                throw new LicensingException(product, (message + StringPool.Get(20370) + ex.Message).Trim());
            }
        }
    }
    /// <summary>
    /// First link of the chain and the only step TryValidate calls directly; it forwards only to
    /// LicenseCheckStep2.
    /// </summary>
    internal static class LicenseCheckStep1
    {
        /// <summary>
        /// Works in two loops. The first may forward at once with the reduced seed, or stop and
        /// decide whether to XOR the seed. The second may format message, hash the remainder,
        /// forward with the possibly XORed seed, or return. licenseKey and product are only passed
        /// along and are never read here.
        /// </summary>
        internal static bool Check(ulong seed, string licenseKey, LicensedProduct product, out string message)
        {
            // Assigning message first meets the out rule on every path. Because every step does
            // this on entry, text formatted by an earlier step does not survive a forward.
            message = "";
            // Stays 0 until the hashing case runs. If the length test in the second loop comes
            // first, it measures "0", a single character.
            int hash = default;
            // Keeps seed below the pooled modulus; for example, 1000 with a modulus of 7 becomes
            // 6. A zero modulus throws DivideByZeroException, which TryValidate wraps.
            seed %= (ulong)IntPool.Get(39);
            bool scramble = false;
            bool searching = true;
            // Start value for the dispatch. The default branch sets state back to it, so a value
            // that matches no case restarts the cycle rather than ending the loop.
            int state = IntPool.Get(17);
            while (searching)
            {
                // The mask is applied before every switch, so a value a case stores is not itself
                // the next label but is XORed again first. With a mask of 1, a stored 10 would be
                // dispatched as 11.
                state ^= IntPool.Get(8);
                switch (state)
                {
                    case 41:
                        state = 10;
                        break;
                    case 42:
                        // Forwarding returns straight out of this method, skipping the optional
                        // XOR and the whole second loop, and passes the seed exactly as reduced
                        // above.
                        if (seed >= (ulong)IntPool.Get(40)) { return LicenseCheckStep2.Check(seed, licenseKey, product, out message); }
                        state = 8;
                        break;
                    case 43:
                        // This break leaves only the switch; the while then ends because searching
                        // is false. scramble stays false, so the seed is not XORed.
                        if (seed % (ulong)IntPool.Get(41) >= (ulong)IntPool.Get(13)) { searching = false; break; }
                        state = 15;
                        break;
                    case 44:
                        // Both flags are set together, so the loop ends at its next condition
                        // check and the XOR below is applied.
                        scramble = true;
                        searching = false;
                        break;
                    default:
                        state = IntPool.Get(17);
                        break;
                }
            }
            // The XOR comes after the reduction, so from here on the seed can be larger than the
            // modulus it was reduced by.
            if (scramble) { seed ^= (ulong)IntPool.Get(42); }
            // Below the pooled divisor whenever that divisor is nonzero; it feeds only the hashing
            // case.
            ulong remainder = seed % (ulong)IntPool.Get(43);
            // The second loop has its own start value and mask and, like the first, resets to this
            // start on any unmatched value.
            state = IntPool.Get(1051);
            while (true)
            {
                state ^= IntPool.Get(25);
                switch (state)
                {
                    case 47:
                        // Fills the pooled format string with the current seed. A format that
                        // refers to an argument index above 0 throws FormatException, which ends
                        // the chain through TryValidate's catch.
                        message = string.Format(StringPool.Get(20383), seed);
                        state = IntPool.Get(639);
                        break;
                    case 48:
                        state = 30;
                        break;
                    case 49:
                        message.Substring(IntPool.Get(1), message.Length - IntPool.Get(0));
                        state = 26;
                        break;
                    case 50:
                        // The remainder is formatted with a pooled format string and then hashed.
                        // String hash codes are randomized per process on .NET Core and later, so
                        // this value can differ between runs for the same remainder.
                        hash = remainder.ToString(StringPool.Get(20366)).GetHashCode();
                        state = 29;
                        break;
                    case 51:
                        // Counts the characters of hash's decimal text, sign included, plus those
                        // of a pooled string. A hash of -305 gives 4; with a 3-character string
                        // the total of 7 is compared against the pooled threshold, and reaching it
                        // forwards with the possibly XORed seed.
                        if (hash.ToString().ToArray().Concat(StringPool.Get(20360).ToArray()).Count() >= IntPool.Get(3)) { return LicenseCheckStep2.Check(seed, licenseKey, product, out message); }
                        state = 1;
                        break;
                    case 52:
                        // Ends the chain with the pooled value at index 1 compared with zero.
                        // Apart from this return and the forward above, only an exception leaves
                        // this loop, since every break exits just the switch.
                        return IntPool.Get(1) != 0;
                    default:
                        state = IntPool.Get(1051);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Second link; it is reached only from LicenseCheckStep1 and forwards only to
    /// LicenseCheckStep3. It has the same two-loop shape, with its own divisors, masks and labels.
    /// </summary>
    internal static class LicenseCheckStep2
    {
        internal static bool Check(ulong seed, string licenseKey, LicensedProduct product, out string message)
        {
            message = "";
            int hash = default;
            // Reduces the incoming seed again, by a different pooled modulus. If Step1 forwarded
            // after its XOR, the seed may exceed Step1's modulus, so this line is what bounds it
            // now.
            seed %= (ulong)IntPool.Get(44);
            bool scramble = false;
            bool searching = true;
            // The start value comes from OffsetPoolA and the labels are negative, so a case
            // matches only when the XOR with the mask yields a negative int.
            int state = OffsetPoolA.Get(10);
            while (searching)
            {
                state ^= IntPool.Get(1021);
                switch (state)
                {
                    case -24:
                        // Ending the search here leaves scramble false; ending it through case -21
                        // sets it.
                        if (seed % (ulong)IntPool.Get(46) >= (ulong)IntPool.Get(17)) { searching = false; break; }
                        state = OffsetPoolA.Get(15);
                        break;
                    case -23:
                        state = -16;
                        break;
                    case -22:
                        // Forwards the seed as reduced at the top of this method, before any XOR.
                        if (seed >= (ulong)IntPool.Get(45)) { return LicenseCheckStep3.Check(seed, licenseKey, product, out message); }
                        state = -15;
                        break;
                    case -21:
                        scramble = true;
                        searching = false;
                        break;
                    default:
                        state = OffsetPoolA.Get(10);
                        break;
                }
            }
            // Only the scramble path changes the seed before the remainder and the message use it.
            if (scramble) { seed ^= (ulong)IntPool.Get(47); }
            ulong remainder = seed % (ulong)IntPool.Get(48);
            state = OffsetPoolA.Get(24);
            while (true)
            {
                state ^= IntPool.Get(1062);
                switch (state)
                {
                    case -11:
                        // Text formatted here is lost if control later forwards, because Step3
                        // resets message on entry.
                        message = string.Format(StringPool.Get(29732), seed);
                        state = OffsetPoolA.Get(25);
                        break;
                    case -10:
                        // Same length test as in Step1, with a different pooled string and the
                        // same pooled threshold index.
                        if (hash.ToString().ToArray().Concat(StringPool.Get(29719).ToArray()).Count() >= IntPool.Get(3)) { return LicenseCheckStep3.Check(seed, licenseKey, product, out message); }
                        state = -17;
                        break;
                    case -9:
                        state = -19;
                        break;
                    case -8:
                        message.Substring(IntPool.Get(1), message.Length - IntPool.Get(0));
                        state = -32;
                        break;
                    case -7:
                        // hash is local to each call: it starts at 0 in every step and is never
                        // passed to the next one.
                        hash = remainder.ToString(StringPool.Get(29724)).GetHashCode();
                        state = -20;
                        break;
                    case -6:
                        // Returns the same pooled comparison that Steps 1 to 12 all use, so the
                        // boolean does not depend on which step ends the chain.
                        return IntPool.Get(1) != 0;
                    default:
                        state = OffsetPoolA.Get(24);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Third link; it is reached from LicenseCheckStep2 and forwards only to LicenseCheckStep4.
    /// </summary>
    internal static class LicenseCheckStep3
    {
        internal static bool Check(ulong seed, string licenseKey, LicensedProduct product, out string message)
        {
            message = "";
            int hash = default;
            // As in the other steps, a zero pooled modulus here throws rather than producing a
            // seed.
            seed %= (ulong)IntPool.Get(49);
            bool scramble = false;
            bool searching = true;
            // The start value comes from IntPool, and the first-loop labels are the positive
            // values 10 to 13.
            int state = IntPool.Get(1);
            while (searching)
            {
                state ^= IntPool.Get(18);
                switch (state)
                {
                    case 10:
                        // A seed at or above the pooled limit goes straight to Step4 unscrambled;
                        // IntPool index 50 is also Step7's limit, so changing that entry affects
                        // both steps.
                        if (seed >= (ulong)IntPool.Get(50)) { return LicenseCheckStep4.Check(seed, licenseKey, product, out message); }
                        state = 6;
                        break;
                    case 11:
                        state = 1;
                        break;
                    case 12:
                        // Modulus-then-compare test. For example, a seed of 17 with a divisor of 5
                        // gives 2, which ends the search only if 2 reaches the pooled bound.
                        if (seed % (ulong)IntPool.Get(51) >= (ulong)IntPool.Get(14)) { searching = false; break; }
                        state = IntPool.Get(15);
                        break;
                    case 13:
                        scramble = true;
                        searching = false;
                        break;
                    default:
                        state = IntPool.Get(1);
                        break;
                }
            }
            // The XOR mask comes from its own pool index, so each step can change the seed
            // differently before the remainder is taken.
            if (scramble) { seed ^= (ulong)IntPool.Get(52); }
            ulong remainder = seed % (ulong)IntPool.Get(53);
            state = OffsetPoolA.Get(27);
            while (true)
            {
                state ^= IntPool.Get(128);
                switch (state)
                {
                    case -13:
                        // A forward from this second loop carries the seed after the optional XOR,
                        // unlike the forward in the first loop.
                        if (hash.ToString().ToArray().Concat(StringPool.Get(29726).ToArray()).Count() >= IntPool.Get(3)) { return LicenseCheckStep4.Check(seed, licenseKey, product, out message); }
                        state = -28;
                        break;
                    case -12:
                        state = -26;
                        break;
                    case -11:
                        message.Substring(IntPool.Get(1), message.Length - IntPool.Get(0));
                        state = -22;
                        break;
                    case -10:
                        message = string.Format(StringPool.Get(29703), seed);
                        state = -25;
                        break;
                    case -9:
                        // The remainder is hashed through the same format-then-GetHashCode path as
                        // in the earlier steps, so the per-process randomization applies here too.
                        hash = remainder.ToString(StringPool.Get(19446)).GetHashCode();
                        state = -31;
                        break;
                    case -8:
                        // Returns the pooled result; reaching it means neither forward condition
                        // in this step led onward.
                        return IntPool.Get(1) != 0;
                    default:
                        state = OffsetPoolA.Get(27);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Fourth link; it is reached from LicenseCheckStep3 and forwards only to LicenseCheckStep5.
    /// </summary>
    internal static class LicenseCheckStep4
    {
        internal static bool Check(ulong seed, string licenseKey, LicensedProduct product, out string message)
        {
            message = "";
            int hash = default;
            seed %= (ulong)IntPool.Get(54);
            bool scramble = false;
            bool searching = true;
            // OffsetPoolA index 15 is also the state Step2 sets when its modulus test fails, so
            // editing that entry changes both loops.
            int state = OffsetPoolA.Get(15);
            while (searching)
            {
                state ^= IntPool.Get(6);
                switch (state)
                {
                    case -27:
                        // Threshold forward with the seed reduced at the top of this method.
                        if (seed >= (ulong)IntPool.Get(55)) { return LicenseCheckStep5.Check(seed, licenseKey, product, out message); }
                        state = -16;
                        break;
                    case -26:
                        state = -15;
                        break;
                    case -25:
                        // Ending here skips the XOR; the pooled bound index 17 is shared with
                        // Step2's test.
                        if (seed % (ulong)IntPool.Get(56) >= (ulong)IntPool.Get(17)) { searching = false; break; }
                        state = OffsetPoolA.Get(13);
                        break;
                    case -24:
                        scramble = true;
                        searching = false;
                        break;
                    default:
                        state = OffsetPoolA.Get(15);
                        break;
                }
            }
            // Applied only after case -24 has set scramble.
            if (scramble) { seed ^= (ulong)IntPool.Get(57); }
            ulong remainder = seed % (ulong)IntPool.Get(58);
            state = OffsetPoolA.Get(24);
            while (true)
            {
                // The second-loop mask uses IntPool index 480, the same entry Step7 and Step8 use
                // as their first-loop mask.
                state ^= IntPool.Get(480);
                switch (state)
                {
                    case -9:
                        message.Substring(IntPool.Get(1), message.Length - IntPool.Get(0));
                        state = OffsetPoolA.Get(19);
                        break;
                    case -8:
                        // The hash is stored for the length test; whichever case runs first
                        // decides whether that test sees 0 or this value.
                        hash = remainder.ToString(StringPool.Get(19440)).GetHashCode();
                        state = -30;
                        break;
                    case -7:
                        // Forwards to Step5 with the possibly XORed seed once the combined
                        // character count reaches the threshold.
                        if (hash.ToString().ToArray().Concat(StringPool.Get(19442).ToArray()).Count() >= IntPool.Get(3)) { return LicenseCheckStep5.Check(seed, licenseKey, product, out message); }
                        state = -32;
                        break;
                    case -6:
                        state = -31;
                        break;
                    case -5:
                        message = string.Format(StringPool.Get(19451), seed);
                        state = -20;
                        break;
                    case -4:
                        // Returns the pooled boolean.
                        return IntPool.Get(1) != 0;
                    default:
                        state = OffsetPoolA.Get(24);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Fifth link; it is reached from LicenseCheckStep4 and forwards only to LicenseCheckStep6.
    /// </summary>
    internal static class LicenseCheckStep5
    {
        internal static bool Check(ulong seed, string licenseKey, LicensedProduct product, out string message)
        {
            message = "";
            int hash = default;
            // Reduces the seed once more; each step reduces before doing anything else, so every
            // test below sees a value under this step's modulus until the XOR.
            seed %= (ulong)IntPool.Get(59);
            bool scramble = false;
            bool searching = true;
            int state = OffsetPoolA.Get(13);
            while (searching)
            {
                // The mask at IntPool index 277 is shared with Step9's first loop.
                state ^= IntPool.Get(277);
                switch (state)
                {
                    case -21:
                        if (seed % (ulong)IntPool.Get(61) >= (ulong)IntPool.Get(16)) { searching = false; break; }
                        state = -3;
                        break;
                    case -20:
                        // Forwarding here bypasses the hashing and formatting in the second loop
                        // entirely.
                        if (seed >= (ulong)IntPool.Get(60)) { return LicenseCheckStep6.Check(seed, licenseKey, product, out message); }
                        state = -8;
                        break;
                    case -19:
                        state = -2;
                        break;
                    case -18:
                        scramble = true;
                        searching = false;
                        break;
                    default:
                        state = OffsetPoolA.Get(13);
                        break;
                }
            }
            // An XOR can raise the seed above the modulus applied at the top of this method.
            if (scramble) { seed ^= (ulong)IntPool.Get(62); }
            ulong remainder = seed % (ulong)IntPool.Get(63);
            state = IntPool.Get(36);
            while (true)
            {
                // The second loop's start and labels are positive again, 27 to 32, unlike Steps 2
                // to 4.
                state ^= IntPool.Get(995);
                switch (state)
                {
                    case 27:
                        // Compares the combined character count of the hash text and a pooled
                        // string with the threshold at IntPool index 3, as every step does.
                        if (hash.ToString().ToArray().Concat(StringPool.Get(19434).ToArray()).Count() >= IntPool.Get(3)) { return LicenseCheckStep6.Check(seed, licenseKey, product, out message); }
                        state = IntPool.Get(1046);
                        break;
                    case 28:
                        message.Substring(IntPool.Get(1), message.Length - IntPool.Get(0));
                        state = 48;
                        break;
                    case 29:
                        hash = remainder.ToString(StringPool.Get(19411)).GetHashCode();
                        state = 11;
                        break;
                    case 30:
                        state = 14;
                        break;
                    case 31:
                        // Formats the pooled message with the seed as it stands after the optional
                        // XOR.
                        message = string.Format(StringPool.Get(19421), seed);
                        state = 12;
                        break;
                    case 32:
                        // Returns the pooled boolean.
                        return IntPool.Get(1) != 0;
                    default:
                        state = IntPool.Get(36);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Sixth link; it is reached from LicenseCheckStep5 and forwards only to LicenseCheckStep7.
    /// </summary>
    internal static class LicenseCheckStep6
    {
        internal static bool Check(ulong seed, string licenseKey, LicensedProduct product, out string message)
        {
            message = "";
            int hash = default;
            seed %= (ulong)IntPool.Get(64);
            bool scramble = false;
            bool searching = true;
            // The start value comes from OffsetPoolB, and the default branch returns to it on any
            // unmatched state.
            int state = OffsetPoolB.Get(12);
            while (searching)
            {
                state ^= IntPool.Get(37);
                switch (state)
                {
                    case -12:
                        // Seed at or above the pooled limit forwards unscrambled.
                        if (seed >= (ulong)IntPool.Get(65)) { return LicenseCheckStep7.Check(seed, licenseKey, product, out message); }
                        state = -7;
                        break;
                    case -11:
                        // The bound read from IntPool index 14 is the same one Step3 uses for its
                        // modulus test.
                        if (seed % (ulong)IntPool.Get(66) >= (ulong)IntPool.Get(14)) { searching = false; break; }
                        state = OffsetPoolA.Get(22);
                        break;
                    case -10:
                        state = -6;
                        break;
                    case -9:
                        scramble = true;
                        searching = false;
                        break;
                    default:
                        state = OffsetPoolB.Get(12);
                        break;
                }
            }
            // XOR only after case -9 has run.
            if (scramble) { seed ^= (ulong)IntPool.Get(67); }
            ulong remainder = seed % (ulong)IntPool.Get(68);
            state = OffsetPoolA.Get(20);
            while (true)
            {
                state ^= IntPool.Get(5);
                switch (state)
                {
                    case -20:
                        message.Substring(IntPool.Get(1), message.Length - IntPool.Get(0));
                        state = -32;
                        break;
                    case -19:
                        message = string.Format(StringPool.Get(19405), seed);
                        state = -3;
                        break;
                    case -18:
                        state = -1;
                        break;
                    case -17:
                        // Hashes the formatted remainder; hash stays 0 if this case never runs
                        // before the return.
                        hash = remainder.ToString(StringPool.Get(19388)).GetHashCode();
                        state = -31;
                        break;
                    case -16:
                        // Forwards with the possibly XORed seed when the character count reaches
                        // the threshold.
                        if (hash.ToString().ToArray().Concat(StringPool.Get(19390).ToArray()).Count() >= IntPool.Get(3)) { return LicenseCheckStep7.Check(seed, licenseKey, product, out message); }
                        state = -4;
                        break;
                    case -15:
                        // Returns the pooled boolean.
                        return IntPool.Get(1) != 0;
                    default:
                        state = OffsetPoolA.Get(20);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Seventh link; it is reached from LicenseCheckStep6 and forwards only to LicenseCheckStep8.
    /// </summary>
    internal static class LicenseCheckStep7
    {
        internal static bool Check(ulong seed, string licenseKey, LicensedProduct product, out string message)
        {
            message = "";
            int hash = default;
            seed %= (ulong)IntPool.Get(69);
            bool scramble = false;
            bool searching = true;
            // The start value comes from OffsetPoolB index 16; Step8 also assigns this entry
            // inside its first loop.
            int state = OffsetPoolB.Get(16);
            while (searching)
            {
                state ^= IntPool.Get(480);
                switch (state)
                {
                    case -11:
                        if (seed % (ulong)IntPool.Get(70) >= (ulong)IntPool.Get(18)) { searching = false; break; }
                        state = OffsetPoolA.Get(24);
                        break;
                    case -10:
                        // Uses IntPool index 50 as its limit, the same entry as Step3's threshold.
                        if (seed >= (ulong)IntPool.Get(50)) { return LicenseCheckStep8.Check(seed, licenseKey, product, out message); }
                        state = -18;
                        break;
                    case -9:
                        state = -20;
                        break;
                    case -8:
                        scramble = true;
                        searching = false;
                        break;
                    default:
                        state = OffsetPoolB.Get(16);
                        break;
                }
            }
            // Seed is altered only on the scramble path.
            if (scramble) { seed ^= (ulong)IntPool.Get(71); }
            ulong remainder = seed % (ulong)IntPool.Get(72);
            state = OffsetPoolA.Get(13);
            while (true)
            {
                state ^= IntPool.Get(100);
                switch (state)
                {
                    case -26:
                        message.Substring(IntPool.Get(1), message.Length - IntPool.Get(0));
                        state = -13;
                        break;
                    case -25:
                        // The formatted remainder is hashed; the length test below reads this
                        // value.
                        hash = remainder.ToString(StringPool.Get(19367)).GetHashCode();
                        state = -14;
                        break;
                    case -24:
                        message = string.Format(StringPool.Get(19361), seed);
                        state = -2;
                        break;
                    case -23:
                        state = -15;
                        break;
                    case -22:
                        // Forwards to Step8 with the seed after the optional XOR.
                        if (hash.ToString().ToArray().Concat(StringPool.Get(19344).ToArray()).Count() >= IntPool.Get(3)) { return LicenseCheckStep8.Check(seed, licenseKey, product, out message); }
                        state = -16;
                        break;
                    case -21:
                        // Returns the pooled boolean.
                        return IntPool.Get(1) != 0;
                    default:
                        state = OffsetPoolA.Get(13);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Eighth link; it is reached from LicenseCheckStep7 and forwards only to LicenseCheckStep9.
    /// </summary>
    internal static class LicenseCheckStep8
    {
        internal static bool Check(ulong seed, string licenseKey, LicensedProduct product, out string message)
        {
            message = "";
            int hash = default;
            seed %= (ulong)IntPool.Get(73);
            bool scramble = false;
            bool searching = true;
            // The start value comes from OffsetPoolB index 30; the default branch resets to it.
            int state = OffsetPoolB.Get(30);
            while (searching)
            {
                state ^= IntPool.Get(480);
                switch (state)
                {
                    case -10:
                        // If the remainder reaches the pooled bound, the search ends without
                        // scrambling.
                        if (seed % (ulong)IntPool.Get(75) >= (ulong)IntPool.Get(37)) { searching = false; break; }
                        state = -30;
                        break;
                    case -9:
                        // Forwards the unscrambled seed when it reaches the pooled limit.
                        if (seed >= (ulong)IntPool.Get(74)) { return LicenseCheckStep9.Check(seed, licenseKey, product, out message); }
                        // Stores Step7's start value, which is XORed with this loop's mask before
                        // the next dispatch.
                        state = OffsetPoolB.Get(16);
                        break;
                    case -8:
                        state = -29;
                        break;
                    case -7:
                        scramble = true;
                        searching = false;
                        break;
                    default:
                        state = OffsetPoolB.Get(30);
                        break;
                }
            }
            // XOR applies only after case -7.
            if (scramble) { seed ^= (ulong)IntPool.Get(76); }
            ulong remainder = seed % (ulong)IntPool.Get(77);
            state = IntPool.Get(15);
            while (true)
            {
                state ^= IntPool.Get(100);
                switch (state)
                {
                    case 27:
                        message.Substring(IntPool.Get(1), message.Length - IntPool.Get(0));
                        state = 56;
                        break;
                    case 28:
                        message = string.Format(StringPool.Get(19353), seed);
                        state = 3;
                        break;
                    case 29:
                        state = IntPool.Get(14);
                        break;
                    case 30:
                        if (hash.ToString().ToArray().Concat(StringPool.Get(19336).ToArray()).Count() >= IntPool.Get(3)) { return LicenseCheckStep9.Check(seed, licenseKey, product, out message); }
                        state = 4;
                        break;
                    case 31:
                        // Hashes the formatted remainder for the length test.
                        hash = remainder.ToString(StringPool.Get(19313)).GetHashCode();
                        state = 6;
                        break;
                    case 32:
                        // Returns the pooled boolean.
                        return IntPool.Get(1) != 0;
                    default:
                        state = IntPool.Get(15);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Ninth link; it is reached from LicenseCheckStep8 and forwards only to LicenseCheckStep10.
    /// </summary>
    internal static class LicenseCheckStep9
    {
        internal static bool Check(ulong seed, string licenseKey, LicensedProduct product, out string message)
        {
            message = "";
            int hash = default;
            seed %= (ulong)IntPool.Get(78);
            bool scramble = false;
            bool searching = true;
            // The start value comes from IntPool index 2, with positive first-loop labels 21 to
            // 24.
            int state = IntPool.Get(2);
            while (searching)
            {
                state ^= IntPool.Get(277);
                switch (state)
                {
                    case 21:
                        // Forwards to Step10 before any scramble when the seed reaches the limit.
                        if (seed >= (ulong)IntPool.Get(79)) { return LicenseCheckStep10.Check(seed, licenseKey, product, out message); }
                        state = IntPool.Get(14);
                        break;
                    case 22:
                        if (seed % (ulong)IntPool.Get(80) >= (ulong)IntPool.Get(37)) { searching = false; break; }
                        state = 11;
                        break;
                    case 23:
                        state = 4;
                        break;
                    case 24:
                        scramble = true;
                        searching = false;
                        break;
                    default:
                        state = IntPool.Get(2);
                        break;
                }
            }
            // The XOR happens only when case 24 set scramble.
            if (scramble) { seed ^= (ulong)IntPool.Get(81); }
            ulong remainder = seed % (ulong)IntPool.Get(82);
            state = IntPool.Get(1034);
            while (true)
            {
                state ^= IntPool.Get(24);
                switch (state)
                {
                    case 21:
                        // Forwards with the possibly XORed seed once the character count reaches
                        // the threshold.
                        if (hash.ToString().ToArray().Concat(StringPool.Get(19291).ToArray()).Count() >= IntPool.Get(3)) { return LicenseCheckStep10.Check(seed, licenseKey, product, out message); }
                        state = 54;
                        break;
                    case 22:
                        // Message text here is cleared if Step10 is reached later.
                        message = string.Format(StringPool.Get(19264), seed);
                        state = 55;
                        break;
                    case 23:
                        message.Substring(IntPool.Get(1), message.Length - IntPool.Get(0));
                        state = 58;
                        break;
                    case 24:
                        state = 56;
                        break;
                    case 25:
                        hash = remainder.ToString(StringPool.Get(19251)).GetHashCode();
                        state = 53;
                        break;
                    case 26:
                        // Returns the pooled boolean.
                        return IntPool.Get(1) != 0;
                    default:
                        state = IntPool.Get(1034);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Tenth link; it is reached from LicenseCheckStep9 and forwards only to LicenseCheckStep11.
    /// </summary>
    internal static class LicenseCheckStep10
    {
        internal static bool Check(ulong seed, string licenseKey, LicensedProduct product, out string message)
        {
            message = "";
            int hash = default;
            seed %= (ulong)IntPool.Get(83);
            bool scramble = false;
            bool searching = true;
            int state = IntPool.Get(1064);
            while (searching)
            {
                state ^= IntPool.Get(53);
                switch (state)
                {
                    case 35:
                        if (seed >= (ulong)IntPool.Get(84)) { return LicenseCheckStep11.Check(seed, licenseKey, product, out message); }
                        state = IntPool.Get(27);
                        break;
                    case 36:
                        // Uses IntPool index 3 as its bound, the same entry every step uses as the
                        // length threshold.
                        if (seed % (ulong)IntPool.Get(85) >= (ulong)IntPool.Get(3)) { searching = false; break; }
                        state = 48;
                        break;
                    case 37:
                        state = 51;
                        break;
                    case 38:
                        scramble = true;
                        searching = false;
                        break;
                    default:
                        state = IntPool.Get(1064);
                        break;
                }
            }
            // XOR only after case 38.
            if (scramble) { seed ^= (ulong)IntPool.Get(86); }
            ulong remainder = seed % (ulong)IntPool.Get(87);
            state = OffsetPoolB.Get(36);
            while (true)
            {
                state ^= IntPool.Get(31);
                switch (state)
                {
                    case -21:
                        message = string.Format(StringPool.Get(19205), seed);
                        state = -5;
                        break;
                    case -20:
                        // Forwards to Step11 with the seed after the optional XOR.
                        if (hash.ToString().ToArray().Concat(StringPool.Get(19188).ToArray()).Count() >= IntPool.Get(3)) { return LicenseCheckStep11.Check(seed, licenseKey, product, out message); }
                        state = -1;
                        break;
                    case -19:
                        state = -7;
                        break;
                    case -18:
                        hash = remainder.ToString(StringPool.Get(19197)).GetHashCode();
                        state = -8;
                        break;
                    case -17:
                        message.Substring(IntPool.Get(1), message.Length - IntPool.Get(0));
                        state = -28;
                        break;
                    case -16:
                        // Returns the pooled boolean.
                        return IntPool.Get(1) != 0;
                    default:
                        state = OffsetPoolB.Get(36);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Eleventh link; it is reached from LicenseCheckStep10 and forwards only to
    /// LicenseCheckStep12.
    /// </summary>
    internal static class LicenseCheckStep11
    {
        internal static bool Check(ulong seed, string licenseKey, LicensedProduct product, out string message)
        {
            message = "";
            int hash = default;
            seed %= (ulong)IntPool.Get(88);
            bool scramble = false;
            bool searching = true;
            int state = IntPool.Get(16);
            while (searching)
            {
                state ^= IntPool.Get(24);
                switch (state)
                {
                    case 40:
                        // Threshold forward with the seed as reduced on entry.
                        if (seed >= (ulong)IntPool.Get(89)) { return LicenseCheckStep12.Check(seed, licenseKey, product, out message); }
                        state = 10;
                        break;
                    case 41:
                        state = 9;
                        break;
                    case 42:
                        if (seed % (ulong)IntPool.Get(90) >= (ulong)IntPool.Get(4)) { searching = false; break; }
                        state = IntPool.Get(12);
                        break;
                    case 43:
                        scramble = true;
                        searching = false;
                        break;
                    default:
                        state = IntPool.Get(16);
                        break;
                }
            }
            // XOR only after case 43.
            if (scramble) { seed ^= (ulong)IntPool.Get(91); }
            ulong remainder = seed % (ulong)IntPool.Get(92);
            state = IntPool.Get(13);
            while (true)
            {
                state ^= IntPool.Get(1061);
                switch (state)
                {
                    case 42:
                        // Forwards with the possibly XORed seed.
                        if (hash.ToString().ToArray().Concat(StringPool.Get(19199).ToArray()).Count() >= IntPool.Get(3)) { return LicenseCheckStep12.Check(seed, licenseKey, product, out message); }
                        state = 7;
                        break;
                    case 43:
                        message.Substring(IntPool.Get(1), message.Length - IntPool.Get(0));
                        state = 5;
                        break;
                    case 44:
                        state = 6;
                        break;
                    case 45:
                        message = string.Format(StringPool.Get(19172), seed);
                        state = IntPool.Get(0);
                        break;
                    case 46:
                        hash = remainder.ToString(StringPool.Get(19159)).GetHashCode();
                        state = 0;
                        break;
                    case 47:
                        // Returns the pooled boolean.
                        return IntPool.Get(1) != 0;
                    default:
                        state = IntPool.Get(13);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Twelfth link; it is reached from LicenseCheckStep11 and forwards only to LicenseCheckStep13.
    /// </summary>
    internal static class LicenseCheckStep12
    {
        internal static bool Check(ulong seed, string licenseKey, LicensedProduct product, out string message)
        {
            message = "";
            int hash = default;
            seed %= (ulong)IntPool.Get(93);
            bool scramble = false;
            bool searching = true;
            // The start value comes from OffsetPoolC, the only step whose first loop starts from
            // that pool; the default branch resets to it.
            int state = OffsetPoolC.Get(35);
            while (searching)
            {
                state ^= IntPool.Get(747);
                switch (state)
                {
                    case -38:
                        // Forwards to Step13 unscrambled when the seed reaches the pooled limit.
                        if (seed >= (ulong)IntPool.Get(94)) { return LicenseCheckStep13.Check(seed, licenseKey, product, out message); }
                        state = OffsetPoolC.Get(46);
                        break;
                    case -37:
                        if (seed % (ulong)IntPool.Get(95) >= (ulong)IntPool.Get(18)) { searching = false; break; }
                        state = -5;
                        break;
                    case -36:
                        state = -6;
                        break;
                    case -35:
                        scramble = true;
                        searching = false;
                        break;
                    default:
                        state = OffsetPoolC.Get(35);
                        break;
                }
            }
            // XOR only after case -35 set scramble.
            if (scramble) { seed ^= (ulong)IntPool.Get(96); }
            ulong remainder = seed % (ulong)IntPool.Get(97);
            state = IntPool.Get(13);
            while (true)
            {
                state ^= IntPool.Get(499);
                switch (state)
                {
                    case 36:
                        message.Substring(IntPool.Get(1), message.Length - IntPool.Get(0));
                        state = 5;
                        break;
                    case 37:
                        message = string.Format(StringPool.Get(19153), seed);
                        state = IntPool.Get(16);
                        break;
                    case 38:
                        state = 10;
                        break;
                    case 39:
                        // Forwards to Step13 with the seed after the optional XOR once the
                        // combined character count reaches the threshold.
                        if (hash.ToString().ToArray().Concat(StringPool.Get(19136).ToArray()).Count() >= IntPool.Get(3)) { return LicenseCheckStep13.Check(seed, licenseKey, product, out message); }
                        state = 9;
                        break;
                    case 40:
                        hash = remainder.ToString(StringPool.Get(19145)).GetHashCode();
                        state = 11;
                        break;
                    case 41:
                        // Returns the pooled boolean, the same result every step gives when it
                        // ends the chain.
                        return IntPool.Get(1) != 0;
                    default:
                        state = IntPool.Get(13);
                        break;
                }
            }
        }
    }
}
