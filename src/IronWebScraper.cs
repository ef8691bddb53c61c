/*
 * Two chains of static methods pass a seed, a key string and a context object from link to link.
 * Each link reduces the seed and, inside XOR-driven state loops, either hands off to the next link
 * or stops. The first chain starts at cnblnq.voaafw and returns a bool plus an out message. It
 * ends in cnblnv.hsgatl, which mixes the current millisecond into the seed, checks a process-wide
 * static flag, and otherwise defers to cnbluz.wseivt. The second chain starts at the public
 * cnblnw.juwmbf, returns nothing, and ends by calling cnblof.orbsds. Most moduli, bounds, masks
 * and start states come from cnblyg.ternee and similar lookups, so the path taken is decided by
 * the values those methods supply at run time.
 */
#nullable enable
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// First link of the bool-returning chain; it holds one method and no fields.
    /// </summary>
    internal static class cnblnq
    {
        /// <summary>
        /// Reduces seed, runs a first loop that may forward to cnblnr.jbxxum, and then runs a
        /// second loop that either forwards or returns a bool built from cnblyg.ternee(1). A
        /// forwarded call's bool and message become this method's result unchanged.
        /// </summary>
        internal static bool voaafw(ulong seed, string? key, cnblwk context, out string? message)
        {
            // An out parameter must be assigned before any return. Starting at null means the
            // caller sees null unless a later case or a forwarded call sets message.
            message = null;
            // Starts at 0 and is overwritten only in the second loop. A check that runs before
            // that assignment works on the text "0".
            int hash = default;
            // The int lookup is widened to long and then to ulong, so a negative value would
            // sign-extend to a huge modulus, and a zero would make this % throw
            // DivideByZeroException. Afterwards seed is below the modulus; for example, a modulus
            // of 7 turns a seed of 30 into 2.
            seed %= (ulong)(long)cnblyg.ternee(222);
            // Start value only: each pass XORs state with a mask before the switch, so the case
            // labels are matched against the XORed value.
            int state = cnblyg.ternee(1000);
            bool scanning = true;
            // The loop exits when a case clears scanning or when a return forwards to the next
            // link. The default case puts state back to its start value, so the next pass repeats
            // the same XOR sequence from the beginning.
            while (scanning)
            {
                // XOR with the same mask undoes itself, so a value assigned by a case reaches
                // label L only if it equals L XOR mask. For example, with mask 5, assigning 3
                // lands on case 6 on the next pass.
                state ^= cnblyg.ternee(918);
                switch (state)
                {
                    case 62:
                        // The break inside this if leaves only the switch; clearing scanning is
                        // what ends the while loop after this pass.
                        if (seed % (ulong)(long)cnblyg.ternee(43) >= (ulong)(long)cnblyg.ternee(13))
                        {
                            scanning = false;
                            break;
                        }
                        state = 122;
                        break;
                    case 63:
                        state = cnblyg.ternee(13);
                        break;
                    case 64:
                        // Seeds at or above this bound skip the rest of this link and take the
                        // next link's result and message directly.
                        if (seed >= (ulong)(long)cnblyg.ternee(223))
                        {
                            return cnblnr.jbxxum(seed, key, context, out message);
                        }
                        state = 5;
                        break;
                    case 65:
                        // Casting a negative int to ulong sign-extends it, so this XOR would also
                        // flip the high bits of seed; the changed seed is what the second loop and
                        // any later forward see.
                        seed ^= (ulong)cnblyg.ternee(224);
                        scanning = false;
                        break;
                    default:
                        state = cnblyg.ternee(1000);
                        break;
                }
            }

            // Computed once from seed as it stood when the first loop ended, including any XOR
            // applied in case 65.
            ulong remainder = seed % (ulong)(long)cnblyg.ternee(225);
            int step = cnblyg.ternee(1);
            // Only a return leaves this loop: either the forward to the next link or the bool from
            // cnblyg.ternee(1).
            while (true)
            {
                step ^= cnblyg.ternee(482);
                switch (step)
                {
                    case 59:
                        // ToArray turns the joined string into a char array and Count gives its
                        // length. For example, hash 0 joined to a two-character string counts 3;
                        // if the count reaches the bound, the next link supplies the result.
                        if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + cnblyf.terneb(21648))) >= cnblyg.ternee(3))
                        {
                            return cnblnr.jbxxum(seed, key, context, out message);
                        }
                        step = 3;
                        break;
                    case 60:
                        // Formats the current seed into message with the looked-up format string.
                        // string.Format throws FormatException if that string refers to an
                        // argument index other than 0.
                        message = string.Format(cnblyf.terneb(21643), seed);
                        step = 2;
                        break;
                    case 61:
                        message.Substring(cnblyg.ternee(1), message.Length - cnblyg.ternee(0));
                        step = cnblyg.ternee(1004);
                        break;
                    case 62:
                        step = 1;
                        break;
                    case 63:
                        // Formats remainder with a looked-up format string and hashes the text.
                        // string.GetHashCode is not guaranteed to match across processes, so hash
                        // can differ between runs for the same seed.
                        hash = remainder.ToString(cnblyf.terneb(21752)).GetHashCode();
                        step = 4;
                        break;
                    case 64:
                        // Any non-zero lookup gives true. message keeps whatever case 60
                        // formatted, or null if that case never ran.
                        return cnblyg.ternee(1) != 0;
                    default:
                        step = cnblyg.ternee(1);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Second link of the bool chain; same two-loop shape as cnblnq, with its own moduli, masks and
    /// labels.
    /// </summary>
    internal static class cnblnr
    {
        /// <summary>
        /// Receives the seed already reduced by the previous link and reduces it again. Its result
        /// is either its own bool or the forwarded result from cnblns.udimrk.
        /// </summary>
        internal static bool jbxxum(ulong seed, string? key, cnblwk context, out string? message)
        {
            message = null;
            int hash = default;
            // A second modulus on an already reduced seed can only keep it the same or shrink it.
            // For example, 2 % 7 stays 2, while 20 % 7 becomes 6.
            seed %= (ulong)(long)cnblyg.ternee(226);
            int state = cnblyg.ternee(3);
            bool scanning = true;
            while (scanning)
            {
                state ^= cnblyg.ternee(990);
                switch (state)
                {
                    case 64:
                        if (seed % (ulong)(long)cnblyg.ternee(228) >= (ulong)(long)cnblyg.ternee(37))
                        {
                            scanning = false;
                            break;
                        }
                        state = 1;
                        break;
                    case 65:
                        if (seed >= (ulong)(long)cnblyg.ternee(227))
                        {
                            return cnblns.udimrk(seed, key, context, out message);
                        }
                        state = cnblyg.ternee(4);
                        break;
                    case 66:
                        state = 0;
                        break;
                    case 67:
                        seed ^= (ulong)cnblyg.ternee(229);
                        scanning = false;
                        break;
                    default:
                        state = cnblyg.ternee(3);
                        break;
                }
            }

            ulong remainder = seed % (ulong)(long)cnblyg.ternee(230);
            // The step start value comes from cnblww.bcolry rather than cnblyg.ternee. The labels
            // below are negative, so the XOR with the mask must produce values in -64 to -59 to
            // match a case.
            int step = cnblww.bcolry(50);
            while (true)
            {
                step ^= cnblyg.ternee(21);
                switch (step)
                {
                    case -64:
                        step = -6;
                        break;
                    case -63:
                        // Same length test as in the first link, applied to this link's hash and
                        // its own looked-up suffix.
                        if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + cnblyf.terneb(21724))) >= cnblyg.ternee(3))
                        {
                            return cnblns.udimrk(seed, key, context, out message);
                        }
                        step = -7;
                        break;
                    case -62:
                        // hash is set only here; if case -63 runs first, the test there sees the
                        // text of 0.
                        hash = remainder.ToString(cnblyf.terneb(21719)).GetHashCode();
                        step = -5;
                        break;
                    case -61:
                        message = string.Format(cnblyf.terneb(21717), seed);
                        step = -2;
                        break;
                    case -60:
                        message.Substring(cnblyg.ternee(1), message.Length - cnblyg.ternee(0));
                        step = -1;
                        break;
                    case -59:
                        // Same conversion as the first link: a non-zero lookup yields true, and
                        // message is null unless case -61 ran.
                        return cnblyg.ternee(1) != 0;
                    default:
                        step = cnblww.bcolry(50);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Third link of the bool chain.
    /// </summary>
    internal static class cnblns
    {
        /// <summary>
        /// Forwards to cnblnt.kneuvz, or returns its own bool, following the same pattern as the
        /// earlier links.
        /// </summary>
        internal static bool udimrk(ulong seed, string? key, cnblwk context, out string? message)
        {
            message = null;
            int hash = default;
            // Reduces seed with this link's modulus; the zero and negative-lookup rules described
            // for the first link apply to every modulus in this chain.
            seed %= (ulong)(long)cnblyg.ternee(231);
            int state = cnblyg.ternee(1);
            bool scanning = true;
            while (scanning)
            {
                // The mask here comes from a different lookup index than in the earlier links, so
                // the same numeric state values land on different labels.
                state ^= cnblyg.ternee(1068);
                switch (state)
                {
                    case 67:
                        if (seed >= (ulong)(long)cnblyg.ternee(232))
                        {
                            return cnblnt.kneuvz(seed, key, context, out message);
                        }
                        state = 7;
                        break;
                    case 68:
                        if (seed % (ulong)(long)cnblyg.ternee(233) >= (ulong)(long)cnblyg.ternee(15))
                        {
                            scanning = false;
                            break;
                        }
                        state = 5;
                        break;
                    case 69:
                        state = cnblyg.ternee(2);
                        break;
                    case 70:
                        seed ^= (ulong)cnblyg.ternee(234);
                        scanning = false;
                        break;
                    default:
                        state = cnblyg.ternee(1);
                        break;
                }
            }

            // The remainder uses cnblyg.ternee(14) as its modulus, and the hashed text is
            // formatted from that remainder.
            ulong remainder = seed % (ulong)(long)cnblyg.ternee(14);
            int step = cnblyg.ternee(0);
            while (true)
            {
                step ^= cnblyg.ternee(759);
                switch (step)
                {
                    case 64:
                        // Each link uses its own format string here, so the same remainder can
                        // yield different text, and a different hash, in different links.
                        hash = remainder.ToString(cnblyf.terneb(22309)).GetHashCode();
                        step = 5;
                        break;
                    case 65:
                        step = 0;
                        break;
                    case 66:
                        message.Substring(cnblyg.ternee(1), message.Length - cnblyg.ternee(0));
                        step = 4;
                        break;
                    case 67:
                        message = string.Format(cnblyf.terneb(22307), seed);
                        step = 3;
                        break;
                    case 68:
                        if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + cnblyf.terneb(22288))) >= cnblyg.ternee(3))
                        {
                            return cnblnt.kneuvz(seed, key, context, out message);
                        }
                        step = cnblyg.ternee(4);
                        break;
                    case 69:
                        // Returns the lookup as a bool without consulting hash or remainder; those
                        // only influence whether the forward in case 68 is taken.
                        return cnblyg.ternee(1) != 0;
                    default:
                        step = cnblyg.ternee(0);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Fourth link of the bool chain.
    /// </summary>
    internal static class cnblnt
    {
        /// <summary>
        /// Same two-loop forwarding pattern, handing off to cnblnu.njfrei.
        /// </summary>
        internal static bool kneuvz(ulong seed, string? key, cnblwk context, out string? message)
        {
            message = null;
            int hash = default;
            seed %= (ulong)(long)cnblyg.ternee(235);
            int state = cnblyg.ternee(950);
            bool scanning = true;
            while (scanning)
            {
                // Uses the same mask lookup as the first link, but its start value and labels
                // differ, so its state sequence differs.
                state ^= cnblyg.ternee(918);
                switch (state)
                {
                    case 63:
                        if (seed % (ulong)(long)cnblyg.ternee(237) >= (ulong)(long)cnblyg.ternee(17))
                        {
                            scanning = false;
                            break;
                        }
                        state = cnblyg.ternee(1069);
                        break;
                    case 64:
                        state = 123;
                        break;
                    case 65:
                        if (seed >= (ulong)(long)cnblyg.ternee(236))
                        {
                            return cnblnu.njfrei(seed, key, context, out message);
                        }
                        state = 4;
                        break;
                    case 66:
                        seed ^= (ulong)cnblyg.ternee(238);
                        scanning = false;
                        break;
                    default:
                        state = cnblyg.ternee(950);
                        break;
                }
            }

            ulong remainder = seed % (ulong)(long)cnblyg.ternee(239);
            // Step start comes from cnblyc.dnivsr; the default case reloads the same value, so an
            // unmatched step restarts the sequence.
            int step = cnblyc.dnivsr(68);
            while (true)
            {
                step ^= cnblyg.ternee(21);
                switch (step)
                {
                    case -58:
                        message.Substring(cnblyg.ternee(1), message.Length - cnblyg.ternee(0));
                        // The next step comes from another lookup, so where case -58 leads can't
                        // be read from this method alone.
                        step = cnblww.bcolry(54);
                        break;
                    case -57:
                        if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + cnblyf.terneb(21675))) >= cnblyg.ternee(3))
                        {
                            return cnblnu.njfrei(seed, key, context, out message);
                        }
                        step = -14;
                        break;
                    case -56:
                        // message is formatted from the seed as it stands here, after this link's
                        // modulus and any XOR from case 66.
                        message = string.Format(cnblyf.terneb(21669), seed);
                        step = -4;
                        break;
                    case -55:
                        step = -13;
                        break;
                    case -54:
                        hash = remainder.ToString(cnblyf.terneb(21650)).GetHashCode();
                        step = -3;
                        break;
                    case -53:
                        // Returns without forwarding; the later links, including the millisecond
                        // check in cnblnv, are not reached on this path.
                        return cnblyg.ternee(1) != 0;
                    default:
                        step = cnblyc.dnivsr(68);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Fifth link of the bool chain; its forwards go to cnblnv.hsgatl, the last link with a state
    /// loop.
    /// </summary>
    internal static class cnblnu
    {
        /// <summary>
        /// Hands the twice-or-more reduced seed, key and context to cnblnv.hsgatl, or returns its
        /// own bool.
        /// </summary>
        internal static bool njfrei(ulong seed, string? key, cnblwk context, out string? message)
        {
            message = null;
            int hash = default;
            // The bound checked in case 68 applies to the seed after this reduction.
            seed %= (ulong)(long)cnblyg.ternee(240);
            int state = cnblyg.ternee(1);
            bool scanning = true;
            while (scanning)
            {
                state ^= cnblyg.ternee(1070);
                switch (state)
                {
                    case 66:
                        if (seed % (ulong)(long)cnblyg.ternee(242) >= (ulong)(long)cnblyg.ternee(12))
                        {
                            scanning = false;
                            break;
                        }
                        state = 1;
                        break;
                    case 67:
                        state = cnblyg.ternee(15);
                        break;
                    case 68:
                        if (seed >= (ulong)(long)cnblyg.ternee(241))
                        {
                            return cnblnv.hsgatl(seed, key, context, out message);
                        }
                        state = 6;
                        break;
                    case 69:
                        seed ^= (ulong)cnblyg.ternee(243);
                        scanning = false;
                        break;
                    default:
                        state = cnblyg.ternee(1);
                        break;
                }
            }

            ulong remainder = seed % (ulong)(long)cnblyg.ternee(244);
            int step = cnblyg.ternee(2);
            while (true)
            {
                step ^= cnblyg.ternee(20);
                switch (step)
                {
                    case 68:
                        message.Substring(cnblyg.ternee(1), message.Length - cnblyg.ternee(0));
                        step = 9;
                        break;
                    case 69:
                        // Assigns a looked-up value rather than a literal; it must equal a label
                        // XOR the step mask to reach that label on the next pass.
                        step = cnblyg.ternee(14);
                        break;
                    case 70:
                        hash = remainder.ToString(cnblyf.terneb(21750)).GetHashCode();
                        step = 7;
                        break;
                    case 71:
                        // A successful length test forwards to hsgatl, whose outcome also depends
                        // on the current time and on the static flag.
                        if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + cnblyf.terneb(21748))) >= cnblyg.ternee(3))
                        {
                            return cnblnv.hsgatl(seed, key, context, out message);
                        }
                        step = 8;
                        break;
                    case 72:
                        message = string.Format(cnblyf.terneb(21743), seed);
                        step = 4;
                        break;
                    case 73:
                        // A direct return here never touches the static flag in cnblnv.
                        return cnblyg.ternee(1) != 0;
                    default:
                        step = cnblyg.ternee(2);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Last link of the bool chain; it holds the only field in the chain.
    /// </summary>
    internal static class cnblnv
    {
        /// <summary>
        /// Process-wide flag shared by every call and thread. No method here clears it, so once it
        /// becomes true, every later call takes the latched branch.
        /// </summary>
        internal static bool sthlxy;

        /// <summary>
        /// Unlike the earlier links, this method does not reduce seed. It adds the current
        /// millisecond, may set the static flag, and then either runs a flag-driven loop or returns
        /// the result of cnbluz.wseivt.
        /// </summary>
        internal static bool hsgatl(ulong seed, string? key, cnblwk context, out string? message)
        {
            message = null;
            // DateTime.Now.Millisecond ranges from 0 to 999, so the same input seed can give
            // different text from call to call. Unless the project enables checked arithmetic,
            // ulong addition wraps past ulong.MaxValue silently.
            seed += (ulong)DateTime.Now.Millisecond;
            // Appends key and context, formatted through the looked-up format string, to the
            // seed's decimal text. string.Format writes a null key as an empty string and formats
            // context with its ToString.
            string text = seed.ToString() + string.Format(cnblyf.terneb(21698), key, context);
            // The comparison runs only while the flag is false; after it first becomes true, later
            // calls skip building the comparison.
            if (!sthlxy)
            {
                // String == compares ordinally, so only an exact character-for-character match
                // with seed formatted through a second looked-up format sets the flag.
                sthlxy = text == seed.ToString(cnblyf.terneb(22320));
            }

            if (sthlxy)
            {
                // Inner dispatch value, independent of state; case 59 reloads it from the same
                // lookup.
                int flag = cnblyn.ternfy(62);
                int state = 4;
                while (true)
                {
                    // Two values drive this loop: state picks the outer case, and in case 60 flag
                    // picks the inner one.
                    state ^= cnblyg.ternee(21);
                    switch (state)
                    {
                        case 59:
                            flag = cnblyn.ternfy(62);
                            state = 4;
                            break;
                        case 60:
                            // Inner cases that break fall through to the flag XOR and state reset
                            // below. The default sets state and uses continue to skip both.
                            switch (flag)
                            {
                                case -62:
                                    flag = cnblyc.dnivsr(60);
                                    break;
                                case -61:
                                    message.Substring(cnblyg.ternee(1), message.Length - cnblyg.ternee(0));
                                    flag = -127;
                                    break;
                                case -60:
                                    // The message formats context, not seed, with a looked-up
                                    // format string.
                                    message = string.Format(cnblyf.terneb(22318), context);
                                    flag = -121;
                                    break;
                                case -59:
                                    // The only exit from the latched branch. It returns ternee(0)
                                    // as a bool, and message is whatever case -60 set, or null.
                                    return cnblyg.ternee(0) != 0;
                                default:
                                    state = cnblyg.ternee(0);
                                    // continue restarts the while loop, so the flag XOR below does
                                    // not run for unmatched flag values.
                                    continue;
                            }
                            // Same mask as in case 62, so any value assigned above is changed
                            // before the next inner match.
                            flag ^= cnblyg.ternee(1070);
                            state = cnblyg.ternee(2);
                            break;
                        case 61:
                            state = 7;
                            break;
                        case 62:
                            flag ^= cnblyg.ternee(1070);
                            state = cnblyg.ternee(2);
                            break;
                        default:
                            state = cnblyg.ternee(2);
                            break;
                    }
                }
            }

            // Reached when the flag is false after the check. Only key and context are passed on;
            // the seed, including the added millisecond, is dropped here.
            return cnbluz.wseivt(key, context, out message);
        }
    }

    /// <summary>
    /// Public entry of the second chain, which returns nothing.
    /// </summary>
    internal static class cnblnw
    {
        /// <summary>
        /// Starts the void chain with a fixed seed taken from a lookup and the caller's key and
        /// context. Any exception thrown by a link propagates out of this call.
        /// </summary>
        public static void juwmbf(string? key, cnblwk context)
        {
            // The int is cast straight to ulong, so a negative lookup would start the chain with a
            // very large seed.
            ulong seed = (ulong)cnblyg.ternee(245);
            // The caller gets no result or message, so it can't tell which link stopped the chain.
            cnblnx.ubbbew(seed, key, context);
        }
    }

    /// <summary>
    /// First link of the void chain.
    /// </summary>
    internal static class cnblnx
    {
        /// <summary>
        /// Mirrors the bool links but has no message and no result: it either calls cnblny.woyqhv
        /// and returns, or returns on its own.
        /// </summary>
        internal static void ubbbew(ulong seed, string? key, cnblwk context)
        {
            // Stays 0 until case -59 sets it in the second loop.
            int hash = default;
            seed %= (ulong)(long)cnblyg.ternee(246);
            int state = cnblyg.ternee(15);
            bool scanning = true;
            while (scanning)
            {
                state ^= cnblyg.ternee(381);
                switch (state)
                {
                    case 59:
                        if (seed >= (ulong)(long)cnblyg.ternee(247))
                        {
                            cnblny.woyqhv(seed, key, context);
                            // The return after the call stops this link once the next link
                            // finishes, so neither link's loop continues.
                            return;
                        }
                        state = 0;
                        break;
                    case 60:
                        if (seed % (ulong)(long)cnblyg.ternee(92) >= (ulong)(long)cnblyg.ternee(14))
                        {
                            scanning = false;
                            break;
                        }
                        state = 2;
                        break;
                    case 61:
                        state = 1;
                        break;
                    case 62:
                        seed ^= (ulong)cnblyg.ternee(248);
                        scanning = false;
                        break;
                    default:
                        state = cnblyg.ternee(15);
                        break;
                }
            }

            ulong remainder = seed % (ulong)(long)cnblyg.ternee(249);
            // Step start comes from cnbllz.vmpmpi; the default case reloads it whenever the XORed
            // step matches no label.
            int step = cnbllz.vmpmpi(43);
            while (true)
            {
                step ^= cnblyg.ternee(381);
                switch (step)
                {
                    case -61:
                        // Same length test as in the bool chain, on this link's hash and suffix.
                        if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + cnblyf.terneb(22283))) >= cnblyg.ternee(3))
                        {
                            cnblny.woyqhv(seed, key, context);
                            return;
                        }
                        step = -6;
                        break;
                    case -60:
                        step = -8;
                        break;
                    case -59:
                        hash = remainder.ToString(cnblyf.terneb(22274)).GetHashCode();
                        step = -1;
                        break;
                    case -58:
                        // Ends the void chain here; later links such as cnblof.orbsds are not
                        // called on this path.
                        return;
                    default:
                        step = cnbllz.vmpmpi(43);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Second link of the void chain.
    /// </summary>
    internal static class cnblny
    {
        /// <summary>
        /// Same shape as ubbbew, forwarding to cnblnz.tngukk.
        /// </summary>
        internal static void woyqhv(ulong seed, string? key, cnblwk context)
        {
            int hash = default;
            // Reduces the seed that ubbbew passed on, which may already have been XORed in that
            // link's case 62.
            seed %= (ulong)(long)cnblyg.ternee(250);
            int state = cnblyg.ternee(1);
            bool scanning = true;
            while (scanning)
            {
                state ^= cnblyg.ternee(529);
                switch (state)
                {
                    case 72:
                        if (seed % (ulong)(long)cnblyg.ternee(252) >= (ulong)(long)cnblyg.ternee(18))
                        {
                            scanning = false;
                            break;
                        }
                        state = 1;
                        break;
                    case 73:
                        state = cnblyg.ternee(3);
                        break;
                    case 74:
                        if (seed >= (ulong)(long)cnblyg.ternee(251))
                        {
                            cnblnz.tngukk(seed, key, context);
                            return;
                        }
                        state = 2;
                        break;
                    case 75:
                        seed ^= (ulong)cnblyg.ternee(253);
                        scanning = false;
                        break;
                    default:
                        state = cnblyg.ternee(1);
                        break;
                }
            }

            ulong remainder = seed % (ulong)(long)cnblyg.ternee(254);
            // Start value and mask are both lookups, so the first label reached depends on their
            // XOR.
            int step = cnblyg.ternee(1046);
            while (true)
            {
                step ^= cnblyg.ternee(1070);
                switch (step)
                {
                    case 75:
                        hash = remainder.ToString(cnblyf.terneb(22393)).GetHashCode();
                        step = cnblyg.ternee(16);
                        break;
                    case 76:
                        if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + cnblyf.terneb(22391))) >= cnblyg.ternee(3))
                        {
                            cnblnz.tngukk(seed, key, context);
                            return;
                        }
                        step = 10;
                        break;
                    case 77:
                        step = 9;
                        break;
                    case 78:
                        // Returns quietly, so the remaining links of the void chain do not run.
                        return;
                    default:
                        step = cnblyg.ternee(1046);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Third link of the void chain.
    /// </summary>
    internal static class cnblnz
    {
        /// <summary>
        /// Forwards to cnbloa.nqehec or returns, as the previous links do.
        /// </summary>
        internal static void tngukk(ulong seed, string? key, cnblwk context)
        {
            int hash = default;
            seed %= (ulong)(long)cnblyg.ternee(255);
            // The state start value comes from cnbllz.vmpmpi, and the labels are negative, as in
            // cnbloc below.
            int state = cnbllz.vmpmpi(42);
            bool scanning = true;
            while (scanning)
            {
                state ^= cnblyg.ternee(1014);
                switch (state)
                {
                    case -69:
                        if (seed >= (ulong)(long)cnblyg.ternee(256))
                        {
                            cnbloa.nqehec(seed, key, context);
                            return;
                        }
                        // This assignment comes from a lookup in another class, cnblyc, so its
                        // next label depends on that class's value XOR this method's mask.
                        state = cnblyc.dnivsr(68);
                        break;
                    case -68:
                        if (seed % (ulong)(long)cnblyg.ternee(257) >= (ulong)(long)cnblyg.ternee(15))
                        {
                            scanning = false;
                            break;
                        }
                        state = -14;
                        break;
                    case -67:
                        state = -15;
                        break;
                    case -66:
                        seed ^= (ulong)cnblyg.ternee(258);
                        scanning = false;
                        break;
                    default:
                        state = cnbllz.vmpmpi(42);
                        break;
                }
            }

            ulong remainder = seed % (ulong)(long)cnblyg.ternee(259);
            // Step start comes from cnblww.bcolry; the default case reloads the same value.
            int step = cnblww.bcolry(48);
            while (true)
            {
                step ^= cnblyg.ternee(487);
                switch (step)
                {
                    case -71:
                        if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + cnblyf.terneb(22375))) >= cnblyg.ternee(3))
                        {
                            cnbloa.nqehec(seed, key, context);
                            return;
                        }
                        step = -15;
                        break;
                    case -70:
                        // Sends step back to the value used for the first loop's start; it does
                        // not return to the step loop's own start value.
                        step = cnbllz.vmpmpi(42);
                        break;
                    case -69:
                        hash = remainder.ToString(cnblyf.terneb(22366)).GetHashCode();
                        step = -12;
                        break;
                    case -68:
                        return;
                    default:
                        step = cnblww.bcolry(48);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Fourth link of the void chain.
    /// </summary>
    internal static class cnbloa
    {
        /// <summary>
        /// Forwards to cnblob.xfdxgf or returns.
        /// </summary>
        internal static void nqehec(ulong seed, string? key, cnblwk context)
        {
            int hash = default;
            seed %= (ulong)(long)cnblyg.ternee(260);
            // Start value from cnblyc.dnivsr; the default case reloads the same value, so
            // unmatched states restart from it.
            int state = cnblyc.dnivsr(68);
            bool scanning = true;
            while (scanning)
            {
                state ^= cnblyg.ternee(1071);
                switch (state)
                {
                    case -75:
                        if (seed % (ulong)(long)cnblyg.ternee(262) >= (ulong)(long)cnblyg.ternee(12))
                        {
                            scanning = false;
                            break;
                        }
                        state = -2;
                        break;
                    case -74:
                        if (seed >= (ulong)(long)cnblyg.ternee(261))
                        {
                            cnblob.xfdxgf(seed, key, context);
                            return;
                        }
                        // The next state comes from the same lookup that seeds the second loop's
                        // step below.
                        state = cnblww.bcolry(45);
                        break;
                    case -73:
                        state = -15;
                        break;
                    case -72:
                        seed ^= (ulong)cnblyg.ternee(263);
                        scanning = false;
                        break;
                    default:
                        state = cnblyc.dnivsr(68);
                        break;
                }
            }

            ulong remainder = seed % (ulong)(long)cnblyg.ternee(264);
            int step = cnblww.bcolry(45);
            while (true)
            {
                step ^= cnblyg.ternee(534);
                switch (step)
                {
                    case -72:
                        if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + cnblyf.terneb(22357))) >= cnblyg.ternee(3))
                        {
                            cnblob.xfdxgf(seed, key, context);
                            return;
                        }
                        step = -14;
                        break;
                    case -71:
                        step = -16;
                        break;
                    case -70:
                        hash = remainder.ToString(cnblyf.terneb(22348)).GetHashCode();
                        // Another lookup decides the step after the hash is set.
                        step = cnblww.bcolry(54);
                        break;
                    case -69:
                        return;
                    default:
                        step = cnblww.bcolry(45);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Fifth link of the void chain.
    /// </summary>
    internal static class cnblob
    {
        /// <summary>
        /// Forwards to cnbloc.uaaorc or returns, after reducing seed with this link's own moduli.
        /// </summary>
        internal static void xfdxgf(ulong seed, string? key, cnblwk context)
        {
            int hash = default;
            seed %= (ulong)(long)cnblyg.ternee(265);
            int state = cnblyg.ternee(3);
            bool scanning = true;
            while (scanning)
            {
                state ^= cnblyg.ternee(1070);
                switch (state)
                {
                    case 69:
                        if (seed % (ulong)(long)cnblyg.ternee(267) >= (ulong)(long)cnblyg.ternee(18))
                        {
                            scanning = false;
                            break;
                        }
                        state = 12;
                        break;
                    case 70:
                        state = 2;
                        break;
                    case 71:
                        if (seed >= (ulong)(long)cnblyg.ternee(266))
                        {
                            cnbloc.uaaorc(seed, key, context);
                            return;
                        }
                        state = 1;
                        break;
                    case 72:
                        seed ^= (ulong)cnblyg.ternee(268);
                        scanning = false;
                        break;
                    default:
                        state = cnblyg.ternee(3);
                        break;
                }
            }

            ulong remainder = seed % (ulong)(long)cnblyg.ternee(269);
            // Start value and the default reset both use cnblyg.ternee(18); the labels run from 75
            // to 78.
            int step = cnblyg.ternee(18);
            while (true)
            {
                step ^= cnblyg.ternee(1073);
                switch (step)
                {
                    case 75:
                        step = cnblyg.ternee(37);
                        break;
                    case 76:
                        if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + cnblyf.terneb(22272))) >= cnblyg.ternee(3))
                        {
                            cnbloc.uaaorc(seed, key, context);
                            return;
                        }
                        step = 9;
                        break;
                    case 77:
                        // hash depends on the remainder's formatted text and on process-specific
                        // string hashing.
                        hash = remainder.ToString(cnblyf.terneb(22395)).GetHashCode();
                        step = 11;
                        break;
                    case 78:
                        return;
                    default:
                        step = cnblyg.ternee(18);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Sixth link of the void chain.
    /// </summary>
    internal static class cnbloc
    {
        /// <summary>
        /// Forwards to cnblod.qhvrfc or returns.
        /// </summary>
        internal static void uaaorc(ulong seed, string? key, cnblwk context)
        {
            int hash = default;
            seed %= (ulong)(long)cnblyg.ternee(270);
            int state = cnblyg.ternee(3);
            bool scanning = true;
            while (scanning)
            {
                state ^= cnblyg.ternee(1014);
                switch (state)
                {
                    case 77:
                        state = 1;
                        break;
                    case 78:
                        if (seed % (ulong)(long)cnblyg.ternee(272) >= (ulong)(long)cnblyg.ternee(4))
                        {
                            scanning = false;
                            break;
                        }
                        // This state change comes from a lookup rather than a literal.
                        state = cnblyg.ternee(1051);
                        break;
                    case 79:
                        if (seed >= (ulong)(long)cnblyg.ternee(271))
                        {
                            cnblod.qhvrfc(seed, key, context);
                            return;
                        }
                        state = 2;
                        break;
                    case 80:
                        seed ^= (ulong)cnblyg.ternee(273);
                        scanning = false;
                        break;
                    default:
                        state = cnblyg.ternee(3);
                        break;
                }
            }

            ulong remainder = seed % (ulong)(long)cnblyg.ternee(274);
            // Same start lookup and mask as the first loop in cnblnz, so the step sequence there
            // and here begins the same way.
            int step = cnbllz.vmpmpi(42);
            while (true)
            {
                step ^= cnblyg.ternee(1014);
                switch (step)
                {
                    case -71:
                        step = -11;
                        break;
                    case -70:
                        if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + cnblyf.terneb(22382))) >= cnblyg.ternee(3))
                        {
                            cnblod.qhvrfc(seed, key, context);
                            return;
                        }
                        step = -16;
                        break;
                    case -69:
                        hash = remainder.ToString(cnblyf.terneb(22377)).GetHashCode();
                        step = -10;
                        break;
                    case -68:
                        return;
                    default:
                        step = cnbllz.vmpmpi(42);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Seventh link of the void chain.
    /// </summary>
    internal static class cnblod
    {
        /// <summary>
        /// Forwards to cnbloe.mgdchi or returns.
        /// </summary>
        internal static void qhvrfc(ulong seed, string? key, cnblwk context)
        {
            int hash = default;
            seed %= (ulong)(long)cnblyg.ternee(275);
            // The start value comes from cnblyc.dnivsr with a different argument than in cnbloa,
            // so its start state differs.
            int state = cnblyc.dnivsr(63);
            bool scanning = true;
            while (scanning)
            {
                state ^= cnblyg.ternee(1072);
                switch (state)
                {
                    case -73:
                        if (seed >= (ulong)(long)cnblyg.ternee(276))
                        {
                            cnbloe.mgdchi(seed, key, context);
                            return;
                        }
                        state = -3;
                        break;
                    case -72:
                        if (seed % (ulong)(long)cnblyg.ternee(277) >= (ulong)(long)cnblyg.ternee(16))
                        {
                            scanning = false;
                            break;
                        }
                        state = -1;
                        break;
                    case -71:
                        // The next state comes from cnblww.bcolry, so the label it reaches depends
                        // on that value XOR the mask.
                        state = cnblww.bcolry(56);
                        break;
                    case -70:
                        seed ^= (ulong)cnblyg.ternee(278);
                        scanning = false;
                        break;
                    default:
                        state = cnblyc.dnivsr(63);
                        break;
                }
            }

            ulong remainder = seed % (ulong)(long)cnblyg.ternee(279);
            int step = cnblww.bcolry(46);
            while (true)
            {
                step ^= cnblyg.ternee(487);
                switch (step)
                {
                    case -74:
                        step = -5;
                        break;
                    case -73:
                        if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + cnblyf.terneb(22364))) >= cnblyg.ternee(3))
                        {
                            cnbloe.mgdchi(seed, key, context);
                            return;
                        }
                        // A failed length test sets the next step from a lookup instead of a
                        // literal.
                        step = cnblww.bcolry(52);
                        break;
                    case -72:
                        hash = remainder.ToString(cnblyf.terneb(22359)).GetHashCode();
                        step = -6;
                        break;
                    case -71:
                        return;
                    default:
                        step = cnblww.bcolry(46);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Last link of the void chain shown, forwarding to cnblof.orbsds.
    /// </summary>
    internal static class cnbloe
    {
        /// <summary>
        /// Reduces seed once more and decides, by the same two-loop pattern, whether cnblof.orbsds
        /// runs.
        /// </summary>
        internal static void mgdchi(ulong seed, string? key, cnblwk context)
        {
            int hash = default;
            seed %= (ulong)(long)cnblyg.ternee(280);
            int state = cnblyg.ternee(18);
            bool scanning = true;
            while (scanning)
            {
                state ^= cnblyg.ternee(1071);
                switch (state)
                {
                    case 74:
                        state = 12;
                        break;
                    case 75:
                        if (seed % (ulong)(long)cnblyg.ternee(282) >= (ulong)(long)cnblyg.ternee(14))
                        {
                            scanning = false;
                            break;
                        }
                        state = cnblyg.ternee(12);
                        break;
                    case 76:
                        if (seed >= (ulong)(long)cnblyg.ternee(281))
                        {
                            cnblof.orbsds(seed, key, context);
                            return;
                        }
                        state = 13;
                        break;
                    case 77:
                        seed ^= (ulong)cnblyg.ternee(283);
                        scanning = false;
                        break;
                    default:
                        state = cnblyg.ternee(18);
                        break;
                }
            }

            ulong remainder = seed % (ulong)(long)cnblyg.ternee(284);
            // Step start comes from cnbllz.vmpmpi, and the labels run from -73 to -70.
            int step = cnbllz.vmpmpi(38);
            while (true)
            {
                step ^= cnblyg.ternee(1073);
                switch (step)
                {
                    case -73:
                        step = -16;
                        break;
                    case -72:
                        if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + cnblyf.terneb(22346))) >= cnblyg.ternee(3))
                        {
                            // This is the only forward out of this link's second loop; once it
                            // returns, this method returns too.
                            cnblof.orbsds(seed, key, context);
                            return;
                        }
                        step = cnbllz.vmpmpi(32);
                        break;
                    case -71:
                        hash = remainder.ToString(cnblyf.terneb(22341)).GetHashCode();
                        step = -1;
                        break;
                    case -70:
                        // Returning here ends the whole void chain without calling cnblof.orbsds.
                        return;
                    default:
                        step = cnbllz.vmpmpi(38);
                        break;
                }
            }
        }
    }
}
