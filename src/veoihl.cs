/*
 * Passes a licenseKey string and a veoilv value through two fixed chains of static methods. The
 * bool chain runs veoihl, veoihm, veoihn, veoiho, veoihp and veoihq, then veoihr, which either
 * answers from its own static flag or defers to veoikk.pyfuwo. The void chain is entered through
 * veoihs and runs veoiht to veoihz, ending in veoiia.sggywd. Each link other than veoihr reduces
 * the seed it is given, walks two XOR-keyed state machines, and then either stops or forwards the
 * same key, product and reduced seed to the next link. The only state kept between calls is the
 * veoihr flag.
 */
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// First link of the bool chain; its only member is tkgjsd.
    /// </summary>
    internal static class veoihl
    {
        /// <summary>
        /// Returns a bool and an out message. The result comes from one of three places:
        /// veoihm.qkswpm when the first state machine takes its seed-threshold exit, a constant
        /// built from veoinr.arofyh(1) when the second machine reaches its return case, or
        /// veoihm.qkswpm again when the second machine ends by break. licenseKey and product are
        /// never read here; they are only forwarded.
        /// </summary>
        internal static bool tkgjsd(ulong seed, string licenseKey, veoilv product, out string message)
        {
            // hash is written only by the remainder case of the second machine, so the length
            // check sees 0 (text "0") if that case has not run yet.
            int hash = 0;
            // message is an out parameter and must be assigned before any return; it stays null
            // unless the format case or a later link sets it.
            message = null;
            // The (long) then (ulong) cast means a negative int from veoinr.arofyh becomes a very
            // large divisor rather than a negative one, and a zero divisor would throw
            // DivideByZeroException.
            seed = seed % (ulong)(long)veoinr.arofyh(733);
            // The default case resets state to this same value, so an unmatched state restarts the
            // sequence instead of failing.
            int state = veoinr.arofyh(18);
            bool mixSeed = false;
            // Each turn XORs state with a fixed key and switches on the result. A case that
            // assigns state and continues chooses the next turn's pre-XOR value; a case that
            // breaks out of the switch reaches the trailing break and ends the loop.
            while (true)
            {
                state ^= veoinr.arofyh(1066);
                switch (state)
                {
                    case 49:
                        {
                            // Leaves the loop with mixSeed still false when the seed's remainder
                            // meets the threshold; otherwise moves to another state.
                            if (seed % (ulong)(long)veoinr.arofyh(735) >= (ulong)(long)veoinr.arofyh(17))
                                break;
                            state = 12;
                            continue;
                        }
                    case 50:
                        {
                            // Seed-threshold exit: a reduced seed at or above this bound skips the
                            // rest of this method, and the bool and message come entirely from
                            // veoihm.qkswpm.
                            if (seed >= (ulong)(long)veoinr.arofyh(734))
                                return veoihm.qkswpm(seed, licenseKey, product, out message);
                            state = veoinr.arofyh(17);
                            continue;
                        }
                    case 51:
                        {
                            // Transition only; it has no side effect.
                            state = 11;
                            continue;
                        }
                    case 52:
                        {
                            // This is the only case that sets mixSeed, and it then leaves the
                            // loop, so the XOR after the loop runs exactly when the loop ended
                            // here.
                            mixSeed = true;
                        }
                        break;
                    default:
                        {
                            // If the XOR sequence never reaches a break or a return, this loop
                            // does not end.
                            state = veoinr.arofyh(18);
                            continue;
                        }
                }

                // Reached only after a case breaks out of the switch, because every other path
                // uses continue or return.
                break;
            }

            // Both paths take the same remainder afterwards; only the mixSeed path first XORs the
            // seed with a fixed value.
            if (mixSeed)
                seed = seed ^ (ulong)veoinr.arofyh(736);
            // remainder is read only when it is formatted into hash.
            ulong remainder = seed % (ulong)(long)veoinr.arofyh(737);
            // The second machine starts from its own value and uses a different XOR key. Its cases
            // format the message, compute hash, test a string length and may return a constant.
            int step = veoinr.arofyh(31);
            while (true)
            {
                step ^= veoinr.arofyh(51);
                switch (step)
                {
                    case 56:
                        {
                            // Concatenates the decimal text of hash with a fixed string and counts
                            // its characters through LINQ, which here equals the string's Length.
                            // When the count reaches the threshold, the loop ends and control
                            // falls through to the forwarding call.
                            if ((hash.ToString() + veoinq.arofye(18044)).ToArray().Count() >= veoinr.arofyh(3))
                                break;

                            step = 18;
                            continue;
                        }
                    case 57:
                        {
                            message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
                            step = 21;
                            continue;
                        }
                    case 58:
                        {
                            // Sets the out message from a format string whose only argument is the
                            // reduced, possibly XOR-mixed seed.
                            message = string.Format(veoinq.arofye(18021), seed);
                            step = veoinr.arofyh(5);
                            continue;
                        }
                    case 59:
                        {
                            step = 19;
                            continue;
                        }
                    case 60:
                        {
                            // hash is the string hash of remainder formatted with a fixed format
                            // string; on .NET Core string hashes are randomised per process, so
                            // this value differs between runs.
                            hash = remainder.ToString(veoinq.arofye(18005)).GetHashCode();
                            step = 16;
                            continue;
                        }
                    case 61:
                        {
                            // Returns without calling the next link, so message keeps whatever the
                            // format case assigned, or null if that case never ran.
                            return veoinr.arofyh(1) != 0;
                        }
                    default:
                        {
                            step = veoinr.arofyh(31);
                            continue;
                        }
                }

                // Ending by break rather than by the return case sends control to the forwarding
                // call below.
                break;
            }
            // qkswpm assigns message itself before returning, so any text formatted above is
            // replaced on this path.
            return veoihm.qkswpm(seed, licenseKey, product, out message);
        }
    }


    /// <summary>
    /// Second link of the bool chain; same two-machine layout as veoihl, with different divisors
    /// and keys.
    /// </summary>
    internal static class veoihm
    {
        /// <summary>
        /// Takes the seed already reduced by tkgjsd and reduces it again. It returns either
        /// qkswpm's own constant or whatever veoihn.ccaycz returns.
        /// </summary>
        internal static bool qkswpm(ulong seed, string licenseKey, veoilv product, out string message)
        {
            int hash = 0;
            message = null;
            seed = seed % (ulong)(long)veoinr.arofyh(738);
            // The initial state comes from veoibk.mpgybj, not veoinr.arofyh. The cases are
            // negative, so only XOR results below zero can reach anything but the default.
            int state = veoibk.mpgybj(46);
            bool mixSeed = false;
            while (true)
            {
                state ^= veoinr.arofyh(51);
                switch (state)
                {
                    case -44:
                        {
                            // Breaking here leaves mixSeed false, so the remainder below uses the
                            // seed unmixed.
                            if (seed % (ulong)(long)veoinr.arofyh(740) >= (ulong)(long)veoinr.arofyh(4))
                                break;
                            state = -1;
                            continue;
                        }
                    case -43:
                        {
                            // At or above this bound the call goes straight to veoihn.ccaycz with
                            // the seed reduced but not mixed.
                            if (seed >= (ulong)(long)veoinr.arofyh(739))
                                return veoihn.ccaycz(seed, licenseKey, product, out message);
                            state = -4;
                            continue;
                        }
                    case -42:
                        {
                            state = -2;
                            continue;
                        }
                    case -41:
                        {
                            // The sole setter of mixSeed, followed by a break out of the loop.
                            mixSeed = true;
                        }
                        break;
                    default:
                        {
                            state = veoibk.mpgybj(46);
                            continue;
                        }
                }

                break;
            }

            if (mixSeed)
                seed = seed ^ (ulong)veoinr.arofyh(741);
            ulong remainder = seed % (ulong)(long)veoinr.arofyh(742);
            // Starting value from veoikz.iwwexy, XORed each turn with veoinr.arofyh(19).
            int step = veoikz.iwwexy(10);
            while (true)
            {
                step ^= veoinr.arofyh(19);
                switch (step)
                {
                    case -44:
                        {
                            step = -1;
                            continue;
                        }
                    case -43:
                        {
                            // The out message is built from the seed, not from licenseKey or
                            // product.
                            message = string.Format(veoinq.arofye(17999), seed);
                            step = veoibk.mpgybj(46);
                            continue;
                        }
                    case -42:
                        {
                            message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
                            step = -14;
                            continue;
                        }
                    case -41:
                        // Same length test as the other links, with a different fixed suffix;
                        // reaching the threshold ends the loop and leads to the forwarding call.
                        if ((hash.ToString() + veoinq.arofye(17982)).ToArray().Count() >= veoinr.arofyh(3))
                            break;

                        step = -2;
                        continue;

                    case -40:
                        {
                            // Writes hash from remainder; the length test reads it only when it
                            // runs after this case.
                            hash = remainder.ToString(veoinq.arofye(17959)).GetHashCode();
                            step = -4;
                            continue;
                        }
                    case -39:
                        {
                            // Constant result; the chain stops here and ccaycz is not called.
                            return veoinr.arofyh(1) != 0;
                        }
                    default:
                        {
                            step = veoikz.iwwexy(10);
                            continue;
                        }
                }

                break;
            }
            // Fallback path: the reduced seed and the unchanged key and product move on to ccaycz.
            return veoihn.ccaycz(seed, licenseKey, product, out message);
        }
    }


    /// <summary>
    /// Third link of the bool chain.
    /// </summary>
    internal static class veoihn
    {
        /// <summary>
        /// Same contract as the previous links: the bool and message come either from a constant
        /// here or from veoiho.xgaecu.
        /// </summary>
        internal static bool ccaycz(ulong seed, string licenseKey, veoilv product, out string message)
        {
            int hash = 0;
            message = null;
            // Reduces with a divisor of its own, so a seed below this bound passes through
            // unchanged; for example, a seed of 5 with any larger divisor stays 5.
            seed = seed % (ulong)(long)veoinr.arofyh(743);
            int state = veoinr.arofyh(6);
            bool mixSeed = false;
            while (true)
            {
                // Keyed with veoinr.arofyh(1034); the cases are 45 to 48.
                state ^= veoinr.arofyh(1034);
                switch (state)
                {
                    case 45:
                        {
                            // Remainder test; when it holds, the loop ends without mixing.
                            if (seed % (ulong)(long)veoinr.arofyh(745) >= (ulong)(long)veoinr.arofyh(3))
                                break;
                            state = 9;
                            continue;
                        }
                    case 46:
                        {
                            // Early hand-off to veoiho.xgaecu that skips both the mix and the
                            // second machine.
                            if (seed >= (ulong)(long)veoinr.arofyh(744))
                                return veoiho.xgaecu(seed, licenseKey, product, out message);
                            state = 20;
                            continue;
                        }
                    case 47:
                        {
                            state = veoinr.arofyh(53);
                            continue;
                        }
                    case 48:
                        {
                            // Marks the seed for the XOR that follows the loop.
                            mixSeed = true;
                        }
                        break;
                    default:
                        {
                            state = veoinr.arofyh(6);
                            continue;
                        }
                }

                break;
            }

            if (mixSeed)
                seed = seed ^ (ulong)veoinr.arofyh(746);
            // The same seed value is used for remainder here and is what the forwarding call
            // passes on.
            ulong remainder = seed % (ulong)(long)veoinr.arofyh(747);
            int step = veoinr.arofyh(5);
            while (true)
            {
                // Keyed with veoinr.arofyh(43); the cases run from 57 to 62.
                step ^= veoinr.arofyh(43);
                switch (step)
                {
                    case 57:
                        {
                            message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
                            step = 19;
                            continue;
                        }
                    case 58:
                        {
                            // Only assignment of message in this method.
                            message = string.Format(veoinq.arofye(17947), seed);
                            step = veoinr.arofyh(31);
                            continue;
                        }
                    case 59:
                        if ((hash.ToString() + veoinq.arofye(17928)).ToArray().Count() >= veoinr.arofyh(3))
                            break;

                        step = 23;
                        continue;

                    case 60:
                        {
                            // The format string is fixed, so the same remainder always yields the
                            // same text before hashing.
                            hash = remainder.ToString(veoinq.arofye(17905)).GetHashCode();
                            step = 22;
                            continue;
                        }
                    case 61:
                        {
                            step = 16;
                            continue;
                        }
                    case 62:
                        {
                            // Stops the chain with a constant; message is null or the text
                            // formatted by the earlier case.
                            return veoinr.arofyh(1) != 0;
                        }
                    default:
                        {
                            step = veoinr.arofyh(5);
                            continue;
                        }
                }

                break;
            }
            // Default route onward to veoiho.
            return veoiho.xgaecu(seed, licenseKey, product, out message);
        }
    }


    /// <summary>
    /// Fourth link of the bool chain.
    /// </summary>
    internal static class veoiho
    {
        /// <summary>
        /// Either returns a constant or hands the reduced seed, key and product to veoihp.abrxoh.
        /// </summary>
        internal static bool xgaecu(ulong seed, string licenseKey, veoilv product, out string message)
        {
            int hash = 0;
            message = null;
            seed = seed % (ulong)(long)veoinr.arofyh(748);
            // In this link the threshold exit is case -44 and the remainder test is case -43; the
            // order of cases does not matter, only the XOR results.
            int state = veoikz.iwwexy(13);
            bool mixSeed = false;
            while (true)
            {
                state ^= veoinr.arofyh(19);
                switch (state)
                {
                    case -44:
                        {
                            // A seed at or above this bound goes on to abrxoh at once.
                            if (seed >= (ulong)(long)veoinr.arofyh(749))
                                return veoihp.abrxoh(seed, licenseKey, product, out message);
                            state = -2;
                            continue;
                        }
                    case -43:
                        {
                            // Otherwise the remainder decides whether the loop ends here, unmixed,
                            // or moves to another state.
                            if (seed % (ulong)(long)veoinr.arofyh(750) >= (ulong)(long)veoinr.arofyh(13))
                                break;
                            state = -4;
                            continue;
                        }
                    case -42:
                        {
                            state = veoibk.mpgybj(46);
                            continue;
                        }
                    case -41:
                        {
                            // The mixSeed flag set here is read only once, after the loop.
                            mixSeed = true;
                        }
                        break;
                    default:
                        {
                            state = veoikz.iwwexy(13);
                            continue;
                        }
                }

                break;
            }

            if (mixSeed)
                seed = seed ^ (ulong)veoinr.arofyh(751);
            // The divisor is taken from index 408 of veoinr.arofyh, and the result is used only
            // for hashing.
            ulong remainder = seed % (ulong)(long)veoinr.arofyh(408);
            // Starts from veoikz.iwwexy(11) and is XORed with veoinr.arofyh(51).
            int step = veoikz.iwwexy(11);
            while (true)
            {
                step ^= veoinr.arofyh(51);
                switch (step)
                {
                    case -49:
                        {
                            message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
                            step = -4;
                            continue;
                        }
                    case -48:
                        {
                            // A break here skips the return case and leads to the forwarding call.
                            if ((hash.ToString() + veoinq.arofye(17873)).ToArray().Count() >= veoinr.arofyh(3))
                                break;

                            step = -5;
                            continue;
                        }
                    case -47:
                        {
                            // hash is the GetHashCode of remainder's formatted text.
                            hash = remainder.ToString(veoinq.arofye(17881)).GetHashCode();
                            step = veoibm.iykfsl(12);
                            continue;
                        }
                    case -46:
                        {
                            step = -6;
                            continue;
                        }
                    case -45:
                        {
                            // The message text depends only on the reduced seed.
                            message = string.Format(veoinq.arofye(17883), seed);
                            step = -25;
                            continue;
                        }
                    case -44:
                        {
                            // Constant exit of this link.
                            return veoinr.arofyh(1) != 0;
                        }
                    default:
                        {
                            step = veoikz.iwwexy(11);
                            continue;
                        }
                }

                break;
            }
            // Hands on to abrxoh.
            return veoihp.abrxoh(seed, licenseKey, product, out message);
        }
    }


    /// <summary>
    /// Fifth link of the bool chain.
    /// </summary>
    internal static class veoihp
    {
        /// <summary>
        /// Returns a constant or the result of veoihq.rgahuo for the same key and product.
        /// </summary>
        internal static bool abrxoh(ulong seed, string licenseKey, veoilv product, out string message)
        {
            int hash = 0;
            message = null;
            seed = seed % (ulong)(long)veoinr.arofyh(752);
            // The state machine is keyed with veoinr.arofyh(499) and starts from
            // veoinr.arofyh(475).
            int state = veoinr.arofyh(475);
            bool mixSeed = false;
            while (true)
            {
                state ^= veoinr.arofyh(499);
                switch (state)
                {
                    case 57:
                        {
                            // Threshold exit to veoihq.rgahuo, taken before any mixing.
                            if (seed >= (ulong)(long)veoinr.arofyh(753))
                                return veoihq.rgahuo(seed, licenseKey, product, out message);
                            state = 23;
                            continue;
                        }
                    case 58:
                        {
                            state = veoinr.arofyh(53);
                            continue;
                        }
                    case 59:
                        {
                            // The remainder test uses index 282 of veoinr.arofyh as its divisor.
                            if (seed % (ulong)(long)veoinr.arofyh(282) >= (ulong)(long)veoinr.arofyh(4))
                                break;
                            state = 16;
                            continue;
                        }
                    case 60:
                        {
                            // Marks the seed for mixing; the loop then ends.
                            mixSeed = true;
                        }
                        break;
                    default:
                        {
                            state = veoinr.arofyh(475);
                            continue;
                        }
                }

                break;
            }

            if (mixSeed)
                seed = seed ^ (ulong)veoinr.arofyh(754);
            // Remainder feeds only the hash case.
            ulong remainder = seed % (ulong)(long)veoinr.arofyh(287);
            int step = veoinr.arofyh(17);
            while (true)
            {
                step ^= veoinr.arofyh(1034);
                switch (step)
                {
                    case 47:
                        // Character-count test on hash's text plus a fixed suffix; a break here
                        // forwards to rgahuo.
                        if ((hash.ToString() + veoinq.arofye(17852)).ToArray().Count() >= veoinr.arofyh(3))
                            break;

                        step = 8;
                        continue;

                    case 48:
                        {
                            hash = remainder.ToString(veoinq.arofye(17828)).GetHashCode();
                            step = 22;
                            continue;
                        }
                    case 49:
                        {
                            // message gets the formatted seed; later links replace it if control
                            // reaches them.
                            message = string.Format(veoinq.arofye(17830), seed);
                            step = 10;
                            continue;
                        }
                    case 50:
                        {
                            step = veoinr.arofyh(12);
                            continue;
                        }
                    case 51:
                        {
                            message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
                            step = 13;
                            continue;
                        }
                    case 52:
                        {
                            // Constant exit; rgahuo is not called.
                            return veoinr.arofyh(1) != 0;
                        }
                    default:
                        {
                            step = veoinr.arofyh(17);
                            continue;
                        }
                }

                break;
            }
            // Forwards to rgahuo.
            return veoihq.rgahuo(seed, licenseKey, product, out message);
        }
    }


    /// <summary>
    /// Sixth link, the last before veoihr.
    /// </summary>
    internal static class veoihq
    {
        /// <summary>
        /// Same two-machine pattern; its fallback goes to veoihr.gctvrm, which is the only link
        /// that reads licenseKey and product.
        /// </summary>
        internal static bool rgahuo(ulong seed, string licenseKey, veoilv product, out string message)
        {
            int hash = 0;
            message = null;
            seed = seed % (ulong)(long)veoinr.arofyh(755);
            int state = veoinr.arofyh(14);
            bool mixSeed = false;
            while (true)
            {
                // Keyed with veoinr.arofyh(787); the cases are 47 to 50.
                state ^= veoinr.arofyh(787);
                switch (state)
                {
                    case 47:
                        {
                            // Remainder test; when it holds, the loop exits without mixing.
                            if (seed % (ulong)(long)veoinr.arofyh(757) >= (ulong)(long)veoinr.arofyh(13))
                                break;
                            state = 6;
                            continue;
                        }
                    case 48:
                        {
                            state = veoinr.arofyh(13);
                            continue;
                        }
                    case 49:
                        {
                            // Threshold exit; veoihr receives a seed that has not been mixed.
                            if (seed >= (ulong)(long)veoinr.arofyh(756))
                                return veoihr.gctvrm(seed, licenseKey, product, out message);
                            state = 27;
                            continue;
                        }
                    case 50:
                        {
                            // Only setter of mixSeed here.
                            mixSeed = true;
                        }
                        break;
                    default:
                        {
                            state = veoinr.arofyh(14);
                            continue;
                        }
                }

                break;
            }

            if (mixSeed)
                seed = seed ^ (ulong)veoinr.arofyh(758);
            ulong remainder = seed % (ulong)(long)veoinr.arofyh(759);
            // The second machine starts from veoilf.yrwhig(44) and uses negative cases.
            int step = veoilf.yrwhig(44);
            while (true)
            {
                step ^= veoinr.arofyh(1061);
                switch (step)
                {
                    case -39:
                        {
                            // The length test ends the loop when the count meets veoinr.arofyh(3).
                            if ((hash.ToString() + veoinq.arofye(17953)).ToArray().Count() >= veoinr.arofyh(3))
                                break;

                            step = -10;
                            continue;
                        }
                    case -38:
                        {
                            step = -16;
                            continue;
                        }
                    case -37:
                        {
                            // hash is derived from remainder; the test above reads it only if this
                            // case has already run.
                            hash = remainder.ToString(veoinq.arofye(17966)).GetHashCode();
                            step = veoikz.iwwexy(10);
                            continue;
                        }
                    case -36:
                        {
                            // message is formatted from the seed alone.
                            message = string.Format(veoinq.arofye(17960), seed);
                            step = -9;
                            continue;
                        }
                    case -35:
                        {
                            message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
                            step = -12;
                            continue;
                        }
                    case -34:
                        {
                            // Constant exit; the chain stops before veoihr.
                            return veoinr.arofyh(1) != 0;
                        }
                    default:
                        {
                            step = veoilf.yrwhig(44);
                            continue;
                        }
                }

                break;
            }
            // Passes the reduced seed to gctvrm, which adds the current milliseconds to it.
            return veoihr.gctvrm(seed, licenseKey, product, out message);
        }
    }

    /// <summary>
    /// Final bool link. It keeps the flag ukwntb and chooses between its own constant answer and
    /// veoikk.pyfuwo.
    /// </summary>
    internal static class veoihr
    {
        /// <summary>
        /// This field is static and this class only ever sets it to true, so once it is true every
        /// later call in the process takes the flag branch.
        /// </summary>
        internal static bool ukwntb;
        /// <summary>
        /// Unlike the links before it, this method does not reduce the seed; it builds a comparison
        /// text from the seed, licenseKey and product.
        /// </summary>
        internal static bool gctvrm(ulong seed, string licenseKey, veoilv product, out string message)
        {
            // Adds the millisecond part of the current local time, 0 to 999; for example, seed 120
            // at millisecond 345 becomes 465. In the default unchecked context, a seed near
            // ulong.MaxValue wraps.
            seed += (ulong)DateTime.Now.Millisecond;
            // text is the seed's decimal digits followed by a fixed format filled with licenseKey
            // and product; string.Format renders a null licenseKey as empty text.
            string text = seed.ToString() + string.Format(veoinq.arofye(17907), licenseKey, product);
            // The comparison with the seed formatted by a fixed format string runs only while the
            // flag is false.
            if (!ukwntb)
                ukwntb = text == seed.ToString(veoinq.arofye(17901));

            // Flag branch: answers without calling veoikk.pyfuwo.
            if (ukwntb)
            {
                message = null;
                // step is a second counter that is tested inside case -57; state is XORed each
                // turn, as in the other links.
                int step = veoinr.arofyh(995);
                int state = veoikz.iwwexy(15);
                // This loop has no break, so the only way out is the return in the step 58 branch.
                while (true)
                {
                    state ^= veoinr.arofyh(1066);
                    switch (state)
                    {
                        case -57:
                            {
                                // step selects the action. 57 formats the message from product, 58
                                // returns a constant, 55 and 56 move step on, and any other value
                                // sends state elsewhere without touching step.
                                if (step == 55)
                                {
                                    message.Substring(veoinr.arofyh(1), message.Length - veoinr.arofyh(0));
                                    step = 19;
                                }
                                else if (step == 56)
                                {
                                    step = 17;
                                }
                                else if (step == 57)
                                {
                                    // The only assignment of message in this branch; its single
                                    // argument is product.
                                    message = string.Format(veoinq.arofye(17903), product);
                                    step = veoinr.arofyh(466);
                                }
                                else if (step == 58)
                                {
                                    // Returns a bool built from veoinr.arofyh(0); message is null
                                    // unless the step 57 branch has already run.
                                    return veoinr.arofyh(0) != 0;
                                }
                                else
                                {
                                    state = -15;
                                    continue;
                                }

                                // Shared tail of the 55, 56 and 57 branches: step is scrambled
                                // with veoinr.arofyh(517), and state is set to veoikz.iwwexy(13),
                                // the value the default case also uses.
                                step ^= veoinr.arofyh(517);
                                state = veoikz.iwwexy(13);
                                continue;
                            }
                        case -56:
                            {
                                state = -16;
                                continue;
                            }
                        case -55:
                            {
                                // Resets both counters to their starting values, which restarts
                                // the sequence.
                                step = veoinr.arofyh(995);
                                state = veoikz.iwwexy(15);
                                continue;
                            }
                        case -54:
                            {
                                // Scrambles step with the same key as the shared tail, but
                                // performs no action.
                                step ^= veoinr.arofyh(517);
                                state = veoikz.iwwexy(13);
                                continue;
                            }
                        default:
                            {
                                state = veoikz.iwwexy(13);
                                continue;
                            }
                    }
                }
            }
            // Non-flag branch: the bool and message come entirely from veoikk.pyfuwo, which gets
            // licenseKey and product but not the seed.
            return veoikk.pyfuwo(licenseKey, product, out message);
        }
    }


    /// <summary>
    /// Entry class of the void chain.
    /// </summary>
    internal static class veoihs
    {
        /// <summary>
        /// Seeds the chain with a fixed value and runs veoiht.frwklc. The chain returns nothing and
        /// gives the caller no result or message.
        /// </summary>
        public static void ihvcqi(string licenseKey, veoilv product)
        {
            ulong seed = (ulong)veoinr.arofyh(760);
            veoiht.frwklc(seed, licenseKey, product);
        }
    }


    /// <summary>
    /// First link of the void chain.
    /// </summary>
    internal static class veoiht
    {
        /// <summary>
        /// Works like the bool links but has no out message. Each exit either ends the chain with a
        /// plain return or calls veoihu.bmgeby.
        /// </summary>
        internal static void frwklc(ulong seed, string licenseKey, veoilv product)
        {
            // hash is read only by the length test and starts at 0.
            int hash = 0;
            // The initial seed from veoihs is reduced here before any comparison.
            seed = seed % (ulong)(long)veoinr.arofyh(761);
            // The state starts from veoikz.iwwexy(24) and is XORed with veoinr.arofyh(25); the
            // cases are -52 to -49.
            int state = veoikz.iwwexy(24);
            bool mixSeed = false;
            while (true)
            {
                state ^= veoinr.arofyh(25);
                switch (state)
                {
                    case -52:
                        {
                            state = -30;
                            continue;
                        }
                    case -51:
                        {
                            // A seed at or above this bound calls veoihu.bmgeby and returns at
                            // once, skipping the mix and the second machine.
                            if (seed >= (ulong)(long)veoinr.arofyh(762))
                            {
                                veoihu.bmgeby(seed, licenseKey, product);
                                return;
                            }
                            state = veoilf.yrwhig(54);
                            continue;
                        }
                    case -50:
                        {
                            // Remainder test; a break leaves mixSeed false.
                            if (seed % (ulong)(long)veoinr.arofyh(254) >= (ulong)(long)veoinr.arofyh(13))
                                break;
                            state = -31;
                            continue;
                        }
                    case -49:
                        {
                            // Sets mixSeed and ends the loop.
                            mixSeed = true;
                        }
                        break;
                    default:
                        {
                            state = veoikz.iwwexy(24);
                            continue;
                        }
                }

                break;
            }

            // Mixes the seed only after an exit through the mixSeed case.
            if (mixSeed)
                seed = seed ^ (ulong)veoinr.arofyh(763);
            ulong remainder = seed % (ulong)(long)veoinr.arofyh(764);
            // The second machine is keyed with veoinr.arofyh(1047); the cases are 45 to 48.
            int step = veoinr.arofyh(1);
            while (true)
            {
                step ^= veoinr.arofyh(1047);
                switch (step)
                {
                    case 45:
                        {
                            // A break here ends the loop and leads to the call to bmgeby.
                            if ((hash.ToString() + veoinq.arofye(17866)).ToArray().Count() >= veoinr.arofyh(3))
                                break;

                            step = 31;
                            continue;
                        }
                    case 46:
                        {
                            step = 1;
                            continue;
                        }
                    case 47:
                        {
                            // hash comes from remainder formatted by a fixed string.
                            hash = remainder.ToString(veoinq.arofye(17842)).GetHashCode();
                            step = veoinr.arofyh(4);
                            continue;
                        }
                    case 48:
                        {
                            // Ends the whole void chain; no later link runs.
                            return;
                        }
                    default:
                        {
                            step = veoinr.arofyh(1);
                            continue;
                        }
                }

                break;
            }
            // Default route to bmgeby with the reduced seed.
            veoihu.bmgeby(seed, licenseKey, product);
        }
    }


    /// <summary>
    /// Second link of the void chain.
    /// </summary>
    internal static class veoihu
    {
        /// <summary>
        /// Reduces the seed again. It either calls veoihv.pgsmme or ends the chain.
        /// </summary>
        internal static void bmgeby(ulong seed, string licenseKey, veoilv product)
        {
            int hash = 0;
            // The divisor here is independent of the previous link's, so this reduction may leave
            // the seed unchanged.
            seed = seed % (ulong)(long)veoinr.arofyh(765);
            // Starts from veoikz.iwwexy(11), is keyed with veoinr.arofyh(111), and uses the cases
            // -56 to -53.
            int state = veoikz.iwwexy(11);
            bool mixSeed = false;
            while (true)
            {
                state ^= veoinr.arofyh(111);
                switch (state)
                {
                    case -56:
                        {
                            // When the remainder reaches the threshold, the loop ends unmixed.
                            if (seed % (ulong)(long)veoinr.arofyh(767) >= (ulong)(long)veoinr.arofyh(2))
                                break;
                            state = -8;
                            continue;
                        }
                    case -55:
                        {
                            state = -6;
                            continue;
                        }
                    case -54:
                        {
                            // Threshold exit straight to veoihv.pgsmme.
                            if (seed >= (ulong)(long)veoinr.arofyh(766))
                            {
                                veoihv.pgsmme(seed, licenseKey, product);
                                return;
                            }
                            state = -5;
                            continue;
                        }
                    case -53:
                        {
                            // Only mixSeed setter.
                            mixSeed = true;
                        }
                        break;
                    default:
                        {
                            state = veoikz.iwwexy(11);
                            continue;
                        }
                }

                break;
            }

            // The mixing key is veoinr.arofyh(112).
            if (mixSeed)
                seed = seed ^ (ulong)veoinr.arofyh(112);
            // This remainder is used only to produce hash.
            ulong remainder = seed % (ulong)(long)veoinr.arofyh(604);
            int step = veoinr.arofyh(13);
            while (true)
            {
                step ^= veoinr.arofyh(19);
                switch (step)
                {
                    case 47:
                        {
                            // Computes hash; the length case reads it afterwards.
                            hash = remainder.ToString(veoinq.arofye(17809)).GetHashCode();
                            step = 27;
                            continue;
                        }
                    case 48:
                        {
                            // A break here forwards to pgsmme.
                            if ((hash.ToString() + veoinq.arofye(17811)).ToArray().Count() >= veoinr.arofyh(3))
                                break;

                            step = veoinr.arofyh(1021);
                            continue;
                        }
                    case 49:
                        {
                            step = 26;
                            continue;
                        }
                    case 50:
                        {
                            // Stops the chain here.
                            return;
                        }
                    default:
                        {
                            step = veoinr.arofyh(13);
                            continue;
                        }
                }

                break;
            }
            // Forwards to pgsmme.
            veoihv.pgsmme(seed, licenseKey, product);
        }
    }


    /// <summary>
    /// Third link of the void chain.
    /// </summary>
    internal static class veoihv
    {
        /// <summary>
        /// Reduces the seed, then ends the chain or calls veoihw.fnbuyp.
        /// </summary>
        internal static void pgsmme(ulong seed, string licenseKey, veoilv product)
        {
            int hash = 0;
            // The divisor is veoinr.arofyh(768).
            seed = seed % (ulong)(long)veoinr.arofyh(768);
            int state = veoinr.arofyh(1021);
            bool mixSeed = false;
            while (true)
            {
                state ^= veoinr.arofyh(19);
                switch (state)
                {
                    case 48:
                        {
                            // Remainder test; when it holds, the loop exits with mixSeed false.
                            if (seed % (ulong)(long)veoinr.arofyh(611) >= (ulong)(long)veoinr.arofyh(13))
                                break;
                            state = veoinr.arofyh(100);
                            continue;
                        }
                    case 49:
                        {
                            state = 26;
                            continue;
                        }
                    case 50:
                        {
                            // Threshold exit to veoihw.fnbuyp, taken without mixing.
                            if (seed >= (ulong)(long)veoinr.arofyh(769))
                            {
                                veoihw.fnbuyp(seed, licenseKey, product);
                                return;
                            }
                            state = 27;
                            continue;
                        }
                    case 51:
                        {
                            // Sets the flag that turns on the XOR below.
                            mixSeed = true;
                        }
                        break;
                    default:
                        {
                            state = veoinr.arofyh(1021);
                            continue;
                        }
                }

                break;
            }

            // Applied only when the loop ended through case 51.
            if (mixSeed)
                seed = seed ^ (ulong)veoinr.arofyh(770);
            ulong remainder = seed % (ulong)(long)veoinr.arofyh(492);
            int step = veoinr.arofyh(475);
            while (true)
            {
                step ^= veoinr.arofyh(1034);
                switch (step)
                {
                    case 44:
                        {
                            // hash is set from remainder; the loop continues afterwards.
                            hash = remainder.ToString(veoinq.arofye(17793)).GetHashCode();
                            step = 23;
                            continue;
                        }
                    case 45:
                        {
                            step = 20;
                            continue;
                        }
                    case 46:
                        {
                            // Breaking here goes on to fnbuyp.
                            if ((hash.ToString() + veoinq.arofye(17805)).ToArray().Count() >= veoinr.arofyh(3))
                                break;

                            step = 22;
                            continue;
                        }
                    case 47:
                        {
                            // Chain ends in this link.
                            return;
                        }
                    default:
                        {
                            step = veoinr.arofyh(475);
                            continue;
                        }
                }

                break;
            }
            // Default forward to fnbuyp.
            veoihw.fnbuyp(seed, licenseKey, product);
        }
    }


    /// <summary>
    /// Fourth link of the void chain.
    /// </summary>
    internal static class veoihw
    {
        /// <summary>
        /// Reduces the seed, then ends the chain or calls veoihx.tjxgit.
        /// </summary>
        internal static void fnbuyp(ulong seed, string licenseKey, veoilv product)
        {
            int hash = 0;
            // The divisor is veoinr.arofyh(771).
            seed = seed % (ulong)(long)veoinr.arofyh(771);
            // Starts from veoinr.arofyh(0) and is keyed with veoinr.arofyh(787); the cases are 51
            // to 54.
            int state = veoinr.arofyh(0);
            bool mixSeed = false;
            while (true)
            {
                state ^= veoinr.arofyh(787);
                switch (state)
                {
                    case 51:
                        {
                            state = veoinr.arofyh(15);
                            continue;
                        }
                    case 52:
                        {
                            // When the remainder reaches the threshold, the loop ends unmixed.
                            if (seed % (ulong)(long)veoinr.arofyh(773) >= (ulong)(long)veoinr.arofyh(3))
                                break;
                            state = 2;
                            continue;
                        }
                    case 53:
                        {
                            // Seeds at or above this bound go directly to veoihx.tjxgit.
                            if (seed >= (ulong)(long)veoinr.arofyh(772))
                            {
                                veoihx.tjxgit(seed, licenseKey, product);
                                return;
                            }
                            state = 0;
                            continue;
                        }
                    case 54:
                        {
                            mixSeed = true;
                        }
                        break;
                    default:
                        {
                            state = veoinr.arofyh(0);
                            continue;
                        }
                }

                break;
            }

            // XOR with veoinr.arofyh(774) only after the mixSeed case.
            if (mixSeed)
                seed = seed ^ (ulong)veoinr.arofyh(774);
            ulong remainder = seed % (ulong)(long)veoinr.arofyh(202);
            int step = veoinr.arofyh(5);
            while (true)
            {
                step ^= veoinr.arofyh(517);
                switch (step)
                {
                    // Transition only.
                    case 54:
                        {
                            step = veoinr.arofyh(639);
                            continue;
                        }
                    case 55:
                        {
                            // Length test on hash's text; a break forwards to tjxgit.
                            if ((hash.ToString() + veoinq.arofye(17776)).ToArray().Count() >= veoinr.arofyh(3))
                                break;

                            step = 16;
                            continue;
                        }
                    case 56:
                        {
                            // hash derives from remainder, whose divisor is veoinr.arofyh(202).
                            hash = remainder.ToString(veoinq.arofye(17787)).GetHashCode();
                            step = 30;
                            continue;
                        }
                    case 57:
                        {
                            // Ends the chain.
                            return;
                        }
                    default:
                        {
                            step = veoinr.arofyh(5);
                            continue;
                        }
                }

                break;
            }
            // Forwards to tjxgit.
            veoihx.tjxgit(seed, licenseKey, product);
        }
    }

    /// <summary>
    /// Fifth link of the void chain.
    /// </summary>
    internal static class veoihx
    {
        /// <summary>
        /// Reduces the seed, then ends the chain or calls veoihy.limtwb.
        /// </summary>
        internal static void tjxgit(ulong seed, string licenseKey, veoilv product)
        {
            int hash = 0;
            // The divisor is veoinr.arofyh(775).
            seed = seed % (ulong)(long)veoinr.arofyh(775);
            int state = veoinr.arofyh(36);
            bool mixSeed = false;
            while (true)
            {
                state ^= veoinr.arofyh(958);
                switch (state)
                {
                    case 41:
                        {
                            // When the remainder test holds, the loop ends without mixing.
                            if (seed % (ulong)(long)veoinr.arofyh(777) >= (ulong)(long)veoinr.arofyh(17))
                                break;
                            state = 11;
                            continue;
                        }
                    case 42:
                        {
                            // Threshold exit to veoihy.limtwb.
                            if (seed >= (ulong)(long)veoinr.arofyh(776))
                            {
                                veoihy.limtwb(seed, licenseKey, product);
                                return;
                            }
                            state = veoinr.arofyh(1063);
                            continue;
                        }
                    case 43:
                        {
                            state = 12;
                            continue;
                        }
                    case 44:
                        {
                            mixSeed = true;
                        }
                        break;
                    default:
                        {
                            state = veoinr.arofyh(36);
                            continue;
                        }
                }

                break;
            }

            // XOR with veoinr.arofyh(778) only when mixSeed is set.
            if (mixSeed)
                seed = seed ^ (ulong)veoinr.arofyh(778);
            ulong remainder = seed % (ulong)(long)veoinr.arofyh(673);
            int step = veoinr.arofyh(639);
            while (true)
            {
                step ^= veoinr.arofyh(25);
                switch (step)
                {
                    case 49:
                        {
                            // hash is derived from remainder formatted by a fixed string.
                            hash = remainder.ToString(veoinq.arofye(17773)).GetHashCode();
                            step = 29;
                            continue;
                        }
                    case 50:
                        {
                            step = 28;
                            continue;
                        }
                    case 51:
                        {
                            // Reaching the count threshold ends the loop and leads to limtwb.
                            if ((hash.ToString() + veoinq.arofye(17775)).ToArray().Count() >= veoinr.arofyh(3))
                                break;

                            step = 26;
                            continue;
                        }
                    case 52:
                        {
                            // Ends the chain.
                            return;
                        }
                    default:
                        {
                            step = veoinr.arofyh(639);
                            continue;
                        }
                }

                break;
            }
            // Forwards to limtwb.
            veoihy.limtwb(seed, licenseKey, product);
        }
    }

    /// <summary>
    /// Sixth link of the void chain.
    /// </summary>
    internal static class veoihy
    {
        /// <summary>
        /// Reduces the seed, then ends the chain or calls veoihz.wwkxwn.
        /// </summary>
        internal static void limtwb(ulong seed, string licenseKey, veoilv product)
        {
            int hash = 0;
            // The divisor is veoinr.arofyh(779).
            seed = seed % (ulong)(long)veoinr.arofyh(779);
            int state = veoinr.arofyh(18);
            bool mixSeed = false;
            while (true)
            {
                state ^= veoinr.arofyh(27);
                switch (state)
                {
                    case 56:
                        {
                            // Threshold exit to veoihz.wwkxwn, taken before any mixing.
                            if (seed >= (ulong)(long)veoinr.arofyh(780))
                            {
                                veoihz.wwkxwn(seed, licenseKey, product);
                                return;
                            }
                            state = 11;
                            continue;
                        }
                    case 57:
                        {
                            // Remainder test using veoinr.arofyh(164) as the divisor.
                            if (seed % (ulong)(long)veoinr.arofyh(164) >= (ulong)(long)veoinr.arofyh(13))
                                break;
                            state = 9;
                            continue;
                        }
                    case 58:
                        {
                            state = 8;
                            continue;
                        }
                    case 59:
                        {
                            mixSeed = true;
                        }
                        break;
                    default:
                        {
                            state = veoinr.arofyh(18);
                            continue;
                        }
                }

                break;
            }

            // XOR with veoinr.arofyh(781) only after case 59.
            if (mixSeed)
                seed = seed ^ (ulong)veoinr.arofyh(781);
            ulong remainder = seed % (ulong)(long)veoinr.arofyh(782);
            int step = veoikz.iwwexy(18);
            while (true)
            {
                step ^= veoinr.arofyh(1065);
                switch (step)
                {
                    // The length test uses the same threshold as every other link; a break
                    // forwards to wwkxwn.
                    case -41:
                        {
                            if ((hash.ToString() + veoinq.arofye(17816)).ToArray().Count() >= veoinr.arofyh(3))
                                break;

                            step = veoily.tsimdr(49);
                            continue;
                        }
                    case -40:
                        {
                            step = -23;
                            continue;
                        }
                    case -39:
                        {
                            // Sets hash from remainder's formatted text.
                            hash = remainder.ToString(veoinq.arofye(17795)).GetHashCode();
                            step = -26;
                            continue;
                        }
                    case -38:
                        {
                            // Ends the chain.
                            return;
                        }
                    default:
                        {
                            step = veoikz.iwwexy(18);
                            continue;
                        }
                }

                break;
            }
            // Forwards to wwkxwn.
            veoihz.wwkxwn(seed, licenseKey, product);
        }
    }


    /// <summary>
    /// Last link of the void chain shown here.
    /// </summary>
    internal static class veoihz
    {
        /// <summary>
        /// Reduces the seed, then ends the chain or calls veoiia.sggywd.
        /// </summary>
        internal static void wwkxwn(ulong seed, string licenseKey, veoilv product)
        {
            int hash = 0;
            // The divisor is veoinr.arofyh(783).
            seed = seed % (ulong)(long)veoinr.arofyh(783);
            int state = veoinr.arofyh(4);
            bool mixSeed = false;
            while (true)
            {
                state ^= veoinr.arofyh(27);
                switch (state)
                {
                    case 47:
                        {
                            state = 29;
                            continue;
                        }
                    case 48:
                        {
                            // Threshold exit to veoiia.sggywd.
                            if (seed >= (ulong)(long)veoinr.arofyh(784))
                            {
                                veoiia.sggywd(seed, licenseKey, product);
                                return;
                            }
                            state = 3;
                            continue;
                        }
                    case 49:
                        {
                            // When the remainder reaches the threshold, the loop ends unmixed.
                            if (seed % (ulong)(long)veoinr.arofyh(785) >= (ulong)(long)veoinr.arofyh(2))
                                break;
                            state = veoinr.arofyh(1);
                            continue;
                        }
                    case 50:
                        {
                            mixSeed = true;
                        }
                        break;
                    default:
                        {
                            state = veoinr.arofyh(4);
                            continue;
                        }
                }

                break;
            }

            // XOR with veoinr.arofyh(786) only after the mixSeed case.
            if (mixSeed)
                seed = seed ^ (ulong)veoinr.arofyh(786);
            ulong remainder = seed % (ulong)(long)veoinr.arofyh(787);
            int step = veoinr.arofyh(2);
            while (true)
            {
                step ^= veoinr.arofyh(508);
                switch (step)
                {
                    case 46:
                        {
                            step = veoinr.arofyh(100);
                            continue;
                        }
                    case 47:
                        {
                            // Reaching the count threshold ends the loop and leads to sggywd.
                            if ((hash.ToString() + veoinq.arofye(17802)).ToArray().Count() >= veoinr.arofyh(3))
                                break;

                            step = 7;
                            continue;
                        }
                    case 48:
                        {
                            // hash comes from remainder, whose divisor is veoinr.arofyh(787).
                            hash = remainder.ToString(veoinq.arofye(17785)).GetHashCode();
                            step = 25;
                            continue;
                        }
                    case 49:
                        {
                            // Ends the chain without calling sggywd.
                            return;
                        }
                    default:
                        {
                            step = veoinr.arofyh(2);
                            continue;
                        }
                }

                break;
            }
            // Hands the reduced seed, key and product to veoiia.sggywd.
            veoiia.sggywd(seed, licenseKey, product);
        }
    }
}
