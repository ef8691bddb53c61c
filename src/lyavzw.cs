/*
 * Two chains of static methods pass a seed, a license key and a product value from one class to
 * the next. The void chain that starts at vlyrwo runs nine steps of the same shape. Each step
 * reduces the seed by a modulus, walks a switch-driven state machine, and then either returns
 * early or hands off to the next step. The chain ends in flksyb, which calls lyawfq.ujobyh or
 * skips it depending on the static flag rfgdic. The public method yafiov starts a second chain
 * that returns a bool, running through duvxag, ekrumd, qacnaq and gcmnel, and turns any exception
 * raised along it into a LicensingException for the product. Apart from rfgdic, all data travels
 * in the method arguments.
 */
#nullable enable
using System;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.WebScraper.Extensions
{
    internal static class lyavzw
    {
        /// <summary>
        /// Runs two loops driven by an int state that is XORed with a constant on every pass. The
        /// stage variable records the outcome: 0 while still searching, 1 to enter the second loop,
        /// and 2 to go straight to the hand-off to usvqcc. Returning from inside the second loop
        /// ends the chain here without calling usvqcc.
        /// </summary>
        internal static void vlyrwo(ulong seed, string? licenseKey, lyawhb product)
        {
            // Stays 0 until the second loop formats the remainder, so a length check reached
            // before that assignment works on the text "0".
            int hash = default;
            // With a nonzero modulus this leaves the seed below it, so the threshold and remainder
            // tests that follow see only values in that range.
            seed %= (ulong)(long)lyawix.bsyjqw(409);
            // The XOR at the top of the loop, not this starting value alone, decides which case
            // runs first.
            int state = lyawje.guthyb.bsyjtu(99);
            int stage = 0;
            while (stage == 0)
            {
                // The case labels match the XORed value, not the value the previous case stored,
                // so every state assignment below is only meaningful after this XOR.
                state ^= lyawix.bsyjqw(523);
                switch (state)
                {
                case -157:
                    // Seeds at or above this threshold skip the second loop and go directly to the
                    // hand-off; smaller seeds move to another state.
                    if (seed >= (ulong)(long)lyawix.bsyjqw(410))
                    {
                        stage = 2;
                        // In C# a break inside a switch leaves only the switch; the while
                        // condition then sees stage 2 and stops the loop.
                        break;
                    }
                    state = -6;
                    break;
                case -156:
                    // Makes no test; it only supplies the next value for the following XOR.
                    state = lyawgf.ahpvsr(98);
                    break;
                case -155:
                    // Compares the seed's remainder against one constant with a second constant; a
                    // large enough remainder enters the second loop with the seed unchanged.
                    if (seed % (ulong)(long)lyawix.bsyjqw(411) >= (ulong)(long)lyawix.bsyjqw(12))
                    {
                        stage = 1;
                        break;
                    }
                    state = -7;
                    break;
                case -154:
                    // The XOR changes the seed itself, so both the remainder taken in the second
                    // loop and the seed passed to usvqcc carry this change.
                    seed ^= (ulong)lyawix.bsyjqw(412);
                    stage = 1;
                    break;
                default:
                    // Any state without a case resets to the starting value, so the loop restarts
                    // its sequence instead of throwing.
                    state = lyawje.guthyb.bsyjtu(99);
                    break;
                }
            }
            // Skipped when the first loop ended with stage 2, in which case the seed goes on
            // without the second loop running.
            if (stage == 1)
            {
                // The remainder feeds only the hash below; the seed passed on is not changed by
                // it.
                ulong remainder = seed % (ulong)(long)lyawix.bsyjqw(413);
                state = lyawhz.sdflly(117);
                while (stage == 1)
                {
                    state ^= lyawix.bsyjqw(535);
                    switch (state)
                    {
                    case -157:
                        // Formats the remainder with a format string from lyawiw and keeps only
                        // that string's hash code; on runtimes that randomize string hashing, as
                        // .NET Core does, this value differs between processes.
                        hash = remainder.ToString(lyawiw.bsyjqt(42062)).GetHashCode();
                        state = -7;
                        break;
                    case -156:
                        state = -8;
                        break;
                    case -155:
                        // Adding the int hash to a string yields a string, ToArray splits it into
                        // characters and Count gives its length. A long enough result ends the
                        // loop with stage 2; a shorter one moves to another state.
                        if (Enumerable.Count(Enumerable.ToArray(hash + lyawiw.bsyjqt(42056))) >= lyawix.bsyjqw(3))
                        {
                            stage = 2;
                            break;
                        }
                        state = -6;
                        break;
                    case -154:
                        // Returning here skips usvqcc and every later step, including flksyb.
                        return;
                    default:
                        state = lyawhz.sdflly(117);
                        break;
                    }
                }
            }
            // Reached once either loop ends with stage 2, and passes on the seed as reduced and
            // possibly XORed above.
            lyavzx.usvqcc(seed, licenseKey, product);
        }
    }
    internal static class lyavzx
    {
        /// <summary>
        /// Second step of the void chain, with the same two-loop shape as vlyrwo but its own
        /// moduli, XOR keys and case values. It forwards to mjcotu unless its second loop returns.
        /// </summary>
        internal static void usvqcc(ulong seed, string? licenseKey, lyawhb product)
        {
            int hash = default;
            // Reduces the incoming seed again with this step's modulus, since the previous step
            // may have XORed it after its own reduction.
            seed %= (ulong)(long)lyawix.bsyjqw(414);
            int state = lyawhz.sdflly(105);
            int stage = 0;
            while (stage == 0)
            {
                state ^= lyawix.bsyjqw(1083);
                switch (state)
                {
                case -152:
                    state = -1;
                    break;
                case -151:
                    // The order in which the threshold and remainder tests run follows the XORed
                    // state values, not their position in the source.
                    if (seed % (ulong)(long)lyawix.bsyjqw(416) >= (ulong)(long)lyawix.bsyjqw(3))
                    {
                        stage = 1;
                        break;
                    }
                    state = -4;
                    break;
                case -150:
                    if (seed >= (ulong)(long)lyawix.bsyjqw(415))
                    {
                        stage = 2;
                        break;
                    }
                    state = lyawgf.ahpvsr(97);
                    break;
                case -149:
                    // The seed changed here is the one mjcotu receives.
                    seed ^= (ulong)lyawix.bsyjqw(417);
                    stage = 1;
                    break;
                default:
                    state = lyawhz.sdflly(105);
                    break;
                }
            }
            if (stage == 1)
            {
                ulong remainder = seed % (ulong)(long)lyawix.bsyjqw(418);
                // This loop starts from a plain constant rather than a helper call; the XOR on the
                // next lines picks its first case.
                state = lyawix.bsyjqw(13);
                while (stage == 1)
                {
                    state ^= lyawix.bsyjqw(523);
                    switch (state)
                    {
                    case 153:
                        state = 6;
                        break;
                    case 154:
                        // The same length test as in vlyrwo; if it runs before the hash case, the
                        // concatenation starts with "0".
                        if (Enumerable.Count(Enumerable.ToArray(hash + lyawiw.bsyjqt(42073))) >= lyawix.bsyjqw(3))
                        {
                            stage = 2;
                            break;
                        }
                        state = 3;
                        break;
                    case 155:
                        hash = remainder.ToString(lyawiw.bsyjqt(42064)).GetHashCode();
                        state = lyawix.bsyjqw(14);
                        break;
                    case 156:
                        // Ends the chain early, so mjcotu and the steps after it do not run.
                        return;
                    default:
                        state = lyawix.bsyjqw(13);
                        break;
                    }
                }
            }
            lyavzy.mjcotu(seed, licenseKey, product);
        }
    }
    internal static class lyavzy
    {
        /// <summary>
        /// Third step, forwarding to rduspj under the same rules: stage 2 from either loop hands
        /// off, and the return inside the second loop stops the chain.
        /// </summary>
        internal static void mjcotu(ulong seed, string? licenseKey, lyawhb product)
        {
            int hash = default;
            // Keeps the seed within this step's modulus before any comparison.
            seed %= (ulong)(long)lyawix.bsyjqw(419);
            int state = lyawix.bsyjqw(2);
            int stage = 0;
            while (stage == 0)
            {
                // The XOR key differs from the one used in the second loop, so the two loops step
                // through different state sequences.
                state ^= lyawix.bsyjqw(981);
                switch (state)
                {
                case 146:
                    if (seed >= (ulong)(long)lyawix.bsyjqw(420))
                    {
                        stage = 2;
                        break;
                    }
                    state = 0;
                    break;
                case 147:
                    state = 7;
                    break;
                case 148:
                    if (seed % (ulong)(long)lyawix.bsyjqw(421) >= (ulong)(long)lyawix.bsyjqw(15))
                    {
                        stage = 1;
                        break;
                    }
                    state = 1;
                    break;
                case 149:
                    // Alters the seed handed to rduspj as well as the remainder below.
                    seed ^= (ulong)lyawix.bsyjqw(422);
                    stage = 1;
                    break;
                default:
                    state = lyawix.bsyjqw(2);
                    break;
                }
            }
            if (stage == 1)
            {
                // The modulus for the remainder is a separate value from the one used to reduce
                // the seed at entry.
                ulong remainder = seed % (ulong)(long)lyawix.bsyjqw(146);
                state = lyawhe.heedug(127);
                while (stage == 1)
                {
                    state ^= lyawix.bsyjqw(840);
                    switch (state)
                    {
                    case -156:
                        state = -10;
                        break;
                    case -155:
                        // Hash of the formatted remainder; only its decimal text length matters in
                        // the next check.
                        hash = remainder.ToString(lyawiw.bsyjqt(42091)).GetHashCode();
                        state = -12;
                        break;
                    case -154:
                        // The sign of hash adds a '-' to the text, so negative hashes count one
                        // character longer.
                        if (Enumerable.Count(Enumerable.ToArray(hash + lyawiw.bsyjqt(42085))) >= lyawix.bsyjqw(3))
                        {
                            stage = 2;
                            break;
                        }
                        state = -11;
                        break;
                    case -153:
                        // Early exit that skips rduspj and the rest of the chain.
                        return;
                    default:
                        state = lyawhe.heedug(127);
                        break;
                    }
                }
            }
            // Hand-off after stage 2.
            lyavzz.rduspj(seed, licenseKey, product);
        }
    }
    internal static class lyavzz
    {
        /// <summary>
        /// Fourth step, forwarding to vrrkdy, with the same two stages and early return as the
        /// earlier steps.
        /// </summary>
        internal static void rduspj(ulong seed, string? licenseKey, lyawhb product)
        {
            int hash = default;
            seed %= (ulong)(long)lyawix.bsyjqw(423);
            // The state starts from a helper value; the default case resets to the same call, so
            // the restart point stays the same.
            int state = lyawhn.qomnlm(154);
            int stage = 0;
            while (stage == 0)
            {
                state ^= lyawix.bsyjqw(567);
                switch (state)
                {
                case -144:
                    if (seed >= (ulong)(long)lyawix.bsyjqw(424))
                    {
                        stage = 2;
                        break;
                    }
                    // When the seed is below the threshold, the next state comes from a helper
                    // call instead of a literal.
                    state = lyawhn.qomnlm(156);
                    break;
                case -143:
                    state = -21;
                    break;
                case -142:
                    if (seed % (ulong)(long)lyawix.bsyjqw(425) >= (ulong)(long)lyawix.bsyjqw(12))
                    {
                        stage = 1;
                        break;
                    }
                    state = -23;
                    break;
                case -141:
                    // The XORed seed carries into the second loop and into vrrkdy.
                    seed ^= (ulong)lyawix.bsyjqw(426);
                    stage = 1;
                    break;
                default:
                    state = lyawhn.qomnlm(154);
                    break;
                }
            }
            if (stage == 1)
            {
                ulong remainder = seed % (ulong)(long)lyawix.bsyjqw(427);
                // The second loop's starting state and XOR key here are both plain lyawix values.
                state = lyawix.bsyjqw(37);
                while (stage == 1)
                {
                    state ^= lyawix.bsyjqw(638);
                    switch (state)
                    {
                    case 153:
                        // The length check has the lowest case label here; if it runs first, it
                        // sees hash still at 0.
                        if (Enumerable.Count(Enumerable.ToArray(hash + lyawiw.bsyjqt(42102))) >= lyawix.bsyjqw(3))
                        {
                            stage = 2;
                            break;
                        }
                        state = 10;
                        break;
                    case 154:
                        hash = remainder.ToString(lyawiw.bsyjqt(41997)).GetHashCode();
                        // The next state is taken from lyawix rather than written as a literal.
                        state = lyawix.bsyjqw(1046);
                        break;
                    case 155:
                        state = 13;
                        break;
                    case 156:
                        // Returns without calling vrrkdy.
                        return;
                    default:
                        state = lyawix.bsyjqw(37);
                        break;
                    }
                }
            }
            // Passes the seed on to the fifth step.
            lyawaa.vrrkdy(seed, licenseKey, product);
        }
    }
    internal static class lyawaa
    {
        /// <summary>
        /// Fifth step, forwarding to xdsgww; structurally identical to the previous steps, with its
        /// own constants.
        /// </summary>
        internal static void vrrkdy(ulong seed, string? licenseKey, lyawhb product)
        {
            int hash = default;
            seed %= (ulong)(long)lyawix.bsyjqw(428);
            // The same helper call supplies both this starting state and the default reset value.
            int state = lyawgf.ahpvsr(91);
            int stage = 0;
            while (stage == 0)
            {
                state ^= lyawix.bsyjqw(1085);
                switch (state)
                {
                case -151:
                    // The remainder test; meeting the bound enters the second loop with the seed
                    // unchanged.
                    if (seed % (ulong)(long)lyawix.bsyjqw(430) >= (ulong)(long)lyawix.bsyjqw(13))
                    {
                        stage = 1;
                        break;
                    }
                    state = -11;
                    break;
                case -150:
                    state = -13;
                    break;
                case -149:
                    if (seed >= (ulong)(long)lyawix.bsyjqw(429))
                    {
                        stage = 2;
                        break;
                    }
                    state = lyawhz.sdflly(124);
                    break;
                case -148:
                    // Alters the seed before the second loop and before the hand-off.
                    seed ^= (ulong)lyawix.bsyjqw(431);
                    stage = 1;
                    break;
                default:
                    state = lyawgf.ahpvsr(91);
                    break;
                }
            }
            if (stage == 1)
            {
                ulong remainder = seed % (ulong)(long)lyawix.bsyjqw(432);
                state = lyawix.bsyjqw(18);
                while (stage == 1)
                {
                    state ^= lyawix.bsyjqw(1083);
                    switch (state)
                    {
                    case 157:
                        // Sets the hash that the length check reads; before this it is 0.
                        hash = remainder.ToString(lyawiw.bsyjqt(41984)).GetHashCode();
                        state = lyawix.bsyjqw(17);
                        break;
                    case 158:
                        // A long enough text finishes the loop with stage 2 and leads to xdsgww.
                        if (Enumerable.Count(Enumerable.ToArray(hash + lyawiw.bsyjqt(41986))) >= lyawix.bsyjqw(3))
                        {
                            stage = 2;
                            break;
                        }
                        state = 55;
                        break;
                    case 159:
                        state = 8;
                        break;
                    case 160:
                        // Stops the chain at this step.
                        return;
                    default:
                        state = lyawix.bsyjqw(18);
                        break;
                    }
                }
            }
            // Sixth step follows.
            lyawab.xdsgww(seed, licenseKey, product);
        }
    }
    internal static class lyawab
    {
        /// <summary>
        /// Sixth step, forwarding to apqqxz, with the same control flow as the steps before it.
        /// </summary>
        internal static void xdsgww(ulong seed, string? licenseKey, lyawhb product)
        {
            int hash = default;
            seed %= (ulong)(long)lyawix.bsyjqw(433);
            int state = lyawhz.sdflly(115);
            int stage = 0;
            while (stage == 0)
            {
                state ^= lyawix.bsyjqw(1081);
                switch (state)
                {
                case -152:
                    // A remainder at or above the bound enters the second loop.
                    if (seed % (ulong)(long)lyawix.bsyjqw(435) >= (ulong)(long)lyawix.bsyjqw(17))
                    {
                        stage = 1;
                        break;
                    }
                    state = -6;
                    break;
                case -151:
                    if (seed >= (ulong)(long)lyawix.bsyjqw(434))
                    {
                        stage = 2;
                        break;
                    }
                    state = lyawgf.ahpvsr(87);
                    break;
                case -150:
                    state = -5;
                    break;
                case -149:
                    // Both the remainder below and apqqxz see this XORed seed.
                    seed ^= (ulong)lyawix.bsyjqw(436);
                    stage = 1;
                    break;
                default:
                    state = lyawhz.sdflly(115);
                    break;
                }
            }
            if (stage == 1)
            {
                ulong remainder = seed % (ulong)(long)lyawix.bsyjqw(437);
                state = lyawix.bsyjqw(14);
                while (stage == 1)
                {
                    state ^= lyawix.bsyjqw(981);
                    switch (state)
                    {
                    case 145:
                        // The remainder's formatted hash, reset on each visit to this case.
                        hash = remainder.ToString(lyawiw.bsyjqt(42001)).GetHashCode();
                        state = 7;
                        break;
                    case 146:
                        state = lyawix.bsyjqw(2);
                        break;
                    case 147:
                        // The length comparison uses lyawix.bsyjqw(3) as its bound, as every step
                        // in this chain does.
                        if (Enumerable.Count(Enumerable.ToArray(hash + lyawiw.bsyjqt(42003))) >= lyawix.bsyjqw(3))
                        {
                            stage = 2;
                            break;
                        }
                        state = 0;
                        break;
                    case 148:
                        // Returns before apqqxz runs.
                        return;
                    default:
                        state = lyawix.bsyjqw(14);
                        break;
                    }
                }
            }
            // Forwards the seed to the seventh step.
            lyawac.apqqxz(seed, licenseKey, product);
        }
    }
    internal static class lyawac
    {
        /// <summary>
        /// Seventh step, forwarding to cmfemf, using the same two-stage state machine.
        /// </summary>
        internal static void apqqxz(ulong seed, string? licenseKey, lyawhb product)
        {
            int hash = default;
            seed %= (ulong)(long)lyawix.bsyjqw(438);
            int state = lyawgf.ahpvsr(98);
            int stage = 0;
            while (stage == 0)
            {
                // Both loops in this method XOR with the same key.
                state ^= lyawix.bsyjqw(1088);
                switch (state)
                {
                case -155:
                    if (seed % (ulong)(long)lyawix.bsyjqw(440) >= (ulong)(long)lyawix.bsyjqw(13))
                    {
                        stage = 1;
                        break;
                    }
                    state = -11;
                    break;
                case -154:
                    if (seed >= (ulong)(long)lyawix.bsyjqw(439))
                    {
                        stage = 2;
                        break;
                    }
                    state = lyawhz.sdflly(115);
                    break;
                case -153:
                    state = -6;
                    break;
                case -152:
                    // Changes the seed that both the second loop and cmfemf use.
                    seed ^= (ulong)lyawix.bsyjqw(441);
                    stage = 1;
                    break;
                default:
                    state = lyawgf.ahpvsr(98);
                    break;
                }
            }
            if (stage == 1)
            {
                ulong remainder = seed % (ulong)(long)lyawix.bsyjqw(442);
                state = lyawgf.ahpvsr(91);
                while (stage == 1)
                {
                    state ^= lyawix.bsyjqw(1088);
                    switch (state)
                    {
                    case -147:
                        // Because this case has the lowest label, it may run before the hash is
                        // set and then see "0" plus the lyawiw string.
                        if (Enumerable.Count(Enumerable.ToArray(hash + lyawiw.bsyjqt(42109))) >= lyawix.bsyjqw(3))
                        {
                            stage = 2;
                            break;
                        }
                        state = -19;
                        break;
                    case -146:
                        state = lyawgf.ahpvsr(93);
                        break;
                    case -145:
                        // Assigns hash from the formatted remainder.
                        hash = remainder.ToString(lyawiw.bsyjqt(42100)).GetHashCode();
                        state = -16;
                        break;
                    case -144:
                        // Early exit that skips cmfemf and later steps.
                        return;
                    default:
                        state = lyawgf.ahpvsr(91);
                        break;
                    }
                }
            }
            // Seventh-to-eighth hand-off.
            lyawad.cmfemf(seed, licenseKey, product);
        }
    }
    internal static class lyawad
    {
        /// <summary>
        /// Eighth step, forwarding to jdnont, under the same rules as the earlier steps.
        /// </summary>
        internal static void cmfemf(ulong seed, string? licenseKey, lyawhb product)
        {
            int hash = default;
            // Reduces the seed by this step's modulus.
            seed %= (ulong)(long)lyawix.bsyjqw(443);
            int state = lyawje.guthyb.bsyjtu(99);
            int stage = 0;
            while (stage == 0)
            {
                state ^= lyawix.bsyjqw(523);
                switch (state)
                {
                case -158:
                    state = -3;
                    break;
                case -157:
                    if (seed >= (ulong)(long)lyawix.bsyjqw(444))
                    {
                        stage = 2;
                        break;
                    }
                    state = -5;
                    break;
                case -156:
                    if (seed % (ulong)(long)lyawix.bsyjqw(445) >= (ulong)(long)lyawix.bsyjqw(3))
                    {
                        stage = 1;
                        break;
                    }
                    state = -6;
                    break;
                case -155:
                    // Changes the seed for the rest of this step and for jdnont.
                    seed ^= (ulong)lyawix.bsyjqw(446);
                    stage = 1;
                    break;
                default:
                    state = lyawje.guthyb.bsyjtu(99);
                    break;
                }
            }
            if (stage == 1)
            {
                // Takes the remainder with a modulus index outside the run used at entry, so its
                // range differs from the entry reduction.
                ulong remainder = seed % (ulong)(long)lyawix.bsyjqw(366);
                state = lyawix.bsyjqw(18);
                while (stage == 1)
                {
                    state ^= lyawix.bsyjqw(1081);
                    switch (state)
                    {
                    case 153:
                        state = 8;
                        break;
                    case 154:
                        // When the text is too short, the next state comes from lyawix instead of
                        // a literal.
                        if (Enumerable.Count(Enumerable.ToArray(hash + lyawiw.bsyjqt(41999))) >= lyawix.bsyjqw(3))
                        {
                            stage = 2;
                            break;
                        }
                        state = lyawix.bsyjqw(36);
                        break;
                    case 155:
                        hash = remainder.ToString(lyawiw.bsyjqt(41990)).GetHashCode();
                        state = 11;
                        break;
                    case 156:
                        // Returns without reaching jdnont.
                        return;
                    default:
                        state = lyawix.bsyjqw(18);
                        break;
                    }
                }
            }
            // Continues to the last step before flksyb.
            lyawae.jdnont(seed, licenseKey, product);
        }
    }
    internal static class lyawae
    {
        /// <summary>
        /// Ninth step and the last with a state machine. Unless its second loop returns, it hands
        /// the seed to flksyb.
        /// </summary>
        internal static void jdnont(ulong seed, string? licenseKey, lyawhb product)
        {
            int hash = default;
            seed %= (ulong)(long)lyawix.bsyjqw(447);
            int state = lyawix.bsyjqw(14);
            int stage = 0;
            while (stage == 0)
            {
                state ^= lyawix.bsyjqw(1088);
                switch (state)
                {
                case 152:
                    if (seed >= (ulong)(long)lyawix.bsyjqw(448))
                    {
                        stage = 2;
                        break;
                    }
                    state = 7;
                    break;
                case 153:
                    state = 4;
                    break;
                case 154:
                    if (seed % (ulong)(long)lyawix.bsyjqw(449) >= (ulong)(long)lyawix.bsyjqw(12))
                    {
                        stage = 1;
                        break;
                    }
                    state = 6;
                    break;
                case 155:
                    // The XORed seed is what flksyb later adds the milliseconds to.
                    seed ^= (ulong)lyawix.bsyjqw(450);
                    stage = 1;
                    break;
                default:
                    state = lyawix.bsyjqw(14);
                    break;
                }
            }
            if (stage == 1)
            {
                ulong remainder = seed % (ulong)(long)lyawix.bsyjqw(451);
                state = lyawhz.sdflly(105);
                while (stage == 1)
                {
                    state ^= lyawix.bsyjqw(1089);
                    switch (state)
                    {
                    case -147:
                        state = -2;
                        break;
                    case -146:
                        // Hash from the remainder formatted with this step's format string.
                        hash = remainder.ToString(lyawiw.bsyjqt(42009)).GetHashCode();
                        state = -4;
                        break;
                    case -145:
                        if (Enumerable.Count(Enumerable.ToArray(hash + lyawiw.bsyjqt(42011))) >= lyawix.bsyjqw(3))
                        {
                            stage = 2;
                            break;
                        }
                        state = -29;
                        break;
                    case -144:
                        // Skips flksyb, so neither rfgdic nor lyawfq.ujobyh is touched on this
                        // path.
                        return;
                    default:
                        state = lyawhz.sdflly(105);
                        break;
                    }
                }
            }
            // Last hand-off in the void chain.
            lyawaf.flksyb(seed, licenseKey, product);
        }
    }
    internal static class lyawaf
    {
        /// <summary>
        /// Shared by every call to flksyb. This class only assigns it while it is false, so once it
        /// becomes true it stays true here and every later call returns early.
        /// </summary>
        internal static bool rfgdic;

        /// <summary>
        /// Final step of the void chain: it mixes the call time into the seed, sets rfgdic once if
        /// a formatted string matches, and calls lyawfq.ujobyh only while rfgdic is false.
        /// </summary>
        internal static void flksyb(ulong seed, string? licenseKey, lyawhb product)
        {
            // Millisecond is 0 to 999, so the same incoming seed can give up to a thousand
            // different values depending on when this runs.
            seed += (ulong)DateTime.Now.Millisecond;
            // String concatenation treats a null licenseKey as empty, so b is built even when no
            // key was given.
            string b = seed.ToString() + lyawiw.bsyjqt(42026) + licenseKey + lyawiw.bsyjqt(42020);
            if (!rfgdic)
            {
                // Only an exact, ordinal string match with the seed formatted by this custom
                // format sets the flag; otherwise it stays false and is tested again on the next
                // call.
                rfgdic = b == seed.ToString(lyawiw.bsyjqt(42045));
            }
            if (rfgdic)
            {
                return;
            }
            // Runs whenever the flag is still false, and receives only the key and product, not
            // the seed.
            lyawfq.ujobyh(licenseKey, product);
        }
    }
    internal static class lyawag
    {
        /// <summary>
        /// Public entry to the bool chain. Any exception from duvxag or deeper is caught and
        /// rethrown as a LicensingException for the same product, so callers see one exception
        /// type; the original exception is not attached to it.
        /// </summary>
        public static bool yafiov(string? licenseKey, lyawhb product)
        {
            try
            {
                // The chain always starts from the same lyawix constant, so its path depends only
                // on those constants and not on the key.
                ulong seed = (ulong)lyawix.bsyjqw(452);
                return lyawah.duvxag(seed, licenseKey, product);
            }
            catch (Exception ex)
            {
                lyawhb failedProduct = product;
                string message = ex.Message;
                // Guards against a null message so that Trim on the next step cannot throw inside
                // the catch block.
                if (message == null)
                {
                    message = "";
                }
                throw new LicensingException(failedProduct, message.Trim());
            }
        }
    }
    internal static class lyawah
    {
        /// <summary>
        /// Returns either lyawix.bsyjqw(1) != 0 from its own state machine or the result of ekrumd.
        /// Seeds at or above the threshold skip the machine and go straight to ekrumd.
        /// </summary>
        internal static bool duvxag(ulong seed, string? licenseKey, lyawhb product)
        {
            // Null until the remainder is formatted; concatenation treats null as empty, so an
            // early length check sees only the lyawiw string.
            string? text = null;
            seed %= (ulong)(long)lyawix.bsyjqw(453);
            // Converting both sides to decimal compares the unsigned seed and the int threshold
            // exactly; a negative threshold would make this false for every seed.
            if ((decimal)seed < new decimal(lyawix.bsyjqw(6)))
            {
                // The XOR happens only for small remainders, and the changed seed also goes to
                // ekrumd.
                if (seed % (ulong)(long)lyawix.bsyjqw(454) < (ulong)(long)lyawix.bsyjqw(455))
                {
                    seed ^= (ulong)lyawix.bsyjqw(456);
                }
                ulong remainder = seed % (ulong)(long)lyawix.bsyjqw(457);
                int state = lyawhn.qomnlm(150);
                // dispatch picks the outer case after its XOR, and state is read only when
                // dispatch lands on the case that holds the inner switch.
                int dispatch = 14;
                while (true)
                {
                    dispatch ^= lyawix.bsyjqw(1081);
                    switch (dispatch)
                    {
                    case 156:
                        dispatch = lyawix.bsyjqw(36);
                        continue;
                    case 157:
                        state = lyawhn.qomnlm(150);
                        dispatch = 14;
                        continue;
                    case 158:
                        // The inner switch holds the real steps; the other outer cases only move
                        // dispatch or reset state.
                        switch (state)
                        {
                        case -148:
                            text = remainder.ToString(lyawiw.bsyjqt(43972));
                            state = lyawhz.sdflly(124);
                            break;
                        case -147:
                            // A long enough text leaves the whole chain at this level and returns
                            // whatever ekrumd and the steps after it return.
                            if (Enumerable.Count(Enumerable.ToArray(text + lyawiw.bsyjqt(43974))) >= lyawix.bsyjqw(3))
                            {
                                return lyawai.ekrumd(seed, licenseKey, product);
                            }
                            state = -14;
                            break;
                        case -146:
                            state = -13;
                            break;
                        case -145:
                            // Returns a bool derived from a lyawix value and never calls ekrumd.
                            return lyawix.bsyjqw(1) != 0;
                        default:
                            // continue skips the state XOR and dispatch update below it and
                            // restarts the outer loop with dispatch set here.
                            dispatch = 12;
                            continue;
                        }
                        // Reached after any inner case that breaks: state is XORed for its next
                        // visit and dispatch is moved on.
                        state ^= lyawix.bsyjqw(1088);
                        dispatch = lyawix.bsyjqw(1046);
                        continue;
                    case 159:
                        // The same update as after the inner switch, reached directly through this
                        // outer case.
                        state ^= lyawix.bsyjqw(1088);
                        dispatch = lyawix.bsyjqw(1046);
                        continue;
                    default:
                        dispatch = lyawix.bsyjqw(1046);
                        continue;
                    }
                }
            }
            // Used when the seed was at or above the threshold; the seed passed on has only been
            // reduced by the modulus.
            return lyawai.ekrumd(seed, licenseKey, product);
        }
    }
    internal static class lyawai
    {
        /// <summary>
        /// Second step of the bool chain, with the same structure as duvxag; it returns a
        /// lyawix-derived bool or the result of qacnaq.
        /// </summary>
        internal static bool ekrumd(ulong seed, string? licenseKey, lyawhb product)
        {
            string? text = null;
            seed %= (ulong)(long)lyawix.bsyjqw(458);
            // The threshold comes from a different lyawix index than in duvxag, so the range of
            // seeds that run the machine differs per step.
            if ((decimal)seed < new decimal(lyawix.bsyjqw(459)))
            {
                if (seed % (ulong)(long)lyawix.bsyjqw(460) < (ulong)(long)lyawix.bsyjqw(461))
                {
                    seed ^= (ulong)lyawix.bsyjqw(462);
                }
                ulong remainder = seed % (ulong)(long)lyawix.bsyjqw(463);
                int state = lyawix.bsyjqw(37);
                // The outer dispatch starts at a small literal; its XOR key 981 sets the first
                // outer case.
                int dispatch = 2;
                while (true)
                {
                    dispatch ^= lyawix.bsyjqw(981);
                    switch (dispatch)
                    {
                    case 147:
                        state = lyawix.bsyjqw(37);
                        dispatch = 2;
                        continue;
                    case 148:
                        dispatch = 0;
                        continue;
                    case 149:
                        switch (state)
                        {
                        case 155:
                            // A long enough text hands off to qacnaq and returns its result
                            // unchanged.
                            if (Enumerable.Count(Enumerable.ToArray(text + lyawiw.bsyjqt(44029))) >= lyawix.bsyjqw(3))
                            {
                                return lyawaj.qacnaq(seed, licenseKey, product);
                            }
                            state = 15;
                            break;
                        case 156:
                            state = 13;
                            break;
                        case 157:
                            // Fills text from the remainder; until then text is null.
                            text = remainder.ToString(lyawiw.bsyjqt(43912));
                            state = lyawix.bsyjqw(18);
                            break;
                        case 158:
                            // Fixed-result exit that skips qacnaq.
                            return lyawix.bsyjqw(1) != 0;
                        default:
                            dispatch = 7;
                            continue;
                        }
                        // The inner state is XORed with the same key as dispatch in this method.
                        state ^= lyawix.bsyjqw(1081);
                        dispatch = lyawix.bsyjqw(0);
                        continue;
                    case 150:
                        state ^= lyawix.bsyjqw(1081);
                        dispatch = lyawix.bsyjqw(0);
                        continue;
                    default:
                        dispatch = lyawix.bsyjqw(0);
                        continue;
                    }
                }
            }
            // Path for seeds at or above the threshold.
            return lyawaj.qacnaq(seed, licenseKey, product);
        }
    }
    internal static class lyawaj
    {
        /// <summary>
        /// Third step of the bool chain, forwarding to gcmnel or returning early.
        /// </summary>
        internal static bool qacnaq(ulong seed, string? licenseKey, lyawhb product)
        {
            string? text = null;
            seed %= (ulong)(long)lyawix.bsyjqw(464);
            if ((decimal)seed < new decimal(lyawix.bsyjqw(465)))
            {
                // The remainder test uses lyawix indices 53 and 466 here, not a consecutive run as
                // in the earlier steps.
                if (seed % (ulong)(long)lyawix.bsyjqw(53) < (ulong)(long)lyawix.bsyjqw(466))
                {
                    seed ^= (ulong)lyawix.bsyjqw(467);
                }
                ulong remainder = seed % (ulong)(long)lyawix.bsyjqw(468);
                int state = lyawhz.sdflly(115);
                // Both dispatch and state start from lyawhz.sdflly calls, and the reset case uses
                // the same calls again.
                int dispatch = lyawhz.sdflly(117);
                while (true)
                {
                    dispatch ^= lyawix.bsyjqw(1087);
                    switch (dispatch)
                    {
                    case -153:
                        dispatch = -14;
                        continue;
                    case -152:
                        state = lyawhz.sdflly(115);
                        dispatch = lyawhz.sdflly(117);
                        continue;
                    case -151:
                        switch (state)
                        {
                        case -152:
                            // Formats the remainder into text for the later length check.
                            text = remainder.ToString(lyawiw.bsyjqt(43927));
                            state = -7;
                            break;
                        case -151:
                            // Returns gcmnel's result once the text is long enough.
                            if (Enumerable.Count(Enumerable.ToArray(text + lyawiw.bsyjqt(43921))) >= lyawix.bsyjqw(3))
                            {
                                return lyawak.gcmnel(seed, licenseKey, product);
                            }
                            state = -5;
                            break;
                        case -150:
                            state = -6;
                            break;
                        case -149:
                            // Ends the chain here with a lyawix-derived bool.
                            return lyawix.bsyjqw(1) != 0;
                        default:
                            dispatch = -3;
                            continue;
                        }
                        // Here the state XOR key is lyawix.bsyjqw(461), separate from dispatch's
                        // key.
                        state ^= lyawix.bsyjqw(461);
                        dispatch = lyawje.guthyb.bsyjtu(99);
                        continue;
                    case -150:
                        state ^= lyawix.bsyjqw(461);
                        dispatch = lyawje.guthyb.bsyjtu(99);
                        continue;
                    default:
                        dispatch = lyawje.guthyb.bsyjtu(99);
                        continue;
                    }
                }
            }
            // The seed reaches gcmnel reduced, and XORed only if the remainder test above passed.
            return lyawak.gcmnel(seed, licenseKey, product);
        }
    }
    internal static class lyawak
    {
        /// <summary>
        /// Fourth step of the bool chain, forwarding to lyawal.vapikb under the same rules as the
        /// three before it.
        /// </summary>
        internal static bool gcmnel(ulong seed, string? licenseKey, lyawhb product)
        {
            string? text = null;
            seed %= (ulong)(long)lyawix.bsyjqw(469);
            if ((decimal)seed < new decimal(lyawix.bsyjqw(470)))
            {
                // Remainder test that decides whether the seed is XORed before the state machine.
                if (seed % (ulong)(long)lyawix.bsyjqw(317) < (ulong)(long)lyawix.bsyjqw(471))
                {
                    seed ^= (ulong)lyawix.bsyjqw(472);
                }
                ulong remainder = seed % (ulong)(long)lyawix.bsyjqw(473);
                int state = lyawhe.heedug(127);
                int dispatch = -9;
                while (true)
                {
                    dispatch ^= lyawix.bsyjqw(1088);
                    switch (dispatch)
                    {
                    case -153:
                        state = lyawhe.heedug(127);
                        dispatch = -9;
                        continue;
                    case -152:
                        switch (state)
                        {
                        // Moves state on without doing any work.
                        case -151:
                            state = -12;
                            break;
                        case -150:
                            // Sets the text used by the length check below.
                            text = remainder.ToString(lyawiw.bsyjqt(42047));
                            state = -10;
                            break;
                        case -149:
                            // A long enough text hands the seed to vapikb and returns its result.
                            if (Enumerable.Count(Enumerable.ToArray(text + lyawiw.bsyjqt(42041))) >= lyawix.bsyjqw(3))
                            {
                                return lyawal.vapikb(seed, licenseKey, product);
                            }
                            state = -15;
                            break;
                        case -148:
                            // Returns a fixed bool without calling vapikb.
                            return lyawix.bsyjqw(1) != 0;
                        default:
                            dispatch = -6;
                            continue;
                        }
                        state ^= lyawix.bsyjqw(1088);
                        dispatch = lyawhz.sdflly(116);
                        continue;
                    case -151:
                        // dispatch is taken from a lyawgf helper rather than a literal.
                        dispatch = lyawgf.ahpvsr(85);
                        continue;
                    case -150:
                        state ^= lyawix.bsyjqw(1088);
                        dispatch = lyawhz.sdflly(116);
                        continue;
                    default:
                        dispatch = lyawhz.sdflly(116);
                        continue;
                    }
                }
            }
            // Seeds at or above the threshold go straight to vapikb.
            return lyawal.vapikb(seed, licenseKey, product);
        }
    }
}
