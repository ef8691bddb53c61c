/*
 * Thirteen internal static classes form a linear chain, each with one Evaluate method of the same
 * signature that narrows a ulong code and then either hands all four arguments to the next class
 * or returns its own result. Inside each Evaluate, two loops act as state machines. A state
 * integer is XORed with a fixed key on every pass, and the switch on the result picks the next
 * action, so the order of work comes from the values assigned to the state, not from the order of
 * the cases. The first loop reduces the code with a modulus and may forward early; the second
 * derives a remainder, a hash and a message and then forwards or returns. The text and context
 * arguments are never read here: they travel unchanged down the chain, and the last step passes
 * them to veoihl.tkgjsd.
 */
namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// First link of the chain; its Evaluate either settles the code itself or hands everything on
    /// to ChainStep02.
    /// </summary>
    internal static class ChainStep01
    {
        /// <summary>
        /// Returns the result of ChainStep02.Evaluate when either forwarding check fires, and
        /// otherwise the boolean built from veoinr.arofyh(1). message is nulled first, so an out
        /// value exists on every path, and it is replaced only by the formatting case or by a later
        /// step.
        /// </summary>
        internal static bool Evaluate(ulong code, string text, veoilv context, out string message)
        {
            // Starts at 0, the default for int, so if the length test runs before the hashing case
            // it measures "0" joined with the suffix.
            int hash = default;
            message = null;
            // Bounds the code before any comparison. A modulus of zero would throw
            // DivideByZeroException, and a negative int cast to ulong becomes a very large value
            // that leaves most codes unchanged.
            code %= (ulong)veoinr.arofyh(677);
            // Set only by the two cases that settle the code; the forwarding case leaves by return
            // instead.
            bool reduced = false;
            int state = veoilf.yrwhig(53);
            // Each pass XORs state with the same key, and XOR undoes itself, so a case that
            // assigns s makes the next pass switch on s XOR key. Any value with no matching label
            // falls to default, which restarts from the initial state.
            while (!reduced)
            {
                state ^= veoinr.arofyh(1034);
                switch (state)
                {
                    case -50:
                        state = -9;
                        break;
                    case -49:
                        // A reduced code at or above this threshold skips the remainder work below
                        // and returns ChainStep02's answer directly.
                        if (code >= (ulong)veoinr.arofyh(678))
                        {
                            return ChainStep02.Evaluate(code, text, context, out message);
                        }
                        state = -23;
                        break;
                    case -48:
                        // If the residue reaches the threshold, the code is kept as is; otherwise
                        // state moves on, which can reach the XOR case instead.
                        if (code % (ulong)veoinr.arofyh(679) >= (ulong)veoinr.arofyh(2))
                        {
                            reduced = true;
                            break;
                        }
                        state = veoikz.iwwexy(18);
                        break;
                    case -47:
                        // The other way out of the first loop: the code is XORed with a key, so
                        // everything below works on the altered value.
                        code ^= (ulong)veoinr.arofyh(680);
                        reduced = true;
                        break;
                    default:
                        state = veoilf.yrwhig(53);
                        break;
                }
            }
            // From here the code is fixed; this second modulus yields the value that only feeds
            // the hash.
            ulong remainder = code % (ulong)veoinr.arofyh(681);
            int step = veoikz.iwwexy(22);
            // This loop has no exit flag and leaves only through a return, either by forwarding or
            // by the final boolean.
            while (true)
            {
                step ^= veoinr.arofyh(19);
                switch (step)
                {
                    case -48:
                        // Formats the remainder with a format string from veoinq.arofye and hashes
                        // that text. On runtimes that randomize string hashing, such as .NET Core,
                        // the hash differs between processes, so the length test can decide
                        // differently from run to run.
                        hash = remainder.ToString(veoinq.arofye(18301)).GetHashCode();
                        step = -8;
                        break;
                    case -47:
                        message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
                        step = -2;
                        break;
                    case -46:
                        // Builds the out message with the reduced code as argument zero of the
                        // format string.
                        message = string.Format(veoinq.arofye(18303), code);
                        step = veoibm.iykfsl(36);
                        break;
                    case -45:
                        // hash.ToString() gives 1 to 11 characters: 0 gives "0", and -2147483648
                        // gives 11. The joined length is that count plus the suffix length, and
                        // reaching the threshold forwards to ChainStep02.
                        if (string.Concat(hash.ToString(), veoinq.arofye(18286)).Length >= veoinr.arofyh(3))
                        {
                            return ChainStep02.Evaluate(code, text, context, out message);
                        }
                        step = -7;
                        break;
                    case -44:
                        step = -1;
                        break;
                    case -43:
                        // A comparison rather than a literal, so the result is true exactly when
                        // veoinr.arofyh(1) returns a nonzero value at run time.
                        return veoinr.arofyh(1) != 0;
                    default:
                        step = veoikz.iwwexy(22);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Second link, with the same two-loop layout and its own keys, moduli and thresholds,
    /// forwarding to ChainStep03.
    /// </summary>
    internal static class ChainStep02
    {
        /// <summary>
        /// Both loops restart from their start value whenever the XOR gives a label that is not
        /// listed. The switch order of cases is therefore irrelevant; only the assigned state
        /// values fix the sequence.
        /// </summary>
        internal static bool Evaluate(ulong code, string text, veoilv context, out string message)
        {
            int hash = default;
            message = null;
            // The comparisons below see this bounded code, not the value the caller passed; a
            // caller forwarding from ChainStep01 has already narrowed it once.
            code %= (ulong)veoinr.arofyh(682);
            bool reduced = false;
            int state = veoikz.iwwexy(18);
            while (!reduced)
            {
                state ^= veoinr.arofyh(958);
                switch (state)
                {
                    case -50:
                        state = veoily.tsimdr(55);
                        break;
                    case -49:
                        // At or above this threshold, the step returns ChainStep03's result with
                        // the same arguments, and message comes from that later step.
                        if (code >= (ulong)veoinr.arofyh(683))
                        {
                            return ChainStep03.Evaluate(code, text, context, out message);
                        }
                        state = -9;
                        break;
                    case -48:
                        // Keeps the code unchanged when its residue reaches the threshold; a
                        // smaller residue sends state toward the XOR case.
                        if (code % (ulong)veoinr.arofyh(684) >= (ulong)veoinr.arofyh(4))
                        {
                            reduced = true;
                            break;
                        }
                        state = -10;
                        break;
                    case -47:
                        // Alters the code with this step's own XOR key before the remainder is
                        // taken.
                        code ^= (ulong)veoinr.arofyh(685);
                        reduced = true;
                        break;
                    default:
                        state = veoikz.iwwexy(18);
                        break;
                }
            }
            // The remainder is used only for the hash string; code itself is what the message
            // shows.
            ulong remainder = code % (ulong)veoinr.arofyh(686);
            int step = veoinr.arofyh(18);
            while (true)
            {
                step ^= veoinr.arofyh(27);
                switch (step)
                {
                    case 56:
                        // Any format string accepted by ulong.ToString works here; an invalid one
                        // would throw FormatException before the hash is taken.
                        hash = remainder.ToString(veoinq.arofye(18249)).GetHashCode();
                        step = 8;
                        break;
                    case 57:
                        // message is written before the Substring case only if the state order
                        // puts this case first; otherwise message is still null there.
                        message = string.Format(veoinq.arofye(18251), code);
                        step = 9;
                        break;
                    case 58:
                        // The hash length plus the suffix length decides whether ChainStep03 takes
                        // over.
                        if (string.Concat(hash.ToString(), veoinq.arofye(18234)).Length >= veoinr.arofyh(3))
                        {
                            return ChainStep03.Evaluate(code, text, context, out message);
                        }
                        step = 11;
                        break;
                    case 59:
                        message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
                        step = 15;
                        break;
                    case 60:
                        step = 14;
                        break;
                    case 61:
                        // The step's own answer, taken from veoinr.arofyh(1) at run time.
                        return veoinr.arofyh(1) != 0;
                    default:
                        step = veoinr.arofyh(18);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Third link, forwarding to ChainStep04; here the residue check is listed before the threshold
    /// check, but the execution order still follows the assigned states.
    /// </summary>
    internal static class ChainStep03
    {
        /// <summary>
        /// Same contract as the earlier links: the boolean comes from a later step or from
        /// veoinr.arofyh(1), and message is null until formatted.
        /// </summary>
        internal static bool Evaluate(ulong code, string text, veoilv context, out string message)
        {
            int hash = default;
            message = null;
            // Narrows the incoming code with this step's modulus; every later test in the method
            // uses this value.
            code %= (ulong)veoinr.arofyh(687);
            bool reduced = false;
            int state = veoibk.mpgybj(43);
            while (!reduced)
            {
                state ^= veoinr.arofyh(499);
                switch (state)
                {
                    case -42:
                        state = -6;
                        break;
                    case -41:
                        // The residue is taken with a modulus different from the one above, so the
                        // two tests can disagree for the same code.
                        if (code % (ulong)veoinr.arofyh(689) >= (ulong)veoinr.arofyh(17))
                        {
                            reduced = true;
                            break;
                        }
                        state = -11;
                        break;
                    case -40:
                        // Codes at or above this bound go on to ChainStep04 without reaching the
                        // second loop.
                        if (code >= (ulong)veoinr.arofyh(688))
                        {
                            return ChainStep04.Evaluate(code, text, context, out message);
                        }
                        state = -5;
                        break;
                    case -39:
                        // XORing with the key can raise or lower the code, so the remainder below
                        // may differ from one taken without it.
                        code ^= (ulong)veoinr.arofyh(690);
                        reduced = true;
                        break;
                    default:
                        state = veoibk.mpgybj(43);
                        break;
                }
            }
            // Computed once, before the second loop, and only read by the hashing case.
            ulong remainder = code % (ulong)veoinr.arofyh(691);
            int step = veoinr.arofyh(1021);
            while (true)
            {
                // The start value and the key decide the first label; the default case resets step
                // to the start if the XOR lands on no label.
                step ^= veoinr.arofyh(111);
                switch (step)
                {
                    case 40:
                        // Sets the out message from the reduced code; a later forward overwrites
                        // it with ChainStep04's message.
                        message = string.Format(veoinq.arofye(18382), code);
                        step = 24;
                        break;
                    case 41:
                        step = 26;
                        break;
                    case 42:
                        // Hashes the formatted remainder; the hash is reused only by the length
                        // test.
                        hash = remainder.ToString(veoinq.arofye(18366)).GetHashCode();
                        step = 31;
                        break;
                    case 43:
                        message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
                        step = 30;
                        break;
                    case 44:
                        // Forwards to ChainStep04 when the hash text and suffix together reach the
                        // threshold length.
                        if (string.Concat(hash.ToString(), veoinq.arofye(18360)).Length >= veoinr.arofyh(3))
                        {
                            return ChainStep04.Evaluate(code, text, context, out message);
                        }
                        step = 27;
                        break;
                    case 45:
                        // Returns this step's own result, set by veoinr.arofyh(1).
                        return veoinr.arofyh(1) != 0;
                    default:
                        step = veoinr.arofyh(1021);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Fourth link, forwarding to ChainStep05; its first loop lists the threshold check first among
    /// its cases.
    /// </summary>
    internal static class ChainStep04
    {
        /// <summary>
        /// Follows the shared pattern. Forwarding checks come in both loops, so the chain can move
        /// on before or after the message is built.
        /// </summary>
        internal static bool Evaluate(ulong code, string text, veoilv context, out string message)
        {
            int hash = default;
            message = null;
            // Bounds the code with this step's modulus; note that later comparisons use
            // veoinr.arofyh(87) and (622), not neighbouring indices.
            code %= (ulong)veoinr.arofyh(692);
            bool reduced = false;
            int state = veoikz.iwwexy(22);
            while (!reduced)
            {
                state ^= veoinr.arofyh(19);
                switch (state)
                {
                    case -48:
                        // A large enough reduced code hands over to ChainStep05 at once.
                        if (code >= (ulong)veoinr.arofyh(693))
                        {
                            return ChainStep05.Evaluate(code, text, context, out message);
                        }
                        state = veoibm.iykfsl(36);
                        break;
                    case -47:
                        // Ends the first loop with the code unchanged when the residue reaches the
                        // bound.
                        if (code % (ulong)veoinr.arofyh(87) >= (ulong)veoinr.arofyh(18))
                        {
                            reduced = true;
                            break;
                        }
                        state = -8;
                        break;
                    case -46:
                        state = -7;
                        break;
                    case -45:
                        // Ends the first loop after XORing the code with this step's key.
                        code ^= (ulong)veoinr.arofyh(694);
                        reduced = true;
                        break;
                    default:
                        state = veoikz.iwwexy(22);
                        break;
                }
            }
            // The remainder for the hash uses veoinr.arofyh(622) as divisor.
            ulong remainder = code % (ulong)veoinr.arofyh(622);
            int step = veoilf.yrwhig(42);
            while (true)
            {
                step ^= veoinr.arofyh(43);
                switch (step)
                {
                    case -56:
                        // The message embeds the reduced code, after any XOR applied in the first
                        // loop.
                        message = string.Format(veoinq.arofye(18331), code);
                        step = -31;
                        break;
                    case -55:
                        // Produces the integer whose decimal length drives the forwarding test.
                        hash = remainder.ToString(veoinq.arofye(18314)).GetHashCode();
                        step = -26;
                        break;
                    case -54:
                        step = -25;
                        break;
                    case -53:
                        // Reaching the length threshold forwards everything to ChainStep05.
                        if (string.Concat(hash.ToString(), veoinq.arofye(18292)).Length >= veoinr.arofyh(3))
                        {
                            return ChainStep05.Evaluate(code, text, context, out message);
                        }
                        step = -27;
                        break;
                    case -52:
                        message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
                        step = veoilf.yrwhig(54);
                        break;
                    case -51:
                        // Own result when no forward happened.
                        return veoinr.arofyh(1) != 0;
                    default:
                        step = veoilf.yrwhig(42);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Fifth link, forwarding to ChainStep06 with the same two-phase structure.
    /// </summary>
    internal static class ChainStep05
    {
        /// <summary>
        /// As in the other links, text and context are untouched here and only passed on.
        /// </summary>
        internal static bool Evaluate(ulong code, string text, veoilv context, out string message)
        {
            int hash = default;
            message = null;
            // Narrows the code first; a zero modulus would throw before either loop starts.
            code %= (ulong)veoinr.arofyh(695);
            bool reduced = false;
            int state = veoibk.mpgybj(46);
            while (!reduced)
            {
                state ^= veoinr.arofyh(508);
                switch (state)
                {
                    case -55:
                        state = veoikz.iwwexy(13);
                        break;
                    case -54:
                        // The residue test and the threshold test use different divisors and
                        // bounds, so both are needed to settle the code.
                        if (code % (ulong)veoinr.arofyh(697) >= (ulong)veoinr.arofyh(17))
                        {
                            reduced = true;
                            break;
                        }
                        state = -6;
                        break;
                    case -53:
                        // At or above this bound, ChainStep06 decides the result.
                        if (code >= (ulong)veoinr.arofyh(696))
                        {
                            return ChainStep06.Evaluate(code, text, context, out message);
                        }
                        state = -4;
                        break;
                    case -52:
                        // This XOR key also appears elsewhere in the chain, so the value read from
                        // veoinr.arofyh(698) serves more than one step.
                        code ^= (ulong)veoinr.arofyh(698);
                        reduced = true;
                        break;
                    default:
                        state = veoibk.mpgybj(46);
                        break;
                }
            }
            // Derives the value that the hashing case turns into text.
            ulong remainder = code % (ulong)veoinr.arofyh(699);
            int step = veoikz.iwwexy(15);
            while (true)
            {
                step ^= veoinr.arofyh(1034);
                switch (step)
                {
                    case -55:
                        message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
                        step = -9;
                        break;
                    case -54:
                        // If this case runs before the hashing case, hash is still 0, and the
                        // length is 1 plus the suffix length.
                        if (string.Concat(hash.ToString(), veoinq.arofye(18263)).Length >= veoinr.arofyh(3))
                        {
                            return ChainStep06.Evaluate(code, text, context, out message);
                        }
                        step = -11;
                        break;
                    case -53:
                        // The format string comes from veoinq.arofye and is applied to the
                        // remainder before hashing.
                        hash = remainder.ToString(veoinq.arofye(18268)).GetHashCode();
                        step = -13;
                        break;
                    case -52:
                        // Builds the out message from the reduced code.
                        message = string.Format(veoinq.arofye(18270), code);
                        step = veoibk.mpgybj(33);
                        break;
                    case -51:
                        step = -12;
                        break;
                    case -50:
                        // Own result from veoinr.arofyh(1).
                        return veoinr.arofyh(1) != 0;
                    default:
                        step = veoikz.iwwexy(15);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Sixth link, forwarding to ChainStep07; its state labels are positive, but the XOR mechanism
    /// is the same.
    /// </summary>
    internal static class ChainStep06
    {
        /// <summary>
        /// Returns ChainStep07's answer on a forward, or its own boolean otherwise.
        /// </summary>
        internal static bool Evaluate(ulong code, string text, veoilv context, out string message)
        {
            int hash = default;
            message = null;
            // Bounds the code before the first loop's tests.
            code %= (ulong)veoinr.arofyh(700);
            bool reduced = false;
            int state = veoinr.arofyh(3);
            while (!reduced)
            {
                state ^= veoinr.arofyh(1061);
                switch (state)
                {
                    case 40:
                        // A residue at or above the bound keeps the code as reduced.
                        if (code % (ulong)veoinr.arofyh(701) >= (ulong)veoinr.arofyh(2))
                        {
                            reduced = true;
                            break;
                        }
                        state = 1;
                        break;
                    case 41:
                        // The threshold here reads veoinr.arofyh(698), the same index ChainStep05
                        // uses as its XOR key.
                        if (code >= (ulong)veoinr.arofyh(698))
                        {
                            return ChainStep07.Evaluate(code, text, context, out message);
                        }
                        state = 2;
                        break;
                    case 42:
                        state = 0;
                        break;
                    case 43:
                        // XOR exit: the remainder and message below use the altered code.
                        code ^= (ulong)veoinr.arofyh(702);
                        reduced = true;
                        break;
                    default:
                        state = veoinr.arofyh(3);
                        break;
                }
            }
            // The divisor for the hash input.
            ulong remainder = code % (ulong)veoinr.arofyh(703);
            int step = veoilf.yrwhig(42);
            while (true)
            {
                step ^= veoinr.arofyh(348);
                switch (step)
                {
                    case -47:
                        // The joined hash text and suffix length decides the forward to
                        // ChainStep07.
                        if (string.Concat(hash.ToString(), veoinq.arofye(18211)).Length >= veoinr.arofyh(3))
                        {
                            return ChainStep07.Evaluate(code, text, context, out message);
                        }
                        step = -27;
                        break;
                    case -46:
                        step = -30;
                        break;
                    case -45:
                        message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
                        step = -26;
                        break;
                    case -44:
                        // Hashes the formatted remainder; the result depends on the runtime's
                        // string hashing.
                        hash = remainder.ToString(veoinq.arofye(18217)).GetHashCode();
                        step = -31;
                        break;
                    case -43:
                        // Writes the out message with the reduced code.
                        message = string.Format(veoinq.arofye(18219), code);
                        step = veoikz.iwwexy(24);
                        break;
                    case -42:
                        // Own result of this step.
                        return veoinr.arofyh(1) != 0;
                    default:
                        step = veoilf.yrwhig(42);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Seventh link, forwarding to ChainStep08.
    /// </summary>
    internal static class ChainStep07
    {
        /// <summary>
        /// Same pattern: narrow, settle, hash, then forward or return.
        /// </summary>
        internal static bool Evaluate(ulong code, string text, veoilv context, out string message)
        {
            int hash = default;
            message = null;
            // Bounds the code for every later test.
            code %= (ulong)veoinr.arofyh(704);
            bool reduced = false;
            int state = veoinr.arofyh(1062);
            while (!reduced)
            {
                state ^= veoinr.arofyh(51);
                switch (state)
                {
                    case 50:
                        // At or above the threshold, ChainStep08 takes over immediately.
                        if (code >= (ulong)veoinr.arofyh(705))
                        {
                            return ChainStep08.Evaluate(code, text, context, out message);
                        }
                        state = 28;
                        break;
                    case 51:
                        state = 27;
                        break;
                    case 52:
                        // Keeps the code when its residue reaches the bound.
                        if (code % (ulong)veoinr.arofyh(706) >= (ulong)veoinr.arofyh(37))
                        {
                            reduced = true;
                            break;
                        }
                        state = 29;
                        break;
                    case 53:
                        // Alternative settlement through XOR with this step's key.
                        code ^= (ulong)veoinr.arofyh(707);
                        reduced = true;
                        break;
                    default:
                        state = veoinr.arofyh(1062);
                        break;
                }
            }
            // Remainder for hashing only.
            ulong remainder = code % (ulong)veoinr.arofyh(708);
            int step = veoikz.iwwexy(11);
            while (true)
            {
                step ^= veoinr.arofyh(1061);
                switch (step)
                {
                    case -46:
                        message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
                        step = -3;
                        break;
                    case -45:
                        // Formats and hashes the remainder; the next state is computed by a helper
                        // call instead of a literal.
                        hash = remainder.ToString(veoinq.arofye(18172)).GetHashCode();
                        step = veoibk.mpgybj(35);
                        break;
                    case -44:
                        step = -2;
                        break;
                    case -43:
                        // Fills the out message from the reduced code.
                        message = string.Format(veoinq.arofye(18174), code);
                        step = -8;
                        break;
                    case -42:
                        // Forwards to ChainStep08 when the length check passes.
                        if (string.Concat(hash.ToString(), veoinq.arofye(18153)).Length >= veoinr.arofyh(3))
                        {
                            return ChainStep08.Evaluate(code, text, context, out message);
                        }
                        step = -1;
                        break;
                    case -41:
                        // Own result.
                        return veoinr.arofyh(1) != 0;
                    default:
                        step = veoikz.iwwexy(11);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Eighth link, forwarding to ChainStep09.
    /// </summary>
    internal static class ChainStep08
    {
        /// <summary>
        /// Same two-loop contract, with message null until formatted or forwarded.
        /// </summary>
        internal static bool Evaluate(ulong code, string text, veoilv context, out string message)
        {
            int hash = default;
            message = null;
            // Bounds the code first.
            code %= (ulong)veoinr.arofyh(709);
            bool reduced = false;
            int state = veoinr.arofyh(460);
            while (!reduced)
            {
                state ^= veoinr.arofyh(787);
                switch (state)
                {
                    case 39:
                        state = veoinr.arofyh(277);
                        break;
                    case 40:
                        // Residue test with divisor veoinr.arofyh(639); reaching the bound keeps
                        // the code.
                        if (code % (ulong)veoinr.arofyh(639) >= (ulong)veoinr.arofyh(17))
                        {
                            reduced = true;
                            break;
                        }
                        state = 30;
                        break;
                    case 41:
                        // Large codes move on to ChainStep09.
                        if (code >= (ulong)veoinr.arofyh(710))
                        {
                            return ChainStep09.Evaluate(code, text, context, out message);
                        }
                        state = 28;
                        break;
                    case 42:
                        // XOR settlement.
                        code ^= (ulong)veoinr.arofyh(711);
                        reduced = true;
                        break;
                    default:
                        state = veoinr.arofyh(460);
                        break;
                }
            }
            // The hash input is the code modulo veoinr.arofyh(602).
            ulong remainder = code % (ulong)veoinr.arofyh(602);
            int step = veoinr.arofyh(0);
            while (true)
            {
                step ^= veoinr.arofyh(293);
                switch (step)
                {
                    case 51:
                        // Sets the message from the reduced code.
                        message = string.Format(veoinq.arofye(18120), code);
                        step = 3;
                        break;
                    case 52:
                        message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
                        step = 15;
                        break;
                    case 53:
                        step = 2;
                        break;
                    case 54:
                        // Hashes the formatted remainder; the next state comes from
                        // veoinr.arofyh(1).
                        hash = remainder.ToString(veoinq.arofye(18104)).GetHashCode();
                        step = veoinr.arofyh(1);
                        break;
                    case 55:
                        // The length test decides whether ChainStep09 runs.
                        if (string.Concat(hash.ToString(), veoinq.arofye(18106)).Length >= veoinr.arofyh(3))
                        {
                            return ChainStep09.Evaluate(code, text, context, out message);
                        }
                        step = 4;
                        break;
                    case 56:
                        // Own result.
                        return veoinr.arofyh(1) != 0;
                    default:
                        step = veoinr.arofyh(0);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Ninth link, forwarding to ChainStep10.
    /// </summary>
    internal static class ChainStep09
    {
        /// <summary>
        /// Same flow as the earlier steps.
        /// </summary>
        internal static bool Evaluate(ulong code, string text, veoilv context, out string message)
        {
            int hash = default;
            message = null;
            // Narrows the code.
            code %= (ulong)veoinr.arofyh(712);
            bool reduced = false;
            int state = veoily.tsimdr(49);
            while (!reduced)
            {
                state ^= veoinr.arofyh(111);
                switch (state)
                {
                    case -41:
                        state = -28;
                        break;
                    case -40:
                        // Forwards at or above the threshold.
                        if (code >= (ulong)veoinr.arofyh(713))
                        {
                            return ChainStep10.Evaluate(code, text, context, out message);
                        }
                        state = -22;
                        break;
                    case -39:
                        // Keeps the code when the residue reaches the bound.
                        if (code % (ulong)veoinr.arofyh(714) >= (ulong)veoinr.arofyh(12))
                        {
                            reduced = true;
                            break;
                        }
                        state = -23;
                        break;
                    case -38:
                        // XOR settlement.
                        code ^= (ulong)veoinr.arofyh(715);
                        reduced = true;
                        break;
                    default:
                        state = veoily.tsimdr(49);
                        break;
                }
            }
            // Remainder for the hash.
            ulong remainder = code % (ulong)veoinr.arofyh(716);
            int step = veoikz.iwwexy(24);
            while (true)
            {
                step ^= veoinr.arofyh(499);
                switch (step)
                {
                    case -50:
                        step = -30;
                        break;
                    case -49:
                        // Hashes the formatted remainder.
                        hash = remainder.ToString(veoinq.arofye(18053)).GetHashCode();
                        step = -2;
                        break;
                    case -48:
                        // Builds the message.
                        message = string.Format(veoinq.arofye(18055), code);
                        step = -3;
                        break;
                    case -47:
                        message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
                        step = veoikz.iwwexy(13);
                        break;
                    case -46:
                        // A long enough hash text forwards to ChainStep10.
                        if (string.Concat(hash.ToString(), veoinq.arofye(18039)).Length >= veoinr.arofyh(3))
                        {
                            return ChainStep10.Evaluate(code, text, context, out message);
                        }
                        step = -4;
                        break;
                    case -45:
                        // Own result.
                        return veoinr.arofyh(1) != 0;
                    default:
                        step = veoikz.iwwexy(24);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Tenth link, forwarding to ChainStep11.
    /// </summary>
    internal static class ChainStep10
    {
        /// <summary>
        /// Follows the shared pattern.
        /// </summary>
        internal static bool Evaluate(ulong code, string text, veoilv context, out string message)
        {
            int hash = default;
            message = null;
            // Bounds the code.
            code %= (ulong)veoinr.arofyh(717);
            bool reduced = false;
            int state = veoikz.iwwexy(27);
            while (!reduced)
            {
                state ^= veoinr.arofyh(499);
                switch (state)
                {
                    case -56:
                        // Residue check that keeps the code when met.
                        if (code % (ulong)veoinr.arofyh(719) >= (ulong)veoinr.arofyh(2))
                        {
                            reduced = true;
                            break;
                        }
                        state = -25;
                        break;
                    case -55:
                        // Forwards large codes to ChainStep11.
                        if (code >= (ulong)veoinr.arofyh(718))
                        {
                            return ChainStep11.Evaluate(code, text, context, out message);
                        }
                        state = veoilf.yrwhig(42);
                        break;
                    case -54:
                        state = -26;
                        break;
                    case -53:
                        // XOR key read from veoinr.arofyh(451), outside the run of indices the
                        // other steps use.
                        code ^= (ulong)veoinr.arofyh(451);
                        reduced = true;
                        break;
                    default:
                        state = veoikz.iwwexy(27);
                        break;
                }
            }
            // Remainder for hashing.
            ulong remainder = code % (ulong)veoinr.arofyh(720);
            int step = veoinr.arofyh(36);
            while (true)
            {
                step ^= veoinr.arofyh(1066);
                switch (step)
                {
                    case 53:
                        // Hash of the formatted remainder.
                        hash = remainder.ToString(veoinq.arofye(18007)).GetHashCode();
                        step = 14;
                        break;
                    case 54:
                        // Length test that can forward to ChainStep11.
                        if (string.Concat(hash.ToString(), veoinq.arofye(18001)).Length >= veoinr.arofyh(3))
                        {
                            return ChainStep11.Evaluate(code, text, context, out message);
                        }
                        step = 0;
                        break;
                    case 55:
                        message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
                        step = 2;
                        break;
                    case 56:
                        // Builds the message.
                        message = string.Format(veoinq.arofye(18014), code);
                        step = 15;
                        break;
                    case 57:
                        step = 1;
                        break;
                    case 58:
                        // Own result.
                        return veoinr.arofyh(1) != 0;
                    default:
                        step = veoinr.arofyh(36);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Eleventh link, forwarding to ChainStep12.
    /// </summary>
    internal static class ChainStep11
    {
        /// <summary>
        /// Same contract as the other links.
        /// </summary>
        internal static bool Evaluate(ulong code, string text, veoilv context, out string message)
        {
            int hash = default;
            message = null;
            // Bounds the code.
            code %= (ulong)veoinr.arofyh(721);
            bool reduced = false;
            int state = veoinr.arofyh(3);
            while (!reduced)
            {
                state ^= veoinr.arofyh(1064);
                switch (state)
                {
                    case 54:
                        // Forwards at or above the threshold.
                        if (code >= (ulong)veoinr.arofyh(722))
                        {
                            return ChainStep12.Evaluate(code, text, context, out message);
                        }
                        state = 13;
                        break;
                    case 55:
                        state = veoinr.arofyh(4);
                        break;
                    case 56:
                        // Residue check.
                        if (code % (ulong)veoinr.arofyh(723) >= (ulong)veoinr.arofyh(16))
                        {
                            reduced = true;
                            break;
                        }
                        state = 12;
                        break;
                    case 57:
                        // XOR settlement.
                        code ^= (ulong)veoinr.arofyh(724);
                        reduced = true;
                        break;
                    default:
                        state = veoinr.arofyh(3);
                        break;
                }
            }
            // Remainder for the hash.
            ulong remainder = code % (ulong)veoinr.arofyh(725);
            int step = veoibm.iykfsl(36);
            while (true)
            {
                step ^= veoinr.arofyh(517);
                switch (step)
                {
                    case -48:
                        message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
                        step = -4;
                        break;
                    case -47:
                        // Length test forwarding to ChainStep12.
                        if (string.Concat(hash.ToString(), veoinq.arofye(18202)).Length >= veoinr.arofyh(3))
                        {
                            return ChainStep12.Evaluate(code, text, context, out message);
                        }
                        step = -5;
                        break;
                    case -46:
                        // Builds the message.
                        message = string.Format(veoinq.arofye(18179), code);
                        step = -7;
                        break;
                    case -45:
                        // Hashes the remainder.
                        hash = remainder.ToString(veoinq.arofye(18162)).GetHashCode();
                        step = -8;
                        break;
                    case -44:
                        step = veoibk.mpgybj(46);
                        break;
                    case -43:
                        // Own result.
                        return veoinr.arofyh(1) != 0;
                    default:
                        step = veoibm.iykfsl(36);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Twelfth link, forwarding to ChainStep13.
    /// </summary>
    internal static class ChainStep12
    {
        /// <summary>
        /// Same pattern as the rest of the chain.
        /// </summary>
        internal static bool Evaluate(ulong code, string text, veoilv context, out string message)
        {
            int hash = default;
            message = null;
            // Bounds the code.
            code %= (ulong)veoinr.arofyh(726);
            bool reduced = false;
            int state = veoinr.arofyh(3);
            while (!reduced)
            {
                state ^= veoinr.arofyh(293);
                switch (state)
                {
                    case 51:
                        // Residue check.
                        if (code % (ulong)veoinr.arofyh(728) >= (ulong)veoinr.arofyh(14))
                        {
                            reduced = true;
                            break;
                        }
                        state = 1;
                        break;
                    case 52:
                        // Forwards large codes to ChainStep13.
                        if (code >= (ulong)veoinr.arofyh(727))
                        {
                            return ChainStep13.Evaluate(code, text, context, out message);
                        }
                        state = veoinr.arofyh(13);
                        break;
                    case 53:
                        state = 2;
                        break;
                    case 54:
                        // XOR settlement.
                        code ^= (ulong)veoinr.arofyh(729);
                        reduced = true;
                        break;
                    default:
                        state = veoinr.arofyh(3);
                        break;
                }
            }
            // The hash divisor reads veoinr.arofyh(460), an index ChainStep08 uses as a start
            // state.
            ulong remainder = code % (ulong)veoinr.arofyh(460);
            int step = veoinr.arofyh(13);
            while (true)
            {
                step ^= veoinr.arofyh(25);
                switch (step)
                {
                    case 40:
                        message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
                        step = 3;
                        break;
                    case 41:
                        // Length test forwarding to ChainStep13.
                        if (string.Concat(hash.ToString(), veoinq.arofye(18134)).Length >= veoinr.arofyh(3))
                        {
                            return ChainStep13.Evaluate(code, text, context, out message);
                        }
                        step = veoinr.arofyh(14);
                        break;
                    case 42:
                        // Hashes the remainder.
                        hash = remainder.ToString(veoinq.arofye(18143)).GetHashCode();
                        step = 7;
                        break;
                    case 43:
                        // Builds the message.
                        message = string.Format(veoinq.arofye(18137), code);
                        step = 6;
                        break;
                    case 44:
                        step = 2;
                        break;
                    case 45:
                        // Own result.
                        return veoinr.arofyh(1) != 0;
                    default:
                        step = veoinr.arofyh(13);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Last link. Its forwards go to veoihl.tkgjsd instead of another ChainStep class, with the
    /// same four arguments.
    /// </summary>
    internal static class ChainStep13
    {
        /// <summary>
        /// Ends the chain. Forwarding here returns whatever veoihl.tkgjsd returns, and message
        /// comes from that call.
        /// </summary>
        internal static bool Evaluate(ulong code, string text, veoilv context, out string message)
        {
            int hash = default;
            message = null;
            // Bounds the code one last time.
            code %= (ulong)veoinr.arofyh(730);
            bool reduced = false;
            int state = veoinr.arofyh(1);
            while (!reduced)
            {
                state ^= veoinr.arofyh(1066);
                switch (state)
                {
                    case 54:
                        state = veoinr.arofyh(1063);
                        break;
                    case 55:
                        // The residue test uses veoinr.arofyh(471) as its divisor.
                        if (code % (ulong)veoinr.arofyh(471) >= (ulong)veoinr.arofyh(2))
                        {
                            reduced = true;
                            break;
                        }
                        state = 1;
                        break;
                    case 56:
                        // At or above this threshold, the code, text and context go to
                        // veoihl.tkgjsd.
                        if (code >= (ulong)veoinr.arofyh(731))
                        {
                            return veoihl.tkgjsd(code, text, context, out message);
                        }
                        state = 15;
                        break;
                    case 57:
                        // XOR settlement.
                        code ^= (ulong)veoinr.arofyh(732);
                        reduced = true;
                        break;
                    default:
                        state = veoinr.arofyh(1);
                        break;
                }
            }
            // Remainder for the hash.
            ulong remainder = code % (ulong)veoinr.arofyh(486);
            int step = veoinr.arofyh(1);
            while (true)
            {
                step ^= veoinr.arofyh(1034);
                switch (step)
                {
                    case 55:
                        message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
                        step = 5;
                        break;
                    case 56:
                        step = 1;
                        break;
                    case 57:
                        // Hashes the formatted remainder.
                        hash = remainder.ToString(veoinq.arofye(18083)).GetHashCode();
                        step = veoinr.arofyh(3);
                        break;
                    case 58:
                        // Passing this length test also hands over to veoihl.tkgjsd.
                        if (string.Concat(hash.ToString(), veoinq.arofye(18093)).Length >= veoinr.arofyh(3))
                        {
                            return veoihl.tkgjsd(code, text, context, out message);
                        }
                        step = 2;
                        break;
                    case 59:
                        // Builds the out message from the reduced code.
                        message = string.Format(veoinq.arofye(18090), code);
                        step = 14;
                        break;
                    case 60:
                        // Own result when nothing forwarded.
                        return veoinr.arofyh(1) != 0;
                    default:
                        step = veoinr.arofyh(1);
                        break;
                }
            }
        }
    }
}
