/*
 * Runs two chains of static stage checks over a ulong seed. Each stage hands its possibly altered
 * seed to the next, along with the key and product. The gate chain, LicenseGateStage1 to
 * LicenseGateStage6, ends in LicenseGateFinal, which mixes in the clock, consults the static
 * validated flag and otherwise defers to lyawfq.ujobyf. LicenseKeyValidator.Validate starts the
 * key chain, LicenseKeyStage1 to LicenseKeyStage6, which also threads an out message, ends in
 * lyawbm.gswkbz, and has its exceptions turned into LicensingException. Any stage may instead
 * return early from inside its switch-driven loop with lyawix.bsyjqw(1) != 0.
 */
using System;

namespace Iron.WebScraper.Extensions
{

    /// <summary>
    /// First stage of the gate chain; it keeps no state of its own, and every decision it makes
    /// depends on the seed argument and on values returned by lyawix, lyawgf and lyawiw.
    /// </summary>
    internal static class LicenseGateStage1
    {

        /// <summary>
        /// Returns either lyawix.bsyjqw(1) != 0 from inside the loop, or whatever
        /// LicenseGateStage2.Check returns for the seed as left here; licenseKey and product are
        /// not read by this stage, only forwarded.
        /// </summary>
        internal static bool Check(ulong seed, string licenseKey, lyawhb product)
        {
            // Holds the formatted digits of num once the formatting case runs; until then it is
            // null, which the length check tolerates because string.Concat treats a null argument
            // as an empty string.
            string text = null;
            // Reducing first bounds seed below the modulus for the comparisons that follow, and
            // the reduced value, not the original, is what gets forwarded; a zero modulus would
            // throw DivideByZeroException, which nothing in this class catches.
            seed %= (ulong)lyawix.bsyjqw(545);
            // The decimal cast is needed because C# has no common type for comparing a ulong with
            // an int; decimal holds every ulong exactly and also compares correctly if the int is
            // negative. When the test fails, the whole loop is skipped and the seed goes straight
            // to the next stage.
            if ((decimal)seed < lyawix.bsyjqw(178))
            {
                // Only seeds whose remainder falls below the second value get the XOR, and the
                // XORed seed is what both num and the next stage see.
                if (seed % (ulong)lyawix.bsyjqw(546) < (ulong)lyawix.bsyjqw(461))
                {
                    seed ^= (ulong)lyawix.bsyjqw(547);
                }
                // num is used only as input to the ToString call inside the loop; it is never
                // compared directly.
                ulong num = seed % (ulong)lyawix.bsyjqw(548);
                // branch selects the inner case and step the outer case; the two change
                // independently except when advance reloads both.
                int branch = lyawix.bsyjqw(13);
                int step = -6;
                bool advance = false;
                // Setting forward is the only way out of the loop other than the early return.
                bool forward = false;
                while (!forward)
                {
                    // When a case has set advance, the next pass first XORs branch with a fixed
                    // mask and reloads step, so the branch value the switch later sees is the
                    // literal just stored XOR that mask, not the literal itself.
                    if (advance)
                    {
                        branch ^= lyawix.bsyjqw(638);
                        step = lyawgf.ahpvsr(98);
                        advance = false;
                    }
                    // Every pass XORs step with the same mask before dispatching. Because x ^ m ^
                    // m equals x, a value a case stores, such as -7, reaches the switch as -7 ^ m
                    // rather than as -7.
                    step ^= lyawix.bsyjqw(1088);
                    // Outer dispatch: -154 runs the inner branch switch, -153 queues an advance,
                    // -155 restarts from the initial branch and step, and -156 and the default
                    // only reload step.
                    switch (step)
                    {
                        case -156:
                            step = -7;
                            break;
                        case -155:
                            branch = lyawix.bsyjqw(13);
                            step = -6;
                            break;
                        case -154:
                            switch (branch)
                            {
                                case 144:
                                    // Counting the characters of the concatenation equals taking
                                    // its Length, so this compares the combined length of text and
                                    // the lyawiw string with lyawix.bsyjqw(3). Reaching the
                                    // threshold ends the loop; otherwise branch is reset and an
                                    // advance is queued.
                                    if (System.Linq.Enumerable.Count<char>(System.Linq.Enumerable.ToArray<char>(string.Concat(text, lyawiw.bsyjqt(43686)))) >= lyawix.bsyjqw(3))
                                    {
                                        forward = true;
                                    }
                                    else
                                    {
                                        branch = lyawix.bsyjqw(14);
                                        advance = true;
                                    }
                                    break;
                                case 145:
                                    branch = 7;
                                    advance = true;
                                    break;
                                case 146:
                                    // Formats num with a format string from lyawiw.bsyjqt; an
                                    // invalid numeric format string would throw FormatException
                                    // here.
                                    text = num.ToString(lyawiw.bsyjqt(43697));
                                    branch = 6;
                                    advance = true;
                                    break;
                                case 147:
                                    // Early exit that bypasses every later gate stage, including
                                    // LicenseGateFinal.
                                    return lyawix.bsyjqw(1) != 0;
                                default:
                                    // An unmatched branch value is routed back through step rather
                                    // than by changing branch.
                                    step = -8;
                                    break;
                            }
                            break;
                        case -153:
                            advance = true;
                            break;
                        default:
                            step = lyawgf.ahpvsr(98);
                            break;
                    }
                }
            }
            // Reached after the loop ends through forward, or directly when the threshold test
            // failed; the seed passed on carries both the modulo reduction and any XOR.
            return LicenseGateStage2.Check(seed, licenseKey, product);
        }
    }

    /// <summary>
    /// Second gate stage, shaped like the first but with its own moduli, masks and start values, so
    /// the cases it reaches differ.
    /// </summary>
    internal static class LicenseGateStage2
    {

        /// <summary>
        /// Receives the seed already reduced and possibly XORed by LicenseGateStage1. Reducing
        /// again with a different modulus compounds the two; a value already below the new modulus
        /// passes unchanged, e.g. 40 % 100 stays 40.
        /// </summary>
        internal static bool Check(ulong seed, string licenseKey, lyawhb product)
        {
            string text = null;
            seed %= (ulong)lyawix.bsyjqw(549);
            // Same decimal comparison and the same lyawix.bsyjqw(178) threshold as the first
            // stage.
            if ((decimal)seed < lyawix.bsyjqw(178))
            {
                if (seed % (ulong)lyawix.bsyjqw(550) < (ulong)lyawix.bsyjqw(427))
                {
                    seed ^= (ulong)lyawix.bsyjqw(551);
                }
                ulong num = seed % (ulong)lyawix.bsyjqw(552);
                int branch = lyawix.bsyjqw(17);
                // The starting step comes from lyawhe.heedug rather than a literal, and it is
                // XORed with lyawix.bsyjqw(1086) before the first dispatch.
                int step = lyawhe.heedug(127);
                bool advance = false;
                bool forward = false;
                while (!forward)
                {
                    if (advance)
                    {
                        // Here the advance mask for branch and the per-pass mask for step are the
                        // same value, lyawix.bsyjqw(1086).
                        branch ^= lyawix.bsyjqw(1086);
                        step = lyawhz.sdflly(115);
                        advance = false;
                    }
                    step ^= lyawix.bsyjqw(1086);
                    switch (step)
                    {
                        case -154:
                            // Inner labels: 151 formats num, 152 tests the length, 153 returns
                            // early, and 150 only rewrites branch.
                            switch (branch)
                            {
                                case 150:
                                    branch = lyawix.bsyjqw(16);
                                    advance = true;
                                    break;
                                case 151:
                                    text = num.ToString(lyawiw.bsyjqt(43608));
                                    branch = 6;
                                    advance = true;
                                    break;
                                case 152:
                                    // Same length test as the first stage, with its own suffix
                                    // string from lyawiw.bsyjqt(43610).
                                    if (System.Linq.Enumerable.Count<char>(System.Linq.Enumerable.ToArray<char>(string.Concat(text, lyawiw.bsyjqt(43610)))) >= lyawix.bsyjqw(3))
                                    {
                                        forward = true;
                                    }
                                    else
                                    {
                                        branch = 7;
                                        advance = true;
                                    }
                                    break;
                                case 153:
                                    // Returning here means stages three to six and
                                    // LicenseGateFinal are never run for this call.
                                    return lyawix.bsyjqw(1) != 0;
                                default:
                                    step = -7;
                                    break;
                            }
                            break;
                        case -153:
                            // Label -153 reloads both branch and step to their starting values,
                            // sending the state machine back to its entry point.
                            branch = lyawix.bsyjqw(17);
                            step = lyawhe.heedug(127);
                            break;
                        case -152:
                            step = -10;
                            break;
                        case -151:
                            advance = true;
                            break;
                        default:
                            step = lyawhz.sdflly(115);
                            break;
                    }
                }
            }
            // Hands the twice-reduced seed to the third stage.
            return LicenseGateStage3.Check(seed, licenseKey, product);
        }
    }

    /// <summary>
    /// Third gate stage; in this stage the outer step labels are positive and the inner branch
    /// labels negative, the reverse of the first two stages.
    /// </summary>
    internal static class LicenseGateStage3
    {

        internal static bool Check(ulong seed, string licenseKey, lyawhb product)
        {
            string text = null;
            seed %= (ulong)lyawix.bsyjqw(553);
            // The threshold here is lyawix.bsyjqw(24), not the bsyjqw(178) used by the first two
            // stages.
            if ((decimal)seed < lyawix.bsyjqw(24))
            {
                if (seed % (ulong)lyawix.bsyjqw(554) < (ulong)lyawix.bsyjqw(348))
                {
                    seed ^= (ulong)lyawix.bsyjqw(555);
                }
                ulong num = seed % (ulong)lyawix.bsyjqw(556);
                int branch = lyawhz.sdflly(117);
                int step = lyawix.bsyjqw(2);
                bool advance = false;
                bool forward = false;
                while (!forward)
                {
                    if (advance)
                    {
                        // The branch mask lyawix.bsyjqw(567) differs from the step mask
                        // lyawix.bsyjqw(535), so an advance transforms branch and step by
                        // different values.
                        branch ^= lyawix.bsyjqw(567);
                        step = lyawix.bsyjqw(12);
                        advance = false;
                    }
                    step ^= lyawix.bsyjqw(535);
                    switch (step)
                    {
                        case 151:
                            switch (branch)
                            {
                                case -155:
                                    // text stays null until this case runs, and the length check
                                    // in case -154 can run before it does.
                                    text = num.ToString(lyawiw.bsyjqt(43673));
                                    branch = -4;
                                    advance = true;
                                    break;
                                case -154:
                                    // Same length test against lyawix.bsyjqw(3), with its suffix
                                    // from lyawiw.bsyjqt(43675).
                                    if (System.Linq.Enumerable.Count<char>(System.Linq.Enumerable.ToArray<char>(string.Concat(text, lyawiw.bsyjqt(43675)))) >= lyawix.bsyjqw(3))
                                    {
                                        forward = true;
                                    }
                                    else
                                    {
                                        branch = -14;
                                        advance = true;
                                    }
                                    break;
                                case -153:
                                    branch = lyawhz.sdflly(105);
                                    advance = true;
                                    break;
                                case -152:
                                    // Early return, skipping stages four to six and
                                    // LicenseGateFinal.
                                    return lyawix.bsyjqw(1) != 0;
                                default:
                                    step = 4;
                                    break;
                            }
                            break;
                        case 152:
                            // Restart case that reloads branch from lyawhz.sdflly(117) and step
                            // from lyawix.bsyjqw(2).
                            branch = lyawhz.sdflly(117);
                            step = lyawix.bsyjqw(2);
                            break;
                        case 153:
                            step = 5;
                            break;
                        case 154:
                            advance = true;
                            break;
                        default:
                            step = lyawix.bsyjqw(12);
                            break;
                    }
                }
            }
            // Forwards the seed, reduced three times and possibly XORed, to the fourth stage.
            return LicenseGateStage4.Check(seed, licenseKey, product);
        }
    }

    /// <summary>
    /// Fourth gate stage; its moduli and XOR constant come from lyawix.bsyjqw(557) to bsyjqw(561),
    /// its threshold from bsyjqw(529), and its start values from lyawhz.sdflly and lyawhn.qomnlm.
    /// </summary>
    internal static class LicenseGateStage4
    {

        internal static bool Check(ulong seed, string licenseKey, lyawhb product)
        {
            string text = null;
            seed %= (ulong)lyawix.bsyjqw(557);
            if ((decimal)seed < lyawix.bsyjqw(529))
            {
                if (seed % (ulong)lyawix.bsyjqw(558) < (ulong)lyawix.bsyjqw(559))
                {
                    seed ^= (ulong)lyawix.bsyjqw(560);
                }
                ulong num = seed % (ulong)lyawix.bsyjqw(561);
                int branch = lyawhz.sdflly(114);
                // step starts from lyawhn.qomnlm(157) and is XORed with lyawix.bsyjqw(1088) on
                // every pass, the same per-pass mask the first stage uses.
                int step = lyawhn.qomnlm(157);
                bool advance = false;
                bool forward = false;
                while (!forward)
                {
                    if (advance)
                    {
                        branch ^= lyawix.bsyjqw(461);
                        step = lyawhn.qomnlm(152);
                        advance = false;
                    }
                    step ^= lyawix.bsyjqw(1088);
                    switch (step)
                    {
                        case -144:
                            // Restart case: both start values are fetched again through the same
                            // calls used before the loop.
                            branch = lyawhz.sdflly(114);
                            step = lyawhn.qomnlm(157);
                            break;
                        case -143:
                            switch (branch)
                            {
                                case -144:
                                    branch = -32;
                                    advance = true;
                                    break;
                                case -143:
                                    text = num.ToString(lyawiw.bsyjqt(43699));
                                    branch = lyawhn.qomnlm(147);
                                    advance = true;
                                    break;
                                case -142:
                                    // Loop-ending length test, here with the suffix from
                                    // lyawiw.bsyjqt(43597).
                                    if (System.Linq.Enumerable.Count<char>(System.Linq.Enumerable.ToArray<char>(string.Concat(text, lyawiw.bsyjqt(43597)))) >= lyawix.bsyjqw(3))
                                    {
                                        forward = true;
                                    }
                                    else
                                    {
                                        branch = -29;
                                        advance = true;
                                    }
                                    break;
                                case -141:
                                    // Early return for the fourth stage; no later gate stage runs.
                                    return lyawix.bsyjqw(1) != 0;
                                default:
                                    step = -19;
                                    break;
                            }
                            break;
                        case -142:
                            step = -17;
                            break;
                        case -141:
                            advance = true;
                            break;
                        default:
                            step = lyawhn.qomnlm(152);
                            break;
                    }
                }
            }
            // Passes the seed on to the fifth stage.
            return LicenseGateStage5.Check(seed, licenseKey, product);
        }
    }

    /// <summary>
    /// Fifth gate stage, again with its own constants; its threshold is lyawix.bsyjqw(522).
    /// </summary>
    internal static class LicenseGateStage5
    {

        internal static bool Check(ulong seed, string licenseKey, lyawhb product)
        {
            string text = null;
            seed %= (ulong)lyawix.bsyjqw(562);
            if ((decimal)seed < lyawix.bsyjqw(522))
            {
                if (seed % (ulong)lyawix.bsyjqw(563) < (ulong)lyawix.bsyjqw(535))
                {
                    seed ^= (ulong)lyawix.bsyjqw(564);
                }
                ulong num = seed % (ulong)lyawix.bsyjqw(565);
                int branch = lyawix.bsyjqw(17);
                int step = -13;
                bool advance = false;
                bool forward = false;
                while (!forward)
                {
                    if (advance)
                    {
                        // Branch advances use lyawix.bsyjqw(535) while the per-pass step mask is
                        // bsyjqw(1086).
                        branch ^= lyawix.bsyjqw(535);
                        step = lyawhz.sdflly(116);
                        advance = false;
                    }
                    step ^= lyawix.bsyjqw(1086);
                    switch (step)
                    {
                        case -150:
                            branch = lyawix.bsyjqw(17);
                            step = -13;
                            break;
                        case -149:
                            switch (branch)
                            {
                                case 149:
                                    // Formats num with the lyawiw.bsyjqt(43621) format string; as
                                    // in the other stages, this is the only use of num.
                                    text = num.ToString(lyawiw.bsyjqt(43621));
                                    branch = 10;
                                    advance = true;
                                    break;
                                case 150:
                                    // Ends the loop once the combined length reaches
                                    // lyawix.bsyjqw(3); otherwise branch is reset from bsyjqw(13).
                                    if (System.Linq.Enumerable.Count<char>(System.Linq.Enumerable.ToArray<char>(string.Concat(text, lyawiw.bsyjqt(43623)))) >= lyawix.bsyjqw(3))
                                    {
                                        forward = true;
                                    }
                                    else
                                    {
                                        branch = lyawix.bsyjqw(13);
                                        advance = true;
                                    }
                                    break;
                                case 151:
                                    branch = 11;
                                    advance = true;
                                    break;
                                case 152:
                                    // Early return for the fifth stage.
                                    return lyawix.bsyjqw(1) != 0;
                                default:
                                    step = -12;
                                    break;
                            }
                            break;
                        case -148:
                            step = -14;
                            break;
                        case -147:
                            advance = true;
                            break;
                        default:
                            step = lyawhz.sdflly(116);
                            break;
                    }
                }
            }
            // Passes the seed on to the last numbered gate stage.
            return LicenseGateStage6.Check(seed, licenseKey, product);
        }
    }

    /// <summary>
    /// Sixth gate stage, with threshold lyawix.bsyjqw(26) and masks lyawix.bsyjqw(1087) for both
    /// branch and step.
    /// </summary>
    internal static class LicenseGateStage6
    {

        internal static bool Check(ulong seed, string licenseKey, lyawhb product)
        {
            string text = null;
            seed %= (ulong)lyawix.bsyjqw(566);
            if ((decimal)seed < lyawix.bsyjqw(26))
            {
                if (seed % (ulong)lyawix.bsyjqw(567) < (ulong)lyawix.bsyjqw(568))
                {
                    seed ^= (ulong)lyawix.bsyjqw(569);
                }
                ulong num = seed % (ulong)lyawix.bsyjqw(570);
                int branch = lyawix.bsyjqw(36);
                int step = -25;
                bool advance = false;
                bool forward = false;
                while (!forward)
                {
                    if (advance)
                    {
                        branch ^= lyawix.bsyjqw(1087);
                        step = lyawhn.qomnlm(158);
                        advance = false;
                    }
                    step ^= lyawix.bsyjqw(1087);
                    switch (step)
                    {
                        case -145:
                            step = -6;
                            break;
                        case -144:
                            switch (branch)
                            {
                                case 150:
                                    // Length test with its suffix from lyawiw.bsyjqt(43541); it
                                    // can run while text is still null.
                                    if (System.Linq.Enumerable.Count<char>(System.Linq.Enumerable.ToArray<char>(string.Concat(text, lyawiw.bsyjqt(43541)))) >= lyawix.bsyjqw(3))
                                    {
                                        forward = true;
                                    }
                                    else
                                    {
                                        branch = 12;
                                        advance = true;
                                    }
                                    break;
                                case 151:
                                    branch = lyawix.bsyjqw(4);
                                    advance = true;
                                    break;
                                case 152:
                                    text = num.ToString(lyawiw.bsyjqt(43552));
                                    branch = 3;
                                    advance = true;
                                    break;
                                case 153:
                                    // Early return for the sixth stage.
                                    return lyawix.bsyjqw(1) != 0;
                                default:
                                    // The inner default takes its next step from
                                    // lyawhn.qomnlm(144) instead of a literal.
                                    step = lyawhn.qomnlm(144);
                                    break;
                            }
                            break;
                        case -143:
                            branch = lyawix.bsyjqw(36);
                            step = -25;
                            break;
                        case -142:
                            advance = true;
                            break;
                        default:
                            step = lyawhn.qomnlm(158);
                            break;
                    }
                }
            }
            // Forwards to LicenseGateFinal, which, unlike the numbered stages, adds to the seed
            // rather than reducing it.
            return LicenseGateFinal.Check(seed, licenseKey, product);
        }
    }

    /// <summary>
    /// Last gate stage and the only one holding state: the static validated flag, shared by every
    /// call in the process.
    /// </summary>
    internal static class LicenseGateFinal
    {

        /// <summary>
        /// Starts false; Check recomputes it only while it is false, so once it becomes true later
        /// calls keep it unless other code resets it.
        /// </summary>
        internal static bool validated;

        /// <summary>
        /// With validated true, the result can only come from the loop's single return,
        /// lyawix.bsyjqw(0) != 0. With it false, the answer comes from lyawfq.ujobyf with the key
        /// and product, and the seed is dropped.
        /// </summary>
        internal static bool Check(ulong seed, string licenseKey, lyawhb product)
        {
            string text2 = null;
            // Adds the current millisecond, 0 to 999, so the seed and everything derived from it
            // can differ between calls; ulong addition wraps rather than throws unless the project
            // enables checked arithmetic.
            seed += (ulong)DateTime.Now.Millisecond;
            // Builds text from the decimal digits of seed followed by a lyawiw format applied to
            // licenseKey and seed.GetHashCode(); for a ulong that hash is the lower 32 bits XOR
            // the upper 32 bits.
            string text = seed.ToString() + string.Format(lyawiw.bsyjqt(43579), licenseKey, seed.GetHashCode());
            if (!LicenseGateFinal.validated)
            {
                // Compares text with seed formatted by another lyawiw string; string == compares
                // ordinally, character by character.
                LicenseGateFinal.validated = (text == seed.ToString(lyawiw.bsyjqt(43478)));
            }
            if (LicenseGateFinal.validated)
            {
                int branch = lyawix.bsyjqw(37);
                int step = 9;
                bool advance = false;
                // This loop has no exit other than the return in case 161.
                while (true)
                {
                    if (advance)
                    {
                        branch ^= lyawix.bsyjqw(840);
                        step = lyawix.bsyjqw(18);
                        advance = false;
                    }
                    // step is masked with lyawix.bsyjqw(567) each pass, while branch advances use
                    // lyawix.bsyjqw(840).
                    step ^= lyawix.bsyjqw(567);
                    switch (step)
                    {
                        case 144:
                            switch (branch)
                            {
                                case 158:
                                    // text2 receives the seed's hash formatted by a lyawiw string.
                                    text2 = string.Format(lyawiw.bsyjqt(43472), seed.GetHashCode());
                                    branch = lyawix.bsyjqw(36);
                                    advance = true;
                                    break;
                                case 159:
                                    text2.Substring(lyawix.bsyjqw(1), text2.Length - lyawix.bsyjqw(0));
                                    branch = 51;
                                    advance = true;
                                    break;
                                case 160:
                                    branch = 50;
                                    advance = true;
                                    break;
                                case 161:
                                    // The single exit while validated is true; licenseKey and
                                    // product are not consulted on this path.
                                    return lyawix.bsyjqw(0) != 0;
                                default:
                                    step = 8;
                                    break;
                            }
                            break;
                        case 145:
                            step = 11;
                            break;
                        case 146:
                            branch = lyawix.bsyjqw(37);
                            step = 9;
                            break;
                        case 147:
                            advance = true;
                            break;
                        default:
                            step = lyawix.bsyjqw(18);
                            break;
                    }
                }
            }
            // Reached only when validated is still false after the check above; the clock-adjusted
            // seed is not passed on.
            return lyawfq.ujobyf(licenseKey, product);
        }
    }

    /// <summary>
    /// Entry point of the key chain; it chooses the starting seed and converts any failure into a
    /// LicensingException.
    /// </summary>
    internal static class LicenseKeyValidator
    {

        /// <summary>
        /// Returns whatever the stage chain returns. message is passed by reference down the whole
        /// chain, so each stage's assignments land in this method's variable.
        /// </summary>
        public static bool Validate(string licenseKey, lyawhb product, out string message)
        {
            // Assigned first because an out parameter must be set, and so that message holds a
            // value for the catch block if the chain throws before any stage writes it.
            message = "";
            bool result;
            try
            {
                // The starting seed is not derived from the key or product; it comes from
                // lyawix.bsyjqw(571), cast to ulong.
                ulong seed = (ulong)lyawix.bsyjqw(571);
                result = LicenseKeyStage1.Check(seed, licenseKey, product, out message);
            }
            catch (Exception ex)
            {
                // Any exception, including a LicensingException from further down, is replaced by
                // a new one carrying the product and message, a lyawiw separator and ex.Message.
                // Trim drops surrounding whitespace, for example when message is still empty. The
                // caught exception object is not passed to the new one.
                throw new IronSoftware.Exceptions.LicensingException(product, (message + lyawiw.bsyjqt(43509) + ex.Message).Trim());
            }
            // Only reached when no exception escaped the chain.
            return result;
        }
    }

    /// <summary>
    /// First stage of the key chain. Unlike the gate stages it runs two loops: one that decides
    /// whether to skip straight to the next stage, and one that may build a message or return
    /// early.
    /// </summary>
    internal static class LicenseKeyStage1
    {

        /// <summary>
        /// Returns lyawix.bsyjqw(1) != 0 from the second loop, or otherwise the result of
        /// LicenseKeyStage2.Check with the seed as left here.
        /// </summary>
        internal static bool Check(ulong seed, string licenseKey, lyawhb product, out string message)
        {
            // Clears the caller's message on entry. Because LicenseKeyStage2 clears it on entry
            // too, text written here reaches Validate only if this stage returns early or throws
            // after writing it.
            message = string.Empty;
            // num holds a string hash used only in the length check; while it is still 0, its
            // ToString is "0", one character.
            int num = 0;
            // A zero modulus here throws DivideByZeroException, which Validate converts into a
            // LicensingException.
            seed %= (ulong)lyawix.bsyjqw(572);
            // reduce ends the first loop with the second loop still to run; forward ends it and
            // also skips the second loop.
            bool reduce = false;
            bool forward = false;
            int step = lyawix.bsyjqw(15);
            // Runs until a case sets one of the two flags.
            while (!reduce && !forward)
            {
                step ^= lyawix.bsyjqw(1086);
                switch (step)
                {
                    case 153:
                        // A seed at or above this bound sets forward and goes straight to the next
                        // stage without the message loop.
                        if (seed >= (ulong)lyawix.bsyjqw(573))
                        {
                            forward = true;
                        }
                        else
                        {
                            step = 4;
                        }
                        break;
                    case 154:
                        // A remainder at or above the limit ends the first loop without touching
                        // seed; a smaller one leads toward the XOR case.
                        if (seed % (ulong)lyawix.bsyjqw(425) >= (ulong)lyawix.bsyjqw(37))
                        {
                            reduce = true;
                        }
                        else
                        {
                            step = 2;
                        }
                        break;
                    case 155:
                        step = lyawix.bsyjqw(14);
                        break;
                    case 156:
                        // The XORed seed is the value both the message loop and the next stage
                        // receive.
                        seed ^= (ulong)lyawix.bsyjqw(574);
                        reduce = true;
                        break;
                    default:
                        step = lyawix.bsyjqw(15);
                        break;
                }
            }
            // Entered only when the first loop ended through reduce.
            if (!forward)
            {
                // num3 is the seed reduced by another modulus and serves only as input to the
                // formatted hash.
                ulong num3 = seed % (ulong)lyawix.bsyjqw(575);
                int branch = lyawix.bsyjqw(14);
                while (!forward)
                {
                    // Unlike the first loop, this one XORs branch with lyawix.bsyjqw(1088) and
                    // dispatches on it directly, so each case's assigned value becomes the next
                    // label only after that XOR.
                    branch ^= lyawix.bsyjqw(1088);
                    switch (branch)
                    {
                        case 150:
                            branch = lyawix.bsyjqw(12);
                            break;
                        case 151:
                            message.Substring(lyawix.bsyjqw(1), message.Length - lyawix.bsyjqw(0));
                            branch = 6;
                            break;
                        case 152:
                            // Hashes the formatted digits with string.GetHashCode, which on .NET
                            // Core is randomized per process, so num and the length of its text
                            // can differ between runs.
                            num = num3.ToString(lyawiw.bsyjqt(43506)).GetHashCode();
                            branch = 7;
                            break;
                        case 153:
                            // message gets the seed formatted by lyawiw.bsyjqt(43404); this is
                            // what Validate sees if this stage returns early.
                            message = string.Format(lyawiw.bsyjqt(43404), seed);
                            branch = 10;
                            break;
                        case 154:
                            // num.ToString() is the signed decimal, so a negative hash adds a
                            // minus sign: -1234 gives five characters before the suffix is
                            // appended.
                            if (System.Linq.Enumerable.Count<char>(System.Linq.Enumerable.ToArray<char>(string.Concat(num.ToString(), lyawiw.bsyjqt(43421)))) >= lyawix.bsyjqw(3))
                            {
                                forward = true;
                            }
                            else
                            {
                                branch = 4;
                            }
                            break;
                        case 155:
                            // Early return; the rest of the key chain and lyawbm.gswkbz are
                            // skipped.
                            return lyawix.bsyjqw(1) != 0;
                        default:
                            branch = lyawix.bsyjqw(14);
                            break;
                    }
                }
            }
            // Forwards the reduced, possibly XORed seed together with the shared message
            // reference.
            return LicenseKeyStage2.Check(seed, licenseKey, product, out message);
        }
    }

    /// <summary>
    /// Second key stage, with the same two-loop shape, its own constants and negative labels.
    /// </summary>
    internal static class LicenseKeyStage2
    {

        internal static bool Check(ulong seed, string licenseKey, lyawhb product, out string message)
        {
            message = string.Empty;
            int num = 0;
            seed %= (ulong)lyawix.bsyjqw(576);
            bool reduce = false;
            bool forward = false;
            int step = lyawhz.sdflly(105);
            while (!reduce && !forward)
            {
                // Starting from lyawhz.sdflly(105), step is XORed with lyawix.bsyjqw(1081) on each
                // pass.
                step ^= lyawix.bsyjqw(1081);
                switch (step)
                {
                    case -148:
                        // Seeds at or above lyawix.bsyjqw(577) skip the message loop entirely.
                        if (seed >= (ulong)lyawix.bsyjqw(577))
                        {
                            forward = true;
                        }
                        else
                        {
                            step = -1;
                        }
                        break;
                    case -147:
                        step = -4;
                        break;
                    case -146:
                        // The remainder test here uses lyawix.bsyjqw(524) as modulus and
                        // bsyjqw(14) as limit.
                        if (seed % (ulong)lyawix.bsyjqw(524) >= (ulong)lyawix.bsyjqw(14))
                        {
                            reduce = true;
                        }
                        else
                        {
                            step = -2;
                        }
                        break;
                    case -145:
                        // Seed altered by XOR before the message loop and before forwarding.
                        seed ^= (ulong)lyawix.bsyjqw(578);
                        reduce = true;
                        break;
                    default:
                        step = lyawhz.sdflly(105);
                        break;
                }
            }
            if (!forward)
            {
                // num3 uses modulus lyawix.bsyjqw(440).
                ulong num3 = seed % (ulong)lyawix.bsyjqw(440);
                int branch = lyawhn.qomnlm(150);
                while (!forward)
                {
                    branch ^= lyawix.bsyjqw(535);
                    switch (branch)
                    {
                        case -147:
                            num = num3.ToString(lyawiw.bsyjqt(43452)).GetHashCode();
                            branch = -20;
                            break;
                        case -146:
                            // Writes this stage's message, which the next stage clears unless this
                            // stage returns first.
                            message = string.Format(lyawiw.bsyjqt(43448), seed);
                            branch = -19;
                            break;
                        case -145:
                            branch = -13;
                            break;
                        case -144:
                            // Ends the message loop once the signed hash text plus suffix is long
                            // enough.
                            if (System.Linq.Enumerable.Count<char>(System.Linq.Enumerable.ToArray<char>(string.Concat(num.ToString(), lyawiw.bsyjqt(43336)))) >= lyawix.bsyjqw(3))
                            {
                                forward = true;
                            }
                            else
                            {
                                branch = -14;
                            }
                            break;
                        case -143:
                            message.Substring(lyawix.bsyjqw(1), message.Length - lyawix.bsyjqw(0));
                            branch = lyawhn.qomnlm(157);
                            break;
                        case -142:
                            // Early return from the second key stage.
                            return lyawix.bsyjqw(1) != 0;
                        default:
                            branch = lyawhn.qomnlm(150);
                            break;
                    }
                }
            }
            // Hands off to the third key stage.
            return LicenseKeyStage3.Check(seed, licenseKey, product, out message);
        }
    }

    /// <summary>
    /// Third key stage, with positive labels in both loops.
    /// </summary>
    internal static class LicenseKeyStage3
    {

        internal static bool Check(ulong seed, string licenseKey, lyawhb product, out string message)
        {
            message = string.Empty;
            int num = 0;
            // This stage reduces by lyawix.bsyjqw(28), a smaller index than the neighbouring
            // moduli but otherwise used the same way.
            seed %= (ulong)lyawix.bsyjqw(28);
            bool reduce = false;
            bool forward = false;
            int step = lyawhz.sdflly(116);
            while (!reduce && !forward)
            {
                step ^= lyawix.bsyjqw(1084);
                switch (step)
                {
                    case -147:
                        step = -10;
                        break;
                    case -146:
                        // Seeds at or above lyawix.bsyjqw(579) bypass the message loop.
                        if (seed >= (ulong)lyawix.bsyjqw(579))
                        {
                            forward = true;
                        }
                        else
                        {
                            step = -12;
                        }
                        break;
                    case -145:
                        // The remainder test uses modulus lyawix.bsyjqw(43) and limit bsyjqw(37).
                        if (seed % (ulong)lyawix.bsyjqw(43) >= (ulong)lyawix.bsyjqw(37))
                        {
                            reduce = true;
                        }
                        else
                        {
                            step = -21;
                        }
                        break;
                    case -144:
                        seed ^= (ulong)lyawix.bsyjqw(580);
                        reduce = true;
                        break;
                    default:
                        step = lyawhz.sdflly(116);
                        break;
                }
            }
            if (!forward)
            {
                ulong num3 = seed % (ulong)lyawix.bsyjqw(581);
                int branch = lyawix.bsyjqw(36);
                while (!forward)
                {
                    // branch is XORed with lyawix.bsyjqw(744) on each pass.
                    branch ^= lyawix.bsyjqw(744);
                    switch (branch)
                    {
                        case 145:
                            message = string.Format(lyawiw.bsyjqt(43634), seed);
                            branch = 11;
                            break;
                        case 146:
                            branch = 10;
                            break;
                        case 147:
                            message.Substring(lyawix.bsyjqw(1), message.Length - lyawix.bsyjqw(0));
                            branch = lyawix.bsyjqw(1073);
                            break;
                        case 148:
                            if (System.Linq.Enumerable.Count<char>(System.Linq.Enumerable.ToArray<char>(string.Concat(num.ToString(), lyawiw.bsyjqt(43523)))) >= lyawix.bsyjqw(3))
                            {
                                forward = true;
                            }
                            else
                            {
                                branch = 9;
                            }
                            break;
                        case 149:
                            // num3 is formatted with lyawiw.bsyjqt(43547) and hashed, as in the
                            // earlier stages.
                            num = num3.ToString(lyawiw.bsyjqt(43547)).GetHashCode();
                            branch = 12;
                            break;
                        case 150:
                            // Early return from the third key stage.
                            return lyawix.bsyjqw(1) != 0;
                        default:
                            branch = lyawix.bsyjqw(36);
                            break;
                    }
                }
            }
            // Hands off to the fourth key stage.
            return LicenseKeyStage4.Check(seed, licenseKey, product, out message);
        }
    }

    /// <summary>
    /// Fourth key stage, with the same two-loop design.
    /// </summary>
    internal static class LicenseKeyStage4
    {

        internal static bool Check(ulong seed, string licenseKey, lyawhb product, out string message)
        {
            message = string.Empty;
            int num = 0;
            seed %= (ulong)lyawix.bsyjqw(582);
            bool reduce = false;
            bool forward = false;
            int step = lyawhz.sdflly(108);
            while (!reduce && !forward)
            {
                step ^= lyawix.bsyjqw(1083);
                switch (step)
                {
                    case -146:
                        // The start-over case takes its step from lyawgf.ahpvsr(87) rather than
                        // from the initial lyawhz call.
                        step = lyawgf.ahpvsr(87);
                        break;
                    case -145:
                        if (seed % (ulong)lyawix.bsyjqw(584) >= (ulong)lyawix.bsyjqw(13))
                        {
                            reduce = true;
                        }
                        else
                        {
                            step = -26;
                        }
                        break;
                    case -144:
                        // Seeds at or above lyawix.bsyjqw(583) skip to the next stage.
                        if (seed >= (ulong)lyawix.bsyjqw(583))
                        {
                            forward = true;
                        }
                        else
                        {
                            step = -8;
                        }
                        break;
                    case -143:
                        // XOR with lyawix.bsyjqw(585) before the message loop.
                        seed ^= (ulong)lyawix.bsyjqw(585);
                        reduce = true;
                        break;
                    default:
                        step = lyawhz.sdflly(108);
                        break;
                }
            }
            if (!forward)
            {
                ulong num3 = seed % (ulong)lyawix.bsyjqw(586);
                int branch = lyawhz.sdflly(124);
                while (!forward)
                {
                    branch ^= lyawix.bsyjqw(535);
                    switch (branch)
                    {
                        case -148:
                            num = num3.ToString(lyawiw.bsyjqt(43554)).GetHashCode();
                            branch = -15;
                            break;
                        case -147:
                            // Length test with the suffix from lyawiw.bsyjqt(43580).
                            if (System.Linq.Enumerable.Count<char>(System.Linq.Enumerable.ToArray<char>(string.Concat(num.ToString(), lyawiw.bsyjqt(43580)))) >= lyawix.bsyjqw(3))
                            {
                                forward = true;
                            }
                            else
                            {
                                branch = -14;
                            }
                            break;
                        case -146:
                            message = string.Format(lyawiw.bsyjqt(43461), seed);
                            branch = -20;
                            break;
                        case -145:
                            branch = -13;
                            break;
                        case -144:
                            message.Substring(lyawix.bsyjqw(1), message.Length - lyawix.bsyjqw(0));
                            branch = -19;
                            break;
                        case -143:
                            // Early return from the fourth key stage.
                            return lyawix.bsyjqw(1) != 0;
                        default:
                            branch = lyawhz.sdflly(124);
                            break;
                    }
                }
            }
            // Hands off to the fifth key stage.
            return LicenseKeyStage5.Check(seed, licenseKey, product, out message);
        }
    }

    /// <summary>
    /// Fifth key stage, again a filter loop followed by a message loop.
    /// </summary>
    internal static class LicenseKeyStage5
    {

        internal static bool Check(ulong seed, string licenseKey, lyawhb product, out string message)
        {
            message = string.Empty;
            int num = 0;
            seed %= (ulong)lyawix.bsyjqw(587);
            bool reduce = false;
            bool forward = false;
            int step = lyawix.bsyjqw(16);
            while (!reduce && !forward)
            {
                step ^= lyawix.bsyjqw(1084);
                switch (step)
                {
                    case 146:
                        // Remainder test with modulus lyawix.bsyjqw(589) and limit bsyjqw(4).
                        if (seed % (ulong)lyawix.bsyjqw(589) >= (ulong)lyawix.bsyjqw(4))
                        {
                            reduce = true;
                        }
                        else
                        {
                            step = 14;
                        }
                        break;
                    case 147:
                        // Seeds at or above lyawix.bsyjqw(588) skip the message loop.
                        if (seed >= (ulong)lyawix.bsyjqw(588))
                        {
                            forward = true;
                        }
                        else
                        {
                            step = lyawix.bsyjqw(17);
                        }
                        break;
                    case 148:
                        step = 15;
                        break;
                    case 149:
                        seed ^= (ulong)lyawix.bsyjqw(590);
                        reduce = true;
                        break;
                    default:
                        step = lyawix.bsyjqw(16);
                        break;
                }
            }
            if (!forward)
            {
                // num3 here uses modulus lyawix.bsyjqw(303).
                ulong num3 = seed % (ulong)lyawix.bsyjqw(303);
                int branch = lyawix.bsyjqw(18);
                while (!forward)
                {
                    branch ^= lyawix.bsyjqw(1086);
                    switch (branch)
                    {
                        case 145:
                            message.Substring(lyawix.bsyjqw(1), message.Length - lyawix.bsyjqw(0));
                            branch = 8;
                            break;
                        case 146:
                            // Length check on num's text plus the suffix from
                            // lyawiw.bsyjqt(43501).
                            if (System.Linq.Enumerable.Count<char>(System.Linq.Enumerable.ToArray<char>(string.Concat(num.ToString(), lyawiw.bsyjqt(43501)))) >= lyawix.bsyjqw(3))
                            {
                                forward = true;
                            }
                            else
                            {
                                branch = lyawix.bsyjqw(36);
                            }
                            break;
                        case 147:
                            message = string.Format(lyawiw.bsyjqt(43492), seed);
                            branch = 15;
                            break;
                        case 148:
                            num = num3.ToString(lyawiw.bsyjqt(43504)).GetHashCode();
                            branch = 12;
                            break;
                        case 149:
                            branch = 11;
                            break;
                        case 150:
                            // Early return from the fifth key stage.
                            return lyawix.bsyjqw(1) != 0;
                        default:
                            branch = lyawix.bsyjqw(18);
                            break;
                    }
                }
            }
            // Hands off to the last key stage.
            return LicenseKeyStage6.Check(seed, licenseKey, product, out message);
        }
    }

    /// <summary>
    /// Final key stage; when it neither returns early nor throws, it delegates the result to
    /// lyawbm.gswkbz.
    /// </summary>
    internal static class LicenseKeyStage6
    {

        internal static bool Check(ulong seed, string licenseKey, lyawhb product, out string message)
        {
            message = string.Empty;
            int num = 0;
            seed %= (ulong)lyawix.bsyjqw(591);
            bool reduce = false;
            bool forward = false;
            int step = lyawix.bsyjqw(1046);
            while (!reduce && !forward)
            {
                // step starts from lyawix.bsyjqw(1046) and is masked with lyawix.bsyjqw(1089) each
                // pass.
                step ^= lyawix.bsyjqw(1089);
                switch (step)
                {
                    case 156:
                        // Seeds at or above lyawix.bsyjqw(592) go straight to lyawbm.gswkbz.
                        if (seed >= (ulong)lyawix.bsyjqw(592))
                        {
                            forward = true;
                        }
                        else
                        {
                            step = 13;
                        }
                        break;
                    case 157:
                        step = lyawix.bsyjqw(1073);
                        break;
                    case 158:
                        if (seed % (ulong)lyawix.bsyjqw(593) >= (ulong)lyawix.bsyjqw(13))
                        {
                            reduce = true;
                        }
                        else
                        {
                            step = 12;
                        }
                        break;
                    case 159:
                        // Last XOR applied to the seed in this chain; the result is what
                        // lyawbm.gswkbz receives.
                        seed ^= (ulong)lyawix.bsyjqw(594);
                        reduce = true;
                        break;
                    default:
                        step = lyawix.bsyjqw(1046);
                        break;
                }
            }
            if (!forward)
            {
                ulong num3 = seed % (ulong)lyawix.bsyjqw(595);
                int branch = lyawhn.qomnlm(148);
                while (!forward)
                {
                    // branch is masked with lyawix.bsyjqw(1085) on each pass of the message loop.
                    branch ^= lyawix.bsyjqw(1085);
                    switch (branch)
                    {
                        case -146:
                            message.Substring(lyawix.bsyjqw(1), message.Length - lyawix.bsyjqw(0));
                            branch = -22;
                            break;
                        case -145:
                            branch = -10;
                            break;
                        case -144:
                            // Message text for this stage, formatted from the seed.
                            message = string.Format(lyawiw.bsyjqt(43412), seed);
                            branch = -9;
                            break;
                        case -143:
                            if (System.Linq.Enumerable.Count<char>(System.Linq.Enumerable.ToArray<char>(string.Concat(num.ToString(), lyawiw.bsyjqt(43429)))) >= lyawix.bsyjqw(3))
                            {
                                forward = true;
                            }
                            else
                            {
                                branch = -23;
                            }
                            break;
                        case -142:
                            num = num3.ToString(lyawiw.bsyjqt(43454)).GetHashCode();
                            branch = -24;
                            break;
                        case -141:
                            // Early return from the last key stage.
                            return lyawix.bsyjqw(1) != 0;
                        default:
                            branch = lyawhn.qomnlm(148);
                            break;
                    }
                }
            }
            // Whatever lyawbm.gswkbz returns, and whatever message it writes, becomes the result
            // that Validate returns when no stage returned early.
            return lyawbm.gswkbz(seed, licenseKey, product, out message);
        }
    }
}
