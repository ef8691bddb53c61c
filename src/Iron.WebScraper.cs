/*
 * Passes a seed, a license key and a product value through two chains of static steps.
 * LicenseValidationEntry.Validate starts the gate chain. Each of its three Check steps reduces the
 * seed, then either hands it to the next step or returns a bool, and the last step defers to
 * dsjoxj.iprkxm. The ten relay steps do the same on a void path: each Forward ends by calling the
 * next step's Forward or by returning, and the chain finishes in LicenseRelayFinal, which calls
 * dsjpcp.jukpnn unless its static SeedMatched flag is set. Every step branches through a loop
 * whose state integer is XORed with a dsjpgh.lkbdvi table value before each switch, so the case
 * reached depends on those table values, and the only field is SeedMatched.
 */
using System;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// First relay step. Its Forward sets the pattern that every relay step repeats with its own
    /// table indexes, masks and case labels, differing mainly in which step it calls next.
    /// </summary>
    internal static class LicenseRelayStep1
    {
        /// <summary>
        /// Works in two phases. A first loop may forward at once or decide whether to flip the
        /// seed. A second loop hashes a remainder of the seed and may then forward to
        /// LicenseRelayStep2.Forward. licenseKey and product pass through unchanged.
        /// </summary>
        internal static void Forward(ulong seed, string licenseKey, dsjpek product)
        {
            // Starts at 0 so the length test in the second loop has a value even if the hashing
            // case has not run. A hash of 0 formats as "0", one character long.
            int hash = 0;
            // Brings seed into the range from zero to one less than the table divisor; a zero
            // divisor would raise DivideByZeroException. For example, 1000 with a divisor of 7
            // becomes 6, and that reduced value is what gets compared and forwarded.
            seed %= (ulong)dsjpgh.lkbdvi(404);

            // Records whether the first loop ended through the case that asks for the XOR after
            // the loop.
            bool flipSeed = false;
            bool scanning = true;
            // The state is XORed with the mask before every switch, so a value assigned in one
            // case is not the label it reaches next. The default case restores this starting
            // value, so an unmatched state restarts the sequence rather than leaving the loop.
            int state = dsjpew.wtkpsx(115);
            while (scanning)
            {
                state ^= dsjpgh.lkbdvi(1073);
                switch (state)
                {
                    case -123:
                        // This break leaves only the switch. The while loop then stops because
                        // scanning is false, and flipSeed stays false.
                        if (seed % (ulong)dsjpgh.lkbdvi(406) >= (ulong)dsjpgh.lkbdvi(13))
                        {
                            scanning = false;
                            break;
                        }
                        state = dsjpdj.paagiq(87);
                        break;
                    case -122:
                        state = -15;
                        break;
                    case -121:
                        // This is the early exit. The seed is handed on before any remainder or
                        // hash is computed, and the return keeps this step from doing anything
                        // more.
                        if (seed >= (ulong)dsjpgh.lkbdvi(405))
                        {
                            LicenseRelayStep2.Forward(seed, licenseKey, product);
                            return;
                        }
                        state = -14;
                        break;
                    // Only this case sets flipSeed, and it also ends the first loop.
                    case -120:
                        flipSeed = true;
                        scanning = false;
                        break;
                    default:
                        state = dsjpew.wtkpsx(115);
                        break;
                }
            }

            // The XOR uses its own table value and applies only when the flipping case ran, so the
            // forwarded seed depends on which exit the first loop took.
            if (flipSeed)
            {
                seed ^= (ulong)dsjpgh.lkbdvi(407);
            }
            // The remainder is used only as input to the hash. The seed itself, not the remainder,
            // is what gets forwarded.
            ulong remainder = seed % (ulong)dsjpgh.lkbdvi(408);

            // A second state loop with its own mask. As before, each assigned value is XORed
            // before it is matched.
            int step = dsjpgh.lkbdvi(13);
            while (true)
            {
                step ^= dsjpgh.lkbdvi(1004);
                switch (step)
                {
                    case 122:
                        // int.ToString gives between 1 and 11 characters, "-2147483648" being the
                        // longest, so the test depends on the sign and digit count of hash plus
                        // the suffix length. For example, a hash of 0 with a 3-character suffix
                        // gives length 4.
                        if ((hash.ToString() + dsjpgg.lkbdvf(19796)).Length >= dsjpgh.lkbdvi(3))
                        {
                            LicenseRelayStep2.Forward(seed, licenseKey, product);
                            return;
                        }
                        step = 2;
                        break;
                    case 123:
                        // Formats the remainder with a format string from the table and hashes the
                        // text. On .NET Core string.GetHashCode is randomized per process, so the
                        // same remainder can hash differently between runs.
                        hash = remainder.ToString(dsjpgg.lkbdvf(19823)).GetHashCode();
                        step = 5;
                        break;
                    case 124:
                        step = 3;
                        break;
                    case 125:
                        // Returns without forwarding, so the relay chain stops at this step and
                        // LicenseRelayFinal is not reached from here.
                        return;
                    default:
                        // An unmatched step value goes back to the starting value, and the next
                        // pass XORs it again.
                        step = dsjpgh.lkbdvi(13);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Second relay step. It follows the same two-loop shape as LicenseRelayStep1, with its own
    /// table indexes, and forwards to LicenseRelayStep3.
    /// </summary>
    internal static class LicenseRelayStep2
    {
        internal static void Forward(ulong seed, string licenseKey, dsjpek product)
        {
            int hash = 0;
            // The seed received is already reduced by step 1 and is reduced again here by this
            // step's own divisor.
            seed %= (ulong)dsjpgh.lkbdvi(409);

            bool flipSeed = false;
            bool scanning = true;
            int state = dsjpdj.paagiq(99);
            while (scanning)
            {
                state ^= dsjpgh.lkbdvi(1078);
                switch (state)
                {
                    case -117:
                        // As in step 1, this break only leaves the switch, and the loop ends
                        // through scanning being false, with no flip.
                        if (seed % (ulong)dsjpgh.lkbdvi(411) >= (ulong)dsjpgh.lkbdvi(12))
                        {
                            scanning = false;
                            break;
                        }
                        state = -9;
                        break;
                    case -116:
                        state = -11;
                        break;
                    case -115:
                        // Early forward, made before any flip or hashing, so LicenseRelayStep3
                        // receives the seed exactly as reduced on entry.
                        if (seed >= (ulong)dsjpgh.lkbdvi(410))
                        {
                            LicenseRelayStep3.Forward(seed, licenseKey, product);
                            return;
                        }
                        state = dsjpew.wtkpsx(111);
                        break;
                    case -114:
                        flipSeed = true;
                        scanning = false;
                        break;
                    default:
                        state = dsjpdj.paagiq(99);
                        break;
                }
            }

            if (flipSeed)
            {
                // Applied only when case -114 ended the first loop.
                seed ^= (ulong)dsjpgh.lkbdvi(412);
            }
            ulong remainder = seed % (ulong)dsjpgh.lkbdvi(413);

            int step = dsjpgh.lkbdvi(12);
            while (true)
            {
                // The mask for this loop comes from a different table index from the first loop's,
                // so the two loops reach different labels from similar starting values.
                step ^= dsjpgh.lkbdvi(512);
                switch (step)
                {
                    case 127:
                        hash = remainder.ToString(dsjpgg.lkbdvf(19808)).GetHashCode();
                        step = dsjpgh.lkbdvi(284);
                        break;
                    case 128:
                        // As in step 1, the length of the hash digits plus a table suffix decides
                        // whether to forward. Otherwise the step moves on to another state value.
                        if ((hash.ToString() + dsjpgg.lkbdvf(19810)).Length >= dsjpgh.lkbdvi(3))
                        {
                            LicenseRelayStep3.Forward(seed, licenseKey, product);
                            return;
                        }
                        step = 246;
                        break;
                    case 129:
                        step = 245;
                        break;
                    case 130:
                        // Ends the chain here without calling LicenseRelayStep3.
                        return;
                    default:
                        step = dsjpgh.lkbdvi(12);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Third relay step. Same pattern, forwarding to LicenseRelayStep4. Its case labels are ordered
    /// differently, but each case plays the same role.
    /// </summary>
    internal static class LicenseRelayStep3
    {
        internal static void Forward(ulong seed, string licenseKey, dsjpek product)
        {
            int hash = 0;
            // Reduces the incoming seed by this step's divisor before any comparison.
            seed %= (ulong)dsjpgh.lkbdvi(414);

            bool flipSeed = false;
            bool scanning = true;
            int state = dsjpdj.paagiq(79);
            while (scanning)
            {
                state ^= dsjpgh.lkbdvi(1077);
                switch (state)
                {
                    case -126:
                        state = -1;
                        break;
                    case -125:
                        // Early forward to LicenseRelayStep4 when the reduced seed reaches the
                        // table threshold.
                        if (seed >= (ulong)dsjpgh.lkbdvi(415))
                        {
                            LicenseRelayStep4.Forward(seed, licenseKey, product);
                            return;
                        }
                        state = dsjpdj.paagiq(75);
                        break;
                    case -124:
                        // A true result stops the loop with no flip, and the break leaves only the
                        // switch.
                        if (seed % (ulong)dsjpgh.lkbdvi(416) >= (ulong)dsjpgh.lkbdvi(3))
                        {
                            scanning = false;
                            break;
                        }
                        state = -8;
                        break;
                    case -123:
                        flipSeed = true;
                        scanning = false;
                        break;
                    default:
                        state = dsjpdj.paagiq(79);
                        break;
                }
            }

            if (flipSeed)
            {
                // Flip applied only when case -123 ended the first loop.
                seed ^= (ulong)dsjpgh.lkbdvi(417);
            }
            ulong remainder = seed % (ulong)dsjpgh.lkbdvi(418);

            int step = dsjpdj.paagiq(83);
            while (true)
            {
                step ^= dsjpgh.lkbdvi(686);
                switch (step)
                {
                    case -126:
                        if ((hash.ToString() + dsjpgg.lkbdvf(19829)).Length >= dsjpgh.lkbdvi(3))
                        {
                            LicenseRelayStep4.Forward(seed, licenseKey, product);
                            return;
                        }
                        step = -3;
                        break;
                    case -125:
                        // The hash of the formatted remainder is what the length test in case -126
                        // reads. If that case runs first, hash is still 0.
                        hash = remainder.ToString(dsjpgg.lkbdvf(19851)).GetHashCode();
                        step = dsjpdw.iutgvx(100);
                        break;
                    case -124:
                        step = -4;
                        break;
                    case -123:
                        // Returns without forwarding, ending the chain at step 3.
                        return;
                    default:
                        step = dsjpdj.paagiq(83);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Fourth relay step. Same pattern, forwarding to LicenseRelayStep5.
    /// </summary>
    internal static class LicenseRelayStep4
    {
        internal static void Forward(ulong seed, string licenseKey, dsjpek product)
        {
            int hash = 0;
            // Reduces the seed by this step's own divisor.
            seed %= (ulong)dsjpgh.lkbdvi(419);

            bool flipSeed = false;
            bool scanning = true;
            int state = dsjpdj.paagiq(98);
            while (scanning)
            {
                state ^= dsjpgh.lkbdvi(1000);
                switch (state)
                {
                    case -116:
                        state = dsjpdw.iutgvx(97);
                        break;
                    case -115:
                        // Stops the first loop with no flip when the remainder reaches the table
                        // threshold.
                        if (seed % (ulong)dsjpgh.lkbdvi(421) >= (ulong)dsjpgh.lkbdvi(15))
                        {
                            scanning = false;
                            break;
                        }
                        state = -12;
                        break;
                    case -114:
                        if (seed >= (ulong)dsjpgh.lkbdvi(420))
                        {
                            // Early forward, before the flip and hashing phases.
                            LicenseRelayStep5.Forward(seed, licenseKey, product);
                            return;
                        }
                        state = -10;
                        break;
                    case -113:
                        flipSeed = true;
                        scanning = false;
                        break;
                    default:
                        state = dsjpdj.paagiq(98);
                        break;
                }
            }

            if (flipSeed)
            {
                seed ^= (ulong)dsjpgh.lkbdvi(422);
            }
            // The remainder divisor here comes from table index 146, not from the run of indexes
            // the other reads in this step use.
            ulong remainder = seed % (ulong)dsjpgh.lkbdvi(146);

            int step = dsjpgh.lkbdvi(13);
            while (true)
            {
                step ^= dsjpgh.lkbdvi(1077);
                switch (step)
                {
                    case 121:
                        hash = remainder.ToString(dsjpgg.lkbdvf(19845)).GetHashCode();
                        step = 7;
                        break;
                    case 122:
                        // Forwards when the hash text plus suffix is long enough. If case 121 has
                        // not run, hash is still 0.
                        if ((hash.ToString() + dsjpgg.lkbdvf(19847)).Length >= dsjpgh.lkbdvi(3))
                        {
                            LicenseRelayStep5.Forward(seed, licenseKey, product);
                            return;
                        }
                        step = dsjpgh.lkbdvi(0);
                        break;
                    case 123:
                        step = 6;
                        break;
                    case 124:
                        // Returns without forwarding to LicenseRelayStep5.
                        return;
                    default:
                        step = dsjpgh.lkbdvi(13);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Fifth relay step. Same pattern, forwarding to LicenseRelayStep6.
    /// </summary>
    internal static class LicenseRelayStep5
    {
        internal static void Forward(ulong seed, string licenseKey, dsjpek product)
        {
            int hash = 0;
            // Reduces the seed by this step's divisor.
            seed %= (ulong)dsjpgh.lkbdvi(423);

            bool flipSeed = false;
            bool scanning = true;
            int state = dsjpdw.iutgvx(100);
            while (scanning)
            {
                state ^= dsjpgh.lkbdvi(1077);
                switch (state)
                {
                    case -122:
                        // No flip when this test passes, and the loop ends through scanning being
                        // false.
                        if (seed % (ulong)dsjpgh.lkbdvi(425) >= (ulong)dsjpgh.lkbdvi(12))
                        {
                            scanning = false;
                            break;
                        }
                        state = -12;
                        break;
                    case -121:
                        if (seed >= (ulong)dsjpgh.lkbdvi(424))
                        {
                            // Early forward to LicenseRelayStep6 when the reduced seed meets the
                            // table threshold.
                            LicenseRelayStep6.Forward(seed, licenseKey, product);
                            return;
                        }
                        state = dsjpdj.paagiq(83);
                        break;
                    case -120:
                        state = -11;
                        break;
                    case -119:
                        flipSeed = true;
                        scanning = false;
                        break;
                    default:
                        state = dsjpdw.iutgvx(100);
                        break;
                }
            }

            if (flipSeed)
            {
                // Flip applied only after case -119.
                seed ^= (ulong)dsjpgh.lkbdvi(426);
            }
            ulong remainder = seed % (ulong)dsjpgh.lkbdvi(427);

            int step = dsjpew.wtkpsx(115);
            while (true)
            {
                // This loop's mask is lkbdvi(9), so its labels sit near the first loop's even
                // though the masks differ.
                step ^= dsjpgh.lkbdvi(9);
                switch (step)
                {
                    case -117:
                        step = -9;
                        break;
                    case -116:
                        hash = remainder.ToString(dsjpgg.lkbdvf(19862)).GetHashCode();
                        step = -15;
                        break;
                    case -115:
                        // Length test on the hash digits plus a table suffix. A true result
                        // forwards, and a false one assigns another state to try.
                        if ((hash.ToString() + dsjpgg.lkbdvf(19856)).Length >= dsjpgh.lkbdvi(3))
                        {
                            LicenseRelayStep6.Forward(seed, licenseKey, product);
                            return;
                        }
                        step = dsjpew.wtkpsx(111);
                        break;
                    case -114:
                        // Ends the chain at step 5 without forwarding.
                        return;
                    default:
                        step = dsjpew.wtkpsx(115);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Sixth relay step. Same pattern, forwarding to LicenseRelayStep7.
    /// </summary>
    internal static class LicenseRelayStep6
    {
        internal static void Forward(ulong seed, string licenseKey, dsjpek product)
        {
            int hash = 0;
            // Reduces the seed by this step's divisor.
            seed %= (ulong)dsjpgh.lkbdvi(428);

            bool flipSeed = false;
            bool scanning = true;
            int state = dsjpdw.iutgvx(93);
            while (scanning)
            {
                state ^= dsjpgh.lkbdvi(822);
                switch (state)
                {
                    case -123:
                        // A remainder at or above the threshold ends the first loop without the
                        // flip.
                        if (seed % (ulong)dsjpgh.lkbdvi(430) >= (ulong)dsjpgh.lkbdvi(13))
                        {
                            scanning = false;
                            break;
                        }
                        state = -2;
                        break;
                    case -122:
                        state = -16;
                        break;
                    case -121:
                        // Early forward to LicenseRelayStep7.
                        if (seed >= (ulong)dsjpgh.lkbdvi(429))
                        {
                            LicenseRelayStep7.Forward(seed, licenseKey, product);
                            return;
                        }
                        state = dsjpfo.tpinwf(117);
                        break;
                    case -120:
                        flipSeed = true;
                        scanning = false;
                        break;
                    default:
                        state = dsjpdw.iutgvx(93);
                        break;
                }
            }

            if (flipSeed)
            {
                // Flip applied only when case -120 ran.
                seed ^= (ulong)dsjpgh.lkbdvi(431);
            }
            ulong remainder = seed % (ulong)dsjpgh.lkbdvi(432);

            int step = dsjpgh.lkbdvi(2);
            while (true)
            {
                step ^= dsjpgh.lkbdvi(498);
                switch (step)
                {
                    case 120:
                        // Sets hash from the formatted remainder for the length test in case 121.
                        hash = remainder.ToString(dsjpgg.lkbdvf(19873)).GetHashCode();
                        step = dsjpgh.lkbdvi(15);
                        break;
                    case 121:
                        if ((hash.ToString() + dsjpgg.lkbdvf(19901)).Length >= dsjpgh.lkbdvi(3))
                        {
                            LicenseRelayStep7.Forward(seed, licenseKey, product);
                            return;
                        }
                        step = 5;
                        break;
                    case 122:
                        step = 4;
                        break;
                    case 123:
                        // Returns without forwarding.
                        return;
                    default:
                        step = dsjpgh.lkbdvi(2);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Seventh relay step. Same pattern, forwarding to LicenseRelayStep8. Here the first loop's
    /// labels are positive.
    /// </summary>
    internal static class LicenseRelayStep7
    {
        internal static void Forward(ulong seed, string licenseKey, dsjpek product)
        {
            int hash = 0;
            // Reduces the seed by this step's divisor.
            seed %= (ulong)dsjpgh.lkbdvi(433);

            bool flipSeed = false;
            bool scanning = true;
            int state = dsjpgh.lkbdvi(4);
            while (scanning)
            {
                state ^= dsjpgh.lkbdvi(1000);
                switch (state)
                {
                    case 120:
                        // The divisor and threshold both come from the table; a true result stops
                        // the loop with no flip.
                        if (seed % (ulong)dsjpgh.lkbdvi(435) >= (ulong)dsjpgh.lkbdvi(17))
                        {
                            scanning = false;
                            break;
                        }
                        state = 0;
                        break;
                    case 121:
                        if (seed >= (ulong)dsjpgh.lkbdvi(434))
                        {
                            // Early forward to LicenseRelayStep8.
                            LicenseRelayStep8.Forward(seed, licenseKey, product);
                            return;
                        }
                        state = 3;
                        break;
                    case 122:
                        state = dsjpgh.lkbdvi(0);
                        break;
                    case 123:
                        flipSeed = true;
                        scanning = false;
                        break;
                    default:
                        state = dsjpgh.lkbdvi(4);
                        break;
                }
            }

            if (flipSeed)
            {
                // Flip applied only when case 123 ended the first loop.
                seed ^= (ulong)dsjpgh.lkbdvi(436);
            }
            ulong remainder = seed % (ulong)dsjpgh.lkbdvi(437);

            int step = dsjpdj.paagiq(98);
            while (true)
            {
                step ^= dsjpgh.lkbdvi(1000);
                switch (step)
                {
                    case -116:
                        step = -9;
                        break;
                    case -115:
                        // Forwards when the hash text is long enough. The case that sets hash,
                        // -114, is a separate step in the loop.
                        if ((hash.ToString() + dsjpgg.lkbdvf(19898)).Length >= dsjpgh.lkbdvi(3))
                        {
                            LicenseRelayStep8.Forward(seed, licenseKey, product);
                            return;
                        }
                        step = -12;
                        break;
                    case -114:
                        hash = remainder.ToString(dsjpgg.lkbdvf(19891)).GetHashCode();
                        step = -10;
                        break;
                    case -113:
                        // Ends the chain at step 7.
                        return;
                    default:
                        step = dsjpdj.paagiq(98);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Eighth relay step. Same pattern, forwarding to LicenseRelayStep9.
    /// </summary>
    internal static class LicenseRelayStep8
    {
        internal static void Forward(ulong seed, string licenseKey, dsjpek product)
        {
            int hash = 0;
            // Reduces the seed by this step's divisor.
            seed %= (ulong)dsjpgh.lkbdvi(438);

            bool flipSeed = false;
            bool scanning = true;
            int state = dsjpdj.paagiq(89);
            while (scanning)
            {
                state ^= dsjpgh.lkbdvi(1000);
                switch (state)
                {
                    case -122:
                        // Early forward to LicenseRelayStep9 when the reduced seed is at or above
                        // the threshold.
                        if (seed >= (ulong)dsjpgh.lkbdvi(439))
                        {
                            LicenseRelayStep9.Forward(seed, licenseKey, product);
                            return;
                        }
                        state = -13;
                        break;
                    case -121:
                        state = dsjpdw.iutgvx(102);
                        break;
                    case -120:
                        // No flip when this remainder test passes.
                        if (seed % (ulong)dsjpgh.lkbdvi(440) >= (ulong)dsjpgh.lkbdvi(13))
                        {
                            scanning = false;
                            break;
                        }
                        state = -14;
                        break;
                    case -119:
                        flipSeed = true;
                        scanning = false;
                        break;
                    default:
                        state = dsjpdj.paagiq(89);
                        break;
                }
            }

            if (flipSeed)
            {
                // Flip applied only after case -119.
                seed ^= (ulong)dsjpgh.lkbdvi(441);
            }
            ulong remainder = seed % (ulong)dsjpgh.lkbdvi(442);

            int step = dsjpdj.paagiq(98);
            while (true)
            {
                step ^= dsjpgh.lkbdvi(9);
                switch (step)
                {
                    case -121:
                        step = -5;
                        break;
                    case -120:
                        // Forwards on a long enough hash text. Otherwise it assigns -10, which is
                        // XORed on the next pass.
                        if ((hash.ToString() + dsjpgg.lkbdvf(19928)).Length >= dsjpgh.lkbdvi(3))
                        {
                            LicenseRelayStep9.Forward(seed, licenseKey, product);
                            return;
                        }
                        step = -10;
                        break;
                    case -119:
                        hash = remainder.ToString(dsjpgg.lkbdvf(19921)).GetHashCode();
                        step = dsjpdj.paagiq(99);
                        break;
                    case -118:
                        // Returns without forwarding to LicenseRelayStep9.
                        return;
                    default:
                        step = dsjpdj.paagiq(98);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Ninth relay step. Same pattern, forwarding to LicenseRelayStep10.
    /// </summary>
    internal static class LicenseRelayStep9
    {
        internal static void Forward(ulong seed, string licenseKey, dsjpek product)
        {
            int hash = 0;
            // Reduces the seed by this step's divisor.
            seed %= (ulong)dsjpgh.lkbdvi(443);

            bool flipSeed = false;
            bool scanning = true;
            int state = dsjpfo.tpinwf(122);
            while (scanning)
            {
                state ^= dsjpgh.lkbdvi(56);
                switch (state)
                {
                    case -117:
                        // Assigns a value outside the int range of the other labels. It is still
                        // XORed with the mask before the next match, and an unmatched result falls
                        // to the default case.
                        state = -246;
                        break;
                    case -116:
                        if (seed >= (ulong)dsjpgh.lkbdvi(444))
                        {
                            LicenseRelayStep10.Forward(seed, licenseKey, product);
                            return;
                        }
                        state = -244;
                        break;
                    case -115:
                        // A remainder at or above the threshold ends the loop without the flip.
                        if (seed % (ulong)dsjpgh.lkbdvi(445) >= (ulong)dsjpgh.lkbdvi(3))
                        {
                            scanning = false;
                            break;
                        }
                        state = dsjpen.ewkdxz(126);
                        break;
                    case -114:
                        flipSeed = true;
                        scanning = false;
                        break;
                    default:
                        state = dsjpfo.tpinwf(122);
                        break;
                }
            }

            if (flipSeed)
            {
                // Flip applied only after case -114.
                seed ^= (ulong)dsjpgh.lkbdvi(446);
            }
            // The remainder divisor comes from table index 366, outside the run of indexes this
            // step otherwise reads.
            ulong remainder = seed % (ulong)dsjpgh.lkbdvi(366);

            int step = dsjpgh.lkbdvi(15);
            while (true)
            {
                step ^= dsjpgh.lkbdvi(1078);
                switch (step)
                {
                    case 126:
                        hash = remainder.ToString(dsjpgg.lkbdvf(19966)).GetHashCode();
                        step = 6;
                        break;
                    case 127:
                        // Forwards to LicenseRelayStep10 when the hash text is long enough.
                        if ((hash.ToString() + dsjpgg.lkbdvf(19960)).Length >= dsjpgh.lkbdvi(3))
                        {
                            LicenseRelayStep10.Forward(seed, licenseKey, product);
                            return;
                        }
                        step = dsjpgh.lkbdvi(303);
                        break;
                    case 128:
                        step = 249;
                        break;
                    case 129:
                        // Ends the chain at step 9.
                        return;
                    default:
                        step = dsjpgh.lkbdvi(15);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Tenth relay step. Same pattern, but it forwards to LicenseRelayFinal, where dsjpcp.jukpnn
    /// may be called.
    /// </summary>
    internal static class LicenseRelayStep10
    {
        internal static void Forward(ulong seed, string licenseKey, dsjpek product)
        {
            int hash = 0;
            // Reduces the seed by this step's divisor.
            seed %= (ulong)dsjpgh.lkbdvi(447);

            bool flipSeed = false;
            bool scanning = true;
            int state = dsjpgh.lkbdvi(12);
            while (scanning)
            {
                state ^= dsjpgh.lkbdvi(1004);
                switch (state)
                {
                    case 115:
                        state = 12;
                        break;
                    case 116:
                        // Early forward to LicenseRelayFinal with the seed as reduced on entry.
                        if (seed >= (ulong)dsjpgh.lkbdvi(448))
                        {
                            LicenseRelayFinal.Forward(seed, licenseKey, product);
                            return;
                        }
                        state = dsjpgh.lkbdvi(18);
                        break;
                    case 117:
                        // No flip when this remainder test passes.
                        if (seed % (ulong)dsjpgh.lkbdvi(449) >= (ulong)dsjpgh.lkbdvi(12))
                        {
                            scanning = false;
                            break;
                        }
                        state = 9;
                        break;
                    case 118:
                        flipSeed = true;
                        scanning = false;
                        break;
                    default:
                        state = dsjpgh.lkbdvi(12);
                        break;
                }
            }

            if (flipSeed)
            {
                // Flip applied only when case 118 ended the first loop.
                seed ^= (ulong)dsjpgh.lkbdvi(450);
            }
            ulong remainder = seed % (ulong)dsjpgh.lkbdvi(451);

            int step = dsjpgh.lkbdvi(616);
            while (true)
            {
                step ^= dsjpgh.lkbdvi(1050);
                switch (step)
                {
                    case 118:
                        // Forwards to LicenseRelayFinal on a long enough hash text.
                        if ((hash.ToString() + dsjpgg.lkbdvf(19485)).Length >= dsjpgh.lkbdvi(3))
                        {
                            LicenseRelayFinal.Forward(seed, licenseKey, product);
                            return;
                        }
                        step = 249;
                        break;
                    case 119:
                        hash = remainder.ToString(dsjpgg.lkbdvf(19483)).GetHashCode();
                        step = dsjpgh.lkbdvi(1079);
                        break;
                    case 120:
                        step = 248;
                        break;
                    case 121:
                        // Returns without reaching LicenseRelayFinal.
                        return;
                    default:
                        step = dsjpgh.lkbdvi(616);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// End of the relay chain. Every relay step that forwards all the way arrives here.
    /// </summary>
    internal static class LicenseRelayFinal
    {
        /// <summary>
        /// Static and shared by every call in the process. The shown code only ever sets it to true
        /// while it is false, so once it is true every later Forward returns before calling
        /// dsjpcp.jukpnn.
        /// </summary>
        internal static bool SeedMatched;

        /// <summary>
        /// Decides whether to hand licenseKey and product to dsjpcp.jukpnn, using a string
        /// comparison built from the seed and the clock.
        /// </summary>
        internal static void Forward(ulong seed, string licenseKey, dsjpek product)
        {
            // DateTime.Now.Millisecond is between 0 and 999, so the seed grows by at most 999. For
            // example, a seed of 1000 at millisecond 250 becomes 1250, and the result can differ
            // from call to call.
            seed += (ulong)DateTime.Now.Millisecond;
            // Starts with the decimal digits of the seed, then a table string, the license key and
            // another table string. A null licenseKey concatenates as empty.
            string combined = seed.ToString() + dsjpgg.lkbdvf(19479) + licenseKey + dsjpgg.lkbdvf(19490);
            if (!SeedMatched)
            {
                // Compares combined with the seed formatted using a table format string. The
                // comparison runs only while the flag is still false.
                SeedMatched = combined == seed.ToString(dsjpgg.lkbdvf(19509));
            }
            if (SeedMatched)
            {
                return;
            }
            // Reached only when SeedMatched is still false after the comparison.
            dsjpcp.jukpnn(licenseKey, product);
        }
    }

    /// <summary>
    /// Public entry to the gate chain for one license key and product.
    /// </summary>
    internal static class LicenseValidationEntry
    {
        /// <summary>
        /// Returns whatever the gate chain settles on. Any exception raised inside the chain comes
        /// out as a LicensingException.
        /// </summary>
        public static bool Validate(string licenseKey, dsjpek product)
        {
            try
            {
                // The starting seed is a table value, so the first gate reduction always begins
                // from the same number.
                ulong seed = (ulong)dsjpgh.lkbdvi(452);
                return LicenseGateStep1.Check(seed, licenseKey, product);
            }
            catch (Exception ex)
            {
                // Kept so the rethrown exception names the product that was being checked.
                dsjpek failedProduct = product;
                string message = ex.Message;
                // Message is checked for null so that Trim below cannot fail while the exception
                // is being wrapped.
                if (message == null)
                {
                    message = "";
                }
                // A LicensingException raised inside the chain is also caught here and wrapped
                // again, keeping only its product and trimmed message.
                throw new IronSoftware.Exceptions.LicensingException(failedProduct, message.Trim());
            }
        }
    }

    /// <summary>
    /// First gate step. Its Check sets the pattern that LicenseGateStep2 and LicenseGateStep3
    /// repeat.
    /// </summary>
    internal static class LicenseGateStep1
    {
        /// <summary>
        /// Returns the next step's result, or a bool from the table, which its state machine
        /// reaches only when the reduced seed is below a threshold.
        /// </summary>
        internal static bool Check(ulong seed, string licenseKey, dsjpek product)
        {
            // Starts as null. string.Concat treats null as empty, so before case 120 runs the
            // length test measures only the suffix.
            string text = null;
            // Reduces the seed by the table divisor. A zero divisor would throw
            // DivideByZeroException, which Validate turns into a LicensingException.
            seed %= (ulong)dsjpgh.lkbdvi(453);
            // The cast to decimal is exact for any ulong. When the seed is at or above the
            // threshold, the step skips the state machine and goes straight to LicenseGateStep2.
            if ((decimal)seed < new decimal(dsjpgh.lkbdvi(6)))
            {
                // XORs the seed only when its remainder falls below a second threshold, so the
                // seed passed on may differ from the reduced one.
                if (seed % (ulong)dsjpgh.lkbdvi(454) < (ulong)dsjpgh.lkbdvi(455))
                {
                    seed ^= (ulong)dsjpgh.lkbdvi(456);
                }
                // Source of the text that the length test reads.
                ulong remainder = seed % (ulong)dsjpgh.lkbdvi(457);

                // Two counters drive this loop: state chooses the outer case and selector chooses
                // the inner case within case -126.
                int selector = dsjpgh.lkbdvi(1070);
                int state = dsjpew.wtkpsx(101);
                while (true)
                {
                    // XORed before each match, so labels are reached only through mask ^ assigned
                    // value.
                    state ^= dsjpgh.lkbdvi(1008);
                    switch (state)
                    {
                        case -128:
                            state = -11;
                            continue;
                        case -127:
                            selector = dsjpgh.lkbdvi(1070);
                            state = dsjpew.wtkpsx(101);
                            continue;
                        case -126:
                            // A break in this inner switch leaves only the inner switch, so the
                            // selector XOR below still runs. A continue skips it and goes straight
                            // to the next pass.
                            switch (selector)
                            {
                                case 118:
                                    selector = dsjpgh.lkbdvi(1);
                                    break;
                                case 119:
                                    // Forwards when the formatted remainder plus a table suffix is
                                    // long enough. If text is still null, only the suffix counts.
                                    if (string.Concat(text, dsjpgg.lkbdvf(19520)).Length >= dsjpgh.lkbdvi(3))
                                    {
                                        return LicenseGateStep2.Check(seed, licenseKey, product);
                                    }
                                    selector = 15;
                                    break;
                                case 120:
                                    // Sets the text that case 119 measures. The remainder is
                                    // formatted with a table format string.
                                    text = remainder.ToString(dsjpgg.lkbdvf(19567));
                                    selector = 1;
                                    break;
                                case 121:
                                    // Returns a bool from a table value: true exactly when
                                    // lkbdvi(1) is nonzero. No later step is consulted on this
                                    // path.
                                    return dsjpgh.lkbdvi(1) != 0;
                                default:
                                    // An unmatched selector switches the outer state and leaves
                                    // the selector unchanged for the next pass.
                                    state = -12;
                                    continue;
                            }
                            // The selector is XORed with a mask as well, so the value assigned in
                            // the inner switch is not the label matched next.
                            selector ^= dsjpgh.lkbdvi(822);
                            state = dsjpdw.iutgvx(97);
                            continue;
                        case -125:
                            // The same selector XOR and state change as after the inner switch,
                            // reached directly from the outer state.
                            selector ^= dsjpgh.lkbdvi(822);
                            state = dsjpdw.iutgvx(97);
                            continue;
                        default:
                            state = dsjpdw.iutgvx(97);
                            continue;
                    }
                }
            }
            // Reached only when the reduced seed was at or above the threshold, and the seed is
            // passed on without the conditional XOR.
            return LicenseGateStep2.Check(seed, licenseKey, product);
        }
    }

    /// <summary>
    /// Second gate step. Same pattern as LicenseGateStep1, forwarding to LicenseGateStep3.
    /// </summary>
    internal static class LicenseGateStep2
    {
        internal static bool Check(ulong seed, string licenseKey, dsjpek product)
        {
            string text = null;
            // Reduces the seed by this step's divisor and then compares it with a table threshold.
            seed %= (ulong)dsjpgh.lkbdvi(458);
            if ((decimal)seed < new decimal(dsjpgh.lkbdvi(459)))
            {
                // Conditional XOR of the seed, chosen by a second remainder and threshold.
                if (seed % (ulong)dsjpgh.lkbdvi(460) < (ulong)dsjpgh.lkbdvi(461))
                {
                    seed ^= (ulong)dsjpgh.lkbdvi(462);
                }
                ulong remainder = seed % (ulong)dsjpgh.lkbdvi(463);

                int selector = dsjpgh.lkbdvi(14);
                int state = dsjpgh.lkbdvi(13);
                while (true)
                {
                    state ^= dsjpgh.lkbdvi(1000);
                    switch (state)
                    {
                        case 124:
                            state = 7;
                            continue;
                        // Resets both counters to their starting values, which restarts the
                        // sequence.
                        case 125:
                            selector = dsjpgh.lkbdvi(14);
                            state = dsjpgh.lkbdvi(13);
                            continue;
                        case 126:
                            switch (selector)
                            {
                                case 122:
                                    selector = 3;
                                    break;
                                case 123:
                                    // Forwards to LicenseGateStep3 when the formatted remainder
                                    // plus suffix is long enough.
                                    if (string.Concat(text, dsjpgg.lkbdvf(19563)).Length >= dsjpgh.lkbdvi(3))
                                    {
                                        return LicenseGateStep3.Check(seed, licenseKey, product);
                                    }
                                    selector = dsjpgh.lkbdvi(13);
                                    break;
                                case 124:
                                    text = remainder.ToString(dsjpgg.lkbdvf(19585));
                                    selector = 2;
                                    break;
                                case 125:
                                    // Ends the chain with a bool from the table instead of
                                    // consulting LicenseGateStep3.
                                    return dsjpgh.lkbdvi(1) != 0;
                                default:
                                    state = 6;
                                    continue;
                            }
                            // As in step 1, this XOR runs only after a break from the inner
                            // switch.
                            selector ^= dsjpgh.lkbdvi(1078);
                            state = dsjpgh.lkbdvi(14);
                            continue;
                        case 127:
                            selector ^= dsjpgh.lkbdvi(1078);
                            state = dsjpgh.lkbdvi(14);
                            continue;
                        default:
                            state = dsjpgh.lkbdvi(14);
                            continue;
                    }
                }
            }
            // Taken when the reduced seed is at or above the threshold, and the seed is forwarded
            // unchanged.
            return LicenseGateStep3.Check(seed, licenseKey, product);
        }
    }

    /// <summary>
    /// Third and last gate step. Same pattern, but it hands off to dsjoxj.iprkxm rather than
    /// another gate step.
    /// </summary>
    internal static class LicenseGateStep3
    {
        internal static bool Check(ulong seed, string licenseKey, dsjpek product)
        {
            string text = null;
            // Reduces the seed by this step's divisor.
            seed %= (ulong)dsjpgh.lkbdvi(464);
            if ((decimal)seed < new decimal(dsjpgh.lkbdvi(465)))
            {
                // The remainder divisor here uses table index 53, outside the run of indexes this
                // step otherwise reads.
                if (seed % (ulong)dsjpgh.lkbdvi(53) < (ulong)dsjpgh.lkbdvi(466))
                {
                    seed ^= (ulong)dsjpgh.lkbdvi(467);
                }
                ulong remainder = seed % (ulong)dsjpgh.lkbdvi(468);

                int selector = dsjpgh.lkbdvi(0);
                // The state starts from the literal -16 rather than a table read, and is XORed
                // with lkbdvi(512) before the first match.
                int state = -16;
                while (true)
                {
                    state ^= dsjpgh.lkbdvi(512);
                    switch (state)
                    {
                        case -127:
                            state = -11;
                            continue;
                        case -126:
                            switch (selector)
                            {
                                case 119:
                                    // Sets the text that case 121 measures.
                                    text = remainder.ToString(dsjpgg.lkbdvf(19917));
                                    selector = 15;
                                    break;
                                case 120:
                                    selector = 14;
                                    break;
                                case 121:
                                    if (string.Concat(text, dsjpgg.lkbdvf(19919)).Length >= dsjpgh.lkbdvi(3))
                                    {
                                        // Passes the reduced and possibly XORed seed, along with
                                        // the key and product, to dsjoxj.iprkxm and returns its
                                        // result.
                                        return dsjoxj.iprkxm(seed, licenseKey, product);
                                    }
                                    selector = dsjpgh.lkbdvi(37);
                                    break;
                                case 122:
                                    // Returns the table-derived bool without calling
                                    // dsjoxj.iprkxm.
                                    return dsjpgh.lkbdvi(1) != 0;
                                default:
                                    state = -9;
                                    continue;
                            }
                            selector ^= dsjpgh.lkbdvi(822);
                            state = dsjpew.wtkpsx(101);
                            continue;
                        case -125:
                            // Resets selector and state to their starting values, restarting the
                            // sequence.
                            selector = dsjpgh.lkbdvi(0);
                            state = -16;
                            continue;
                        case -124:
                            selector ^= dsjpgh.lkbdvi(822);
                            state = dsjpew.wtkpsx(101);
                            continue;
                        default:
                            state = dsjpew.wtkpsx(101);
                            continue;
                    }
                }
            }
            // Taken when the reduced seed is at or above the threshold, so dsjoxj.iprkxm receives
            // the seed without the conditional XOR.
            return dsjoxj.iprkxm(seed, licenseKey, product);
        }
    }
}
