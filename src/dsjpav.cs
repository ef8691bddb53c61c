/*
 * Fourteen static step classes form a chain that carries a ulong seed, a nullable text and a
 * dsjpek context from one step to the next, with the last step handing off to dsjpbj.tbtict. Each
 * step reduces the seed by a modulus and runs a switch-driven state loop that picks one of three
 * outcomes. It may then XOR the seed, and may run a second loop over a remainder before
 * forwarding. The steps share no fields: only the arguments pass along, and text and context are
 * forwarded without being read. Every constant comes from lookup calls whose values aren't visible
 * here, so which branches run depends entirely on those lookups.
 */
#nullable enable
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions;

    /// <summary>
    /// Outcomes of a step's first state loop. Pending keeps that loop spinning. Mix XORs the seed
    /// and then moves on to Remainder. Remainder runs the second loop over seed modulo a lookup
    /// value. Next skips straight to the call that forwards to the following step.
    /// </summary>
    internal enum GuardStage
{
    Pending,
    Mix,
    Remainder,
    Next
}

/// <summary>
/// ChainStep01 starts the chain, and its Run calls ChainStep02.Run. Later steps repeat the same
/// structure with different lookup indices and case labels.
/// </summary>
internal static class ChainStep01
{
    /// <summary>
    /// Run returns nothing. Its only visible effects are on local values and on whether the next
    /// step gets called, which a return inside the Remainder loop prevents.
    /// </summary>
    internal static void Run(ulong seed, string? text, dsjpek context)
    {
        int hash = default;
        // Reducing the seed before any comparison bounds every later test. A lookup of zero would
        // throw DivideByZeroException. A negative int cast to ulong becomes a very large divisor,
        // so the modulo would leave most seeds unchanged.
        seed %= (ulong)dsjpgh.lkbdvi(859);
        var stage = GuardStage.Pending;
        // The start value is XORed before the first switch. The label the first pass actually
        // tests is this value XOR the key on the next line, not this value itself.
        int state = dsjpew.wtkpsx(118);
        // The loop runs until a case moves stage off Pending. Cases that only assign state hand
        // the next pass a value that is XORed again before the switch. So each literal assigned
        // below is a pre-XOR value: its label on the next pass is literal XOR key.
        while (stage == GuardStage.Pending)
        {
            // XORing twice with the same key cancels out. The default branch restores the start
            // value, so the pass after a miss tests the same label as the very first pass.
            state ^= dsjpgh.lkbdvi(1089);
            switch (state)
            {
                case -149:
                    state = -26;
                    break;
                case -148:
                    // A seed at or above this threshold selects Next. That skips both the Mix XOR
                    // and the Remainder loop, so the seed is forwarded with only the reduction
                    // from the top of Run.
                    if (seed >= (ulong)dsjpgh.lkbdvi(860))
                        stage = GuardStage.Next;
                    else
                        state = -32;
                    break;
                case -147:
                    // The seed is tested modulo a second lookup. A large enough residue goes to
                    // Remainder directly, without the Mix XOR. Otherwise the loop continues from
                    // the state returned by dsjpfb.lltonx.
                    if (seed % (ulong)dsjpgh.lkbdvi(454) >= (ulong)dsjpgh.lkbdvi(3))
                        stage = GuardStage.Remainder;
                    else
                        state = dsjpfb.lltonx(81);
                    break;
                case -146:
                    // Mix is the only path that changes the seed beyond the initial reduction.
                    stage = GuardStage.Mix;
                    break;
                default:
                    state = dsjpew.wtkpsx(118);
                    break;
            }
        }
        // Mix and Remainder are tested in sequence rather than as alternatives. Setting stage to
        // Remainder inside this block is what makes the block below run after the XOR.
        if (stage == GuardStage.Mix)
        {
            seed ^= (ulong)dsjpgh.lkbdvi(861);
            stage = GuardStage.Remainder;
        }
        if (stage == GuardStage.Remainder)
        {
            // The remainder is taken from the seed after any Mix XOR. It is used only to produce
            // the hash and never changes the seed that is forwarded.
            var remainder = seed % (ulong)dsjpgh.lkbdvi(862);
            int check = dsjpgh.lkbdvi(1046);
            while (stage == GuardStage.Remainder)
            {
                // The second loop uses the same XOR-then-switch scheme, with its own start value
                // and key.
                check ^= dsjpgh.lkbdvi(1090);
                switch (check)
                {
                    case 135:
                        // The remainder is formatted with a format string from dsjpgg.lkbdvf, and
                        // the string's hash code is kept in hash. The next state, 0, is XORed on
                        // the next pass before being matched.
                        hash = remainder.ToString(dsjpgg.lkbdvf(19185)).GetHashCode();
                        check = 0;
                        break;
                    case 136:
                        // Adding an int to a string concatenates them, and Enumerable.ToArray over
                        // the result yields its characters. For example, hash -12345 gives
                        // "-12345": six characters plus the appended string's length. A long
                        // enough result ends the loop with Next. Otherwise the loop continues from
                        // state 2.
                        if (Enumerable.ToArray(hash + dsjpgg.lkbdvf(19187)).Count() >= dsjpgh.lkbdvi(3))
                            stage = GuardStage.Next;
                        else
                            check = 2;
                        break;
                    case 137:
                        check = 1;
                        break;
                    case 138:
                        // Returning here ends Run before the forward call below. No later step
                        // runs, and neither does the final handoff.
                        return;
                    default:
                        check = dsjpgh.lkbdvi(1046);
                        break;
                }
            }
        }
        // The forwarded seed is the reduced and possibly XORed value, so each step works on a
        // progressively narrowed seed. text and context pass through unchanged.
        ChainStep02.Run(seed, text, context);
    }
}
/// <summary>
/// ChainStep02 keeps the layout of ChainStep01 but uses its own modulus, thresholds and XOR keys,
/// and forwards to ChainStep03.
/// </summary>
internal static class ChainStep02
{
    internal static void Run(ulong seed, string? text, dsjpek context)
    {
        int hash = default;
        // The seed arriving here is already reduced by the previous step, and this reduction
        // narrows it further. If this modulus is larger than the previous one, the reduction has
        // no effect on the value.
        seed %= (ulong)dsjpgh.lkbdvi(863);
        var stage = GuardStage.Pending;
        int state = dsjpgh.lkbdvi(31);
        while (stage == GuardStage.Pending)
        {
            // The start value comes from dsjpgh.lkbdvi(31), and the default branch restores the
            // same value. A miss therefore always repeats the first tested label.
            state ^= dsjpgh.lkbdvi(1086);
            switch (state)
            {
                case 146:
                    state = 21;
                    break;
                case 147:
                    if (seed >= (ulong)dsjpgh.lkbdvi(864))
                        stage = GuardStage.Next;
                    else
                        state = 19;
                    break;
                case 148:
                    // The residue test compares against dsjpgh.lkbdvi(16). When the residue falls
                    // below it, the loop continues from the state given by dsjpgh.lkbdvi(128)
                    // rather than from a literal.
                    if (seed % (ulong)dsjpgh.lkbdvi(865) >= (ulong)dsjpgh.lkbdvi(16))
                        stage = GuardStage.Remainder;
                    else
                        state = dsjpgh.lkbdvi(128);
                    break;
                case 149:
                    stage = GuardStage.Mix;
                    break;
                default:
                    state = dsjpgh.lkbdvi(31);
                    break;
            }
        }
        if (stage == GuardStage.Mix)
        {
            seed ^= (ulong)dsjpgh.lkbdvi(866);
            stage = GuardStage.Remainder;
        }
        if (stage == GuardStage.Remainder)
        {
            var remainder = seed % (ulong)dsjpgh.lkbdvi(192);
            // check starts from dsjpgh.lkbdvi(0), and the default branch below uses the same value
            // to resume.
            int check = dsjpgh.lkbdvi(0);
            while (stage == GuardStage.Remainder)
            {
                check ^= dsjpgh.lkbdvi(981);
                switch (check)
                {
                    case 149:
                        hash = remainder.ToString(dsjpgg.lkbdvf(21763)).GetHashCode();
                        // After computing the hash, the next state comes from a lookup rather than
                        // a literal, so which case follows depends on dsjpgh.lkbdvi(3) XOR the
                        // key.
                        check = dsjpgh.lkbdvi(3);
                        break;
                    case 150:
                        // This case only moves the loop to another state without touching hash or
                        // stage. It matters only when a previous transition's value XOR the key
                        // lands on this label.
                        check = 2;
                        break;
                    case 151:
                        // A too-short concatenation continues from state 12, which the default
                        // branch catches unless 12 XOR the key hits a label. hash starts at 0, so
                        // if this case ran before the hash case the number part would be "0".
                        if (Enumerable.ToArray(hash + dsjpgg.lkbdvf(21789)).Count() >= dsjpgh.lkbdvi(3))
                            stage = GuardStage.Next;
                        else
                            check = 12;
                        break;
                    case 152:
                        return;
                    default:
                        check = dsjpgh.lkbdvi(0);
                        break;
                }
            }
        }
        // The forward call is reached only through the Next outcome of either loop. Returning from
        // case 152 skips it.
        ChainStep03.Run(seed, text, context);
    }
}
/// <summary>
/// ChainStep03 keeps the same two-loop structure. In its first switch the threshold check appears
/// at the top, but the order of execution is set by state values, not by the order of the labels.
/// </summary>
internal static class ChainStep03
{
    internal static void Run(ulong seed, string? text, dsjpek context)
    {
        int hash = default;
        seed %= (ulong)dsjpgh.lkbdvi(867);
        var stage = GuardStage.Pending;
        // dsjpgh.lkbdvi(2) is both the first state and the reset value used by the default branch.
        int state = dsjpgh.lkbdvi(2);
        while (stage == GuardStage.Pending)
        {
            state ^= dsjpgh.lkbdvi(840);
            switch (state)
            {
                case 148:
                    // The threshold for skipping to Next is dsjpgh.lkbdvi(868). Below it, the loop
                    // continues from the state given by dsjpgh.lkbdvi(13).
                    if (seed >= (ulong)dsjpgh.lkbdvi(868))
                        stage = GuardStage.Next;
                    else
                        state = dsjpgh.lkbdvi(13);
                    break;
                case 149:
                    state = 7;
                    break;
                case 150:
                    if (seed % (ulong)dsjpgh.lkbdvi(869) >= (ulong)dsjpgh.lkbdvi(18))
                        stage = GuardStage.Remainder;
                    else
                        state = 5;
                    break;
                case 151:
                    stage = GuardStage.Mix;
                    break;
                default:
                    state = dsjpgh.lkbdvi(2);
                    break;
            }
        }
        if (stage == GuardStage.Mix)
        {
            // As in every step, the Mix XOR key is a separate lookup, here dsjpgh.lkbdvi(870). It
            // is applied only once, and only on the Mix path.
            seed ^= (ulong)dsjpgh.lkbdvi(870);
            stage = GuardStage.Remainder;
        }
        if (stage == GuardStage.Remainder)
        {
            var remainder = seed % (ulong)dsjpgh.lkbdvi(808);
            int check = dsjpgh.lkbdvi(12);
            while (stage == GuardStage.Remainder)
            {
                check ^= dsjpgh.lkbdvi(1092);
                switch (check)
                {
                    case 135:
                        // The hash case hands off to state 4, and case 137 hands off to state 5.
                        // This case and those transitions form the route toward the length check
                        // at 136, depending on how each literal XORs with the key.
                        hash = remainder.ToString(dsjpgg.lkbdvf(21778)).GetHashCode();
                        check = 4;
                        break;
                    case 136:
                        if (Enumerable.ToArray(hash + dsjpgg.lkbdvf(21806)).Count() >= dsjpgh.lkbdvi(3))
                            stage = GuardStage.Next;
                        else
                            check = 6;
                        break;
                    case 137:
                        check = 5;
                        break;
                    case 138:
                        return;
                    default:
                        check = dsjpgh.lkbdvi(12);
                        break;
                }
            }
        }
        // On completion the step forwards to ChainStep04 with the narrowed seed.
        ChainStep04.Run(seed, text, context);
    }
}
/// <summary>
/// ChainStep04 draws its first-loop start value from dsjpdj.paagiq rather than dsjpgh.lkbdvi, and
/// it forwards to ChainStep05.
/// </summary>
internal static class ChainStep04
{
    internal static void Run(ulong seed, string? text, dsjpek context)
    {
        int hash = default;
        seed %= (ulong)dsjpgh.lkbdvi(871);
        var stage = GuardStage.Pending;
        // The start and reset value comes from dsjpdj.paagiq(75). Case -138 uses
        // dsjpdw.iutgvx(100), so transitions mix several lookup sources.
        int state = dsjpdj.paagiq(75);
        while (stage == GuardStage.Pending)
        {
            state ^= dsjpgh.lkbdvi(1092);
            switch (state)
            {
                case -139:
                    if (seed >= (ulong)dsjpgh.lkbdvi(872))
                        stage = GuardStage.Next;
                    else
                        state = -5;
                    break;
                case -138:
                    state = dsjpdw.iutgvx(100);
                    break;
                case -137:
                    // The residue is tested against dsjpgh.lkbdvi(15) after reducing by
                    // dsjpgh.lkbdvi(873). A residue that is too small continues from literal -12.
                    if (seed % (ulong)dsjpgh.lkbdvi(873) >= (ulong)dsjpgh.lkbdvi(15))
                        stage = GuardStage.Remainder;
                    else
                        state = -12;
                    break;
                case -136:
                    stage = GuardStage.Mix;
                    break;
                default:
                    state = dsjpdj.paagiq(75);
                    break;
            }
        }
        if (stage == GuardStage.Mix)
        {
            seed ^= (ulong)dsjpgh.lkbdvi(874);
            stage = GuardStage.Remainder;
        }
        if (stage == GuardStage.Remainder)
        {
            // This remainder uses modulus dsjpgh.lkbdvi(699). As elsewhere, the modulus only
            // affects the formatted hash input, not the forwarded seed.
            var remainder = seed % (ulong)dsjpgh.lkbdvi(699);
            int check = dsjpgh.lkbdvi(1051);
            while (stage == GuardStage.Remainder)
            {
                check ^= dsjpgh.lkbdvi(427);
                switch (check)
                {
                    case 149:
                        hash = remainder.ToString(dsjpgg.lkbdvf(21793)).GetHashCode();
                        check = 30;
                        break;
                    case 150:
                        // The next state comes from dsjpgh.lkbdvi(639), so this transition's
                        // target isn't visible from the literal labels.
                        check = dsjpgh.lkbdvi(639);
                        break;
                    case 151:
                        if (Enumerable.ToArray(hash + dsjpgg.lkbdvf(21816)).Count() >= dsjpgh.lkbdvi(3))
                            stage = GuardStage.Next;
                        else
                            check = 17;
                        break;
                    case 152:
                        // Returning here ends the whole chain at step four.
                        return;
                    default:
                        check = dsjpgh.lkbdvi(1051);
                        break;
                }
            }
        }
        ChainStep05.Run(seed, text, context);
    }
}
/// <summary>
/// ChainStep05 follows the same pattern with negative labels in its second loop, and it forwards to
/// ChainStep06.
/// </summary>
internal static class ChainStep05
{
    internal static void Run(ulong seed, string? text, dsjpek context)
    {
        int hash = default;
        seed %= (ulong)dsjpgh.lkbdvi(875);
        var stage = GuardStage.Pending;
        int state = dsjpgh.lkbdvi(14);
        while (stage == GuardStage.Pending)
        {
            state ^= dsjpgh.lkbdvi(1091);
            switch (state)
            {
                case 149:
                    state = 6;
                    break;
                case 150:
                    if (seed >= (ulong)dsjpgh.lkbdvi(876))
                        stage = GuardStage.Next;
                    else
                        state = dsjpgh.lkbdvi(13);
                    break;
                case 151:
                    // The residue modulus here, dsjpgh.lkbdvi(865), is the same lookup used in
                    // ChainStep02, but the threshold differs (dsjpgh.lkbdvi(14)).
                    if (seed % (ulong)dsjpgh.lkbdvi(865) >= (ulong)dsjpgh.lkbdvi(14))
                        stage = GuardStage.Remainder;
                    else
                        state = 11;
                    break;
                case 152:
                    stage = GuardStage.Mix;
                    break;
                default:
                    state = dsjpgh.lkbdvi(14);
                    break;
            }
        }
        if (stage == GuardStage.Mix)
        {
            seed ^= (ulong)dsjpgh.lkbdvi(877);
            stage = GuardStage.Remainder;
        }
        if (stage == GuardStage.Remainder)
        {
            var remainder = seed % (ulong)dsjpgh.lkbdvi(797);
            // The second loop starts and resets from dsjpdj.paagiq(89), and a miss restarts it
            // there.
            int check = dsjpdj.paagiq(89);
            while (stage == GuardStage.Remainder)
            {
                check ^= dsjpgh.lkbdvi(764);
                switch (check)
                {
                    case -137:
                        hash = remainder.ToString(dsjpgg.lkbdvf(21814)).GetHashCode();
                        check = -13;
                        break;
                    case -136:
                        check = -14;
                        break;
                    case -135:
                        if (Enumerable.ToArray(hash + dsjpgg.lkbdvf(21808)).Count() >= dsjpgh.lkbdvi(3))
                            stage = GuardStage.Next;
                        else
                            check = dsjpew.wtkpsx(115);
                        break;
                    case -134:
                        return;
                    default:
                        check = dsjpdj.paagiq(89);
                        break;
                }
            }
        }
        // The narrowed seed goes to ChainStep06.
        ChainStep06.Run(seed, text, context);
    }
}
/// <summary>
/// ChainStep06 repeats the guard and forwards to ChainStep07. Its first loop uses the key
/// dsjpgh.lkbdvi(427), the same key as ChainStep04's second loop.
/// </summary>
internal static class ChainStep06
{
    internal static void Run(ulong seed, string? text, dsjpek context)
    {
        int hash = default;
        seed %= (ulong)dsjpgh.lkbdvi(878);
        var stage = GuardStage.Pending;
        int state = dsjpdj.paagiq(83);
        while (stage == GuardStage.Pending)
        {
            state ^= dsjpgh.lkbdvi(427);
            switch (state)
            {
                case -143:
                    // This case only hands the loop a new start from dsjpdj.paagiq(82). It doesn't
                    // test the seed.
                    state = dsjpdj.paagiq(82);
                    break;
                case -142:
                    if (seed >= (ulong)dsjpgh.lkbdvi(879))
                        stage = GuardStage.Next;
                    else
                        state = -6;
                    break;
                case -141:
                    if (seed % (ulong)dsjpgh.lkbdvi(880) >= (ulong)dsjpgh.lkbdvi(13))
                        stage = GuardStage.Remainder;
                    else
                        state = -3;
                    break;
                case -140:
                    stage = GuardStage.Mix;
                    break;
                default:
                    state = dsjpdj.paagiq(83);
                    break;
            }
        }
        if (stage == GuardStage.Mix)
        {
            // After this XOR, the remainder below comes from modulus dsjpgh.lkbdvi(171).
            seed ^= (ulong)dsjpgh.lkbdvi(881);
            stage = GuardStage.Remainder;
        }
        if (stage == GuardStage.Remainder)
        {
            var remainder = seed % (ulong)dsjpgh.lkbdvi(171);
            int check = dsjpdw.iutgvx(100);
            while (stage == GuardStage.Remainder)
            {
                check ^= dsjpgh.lkbdvi(1085);
                switch (check)
                {
                    case -143:
                        hash = remainder.ToString(dsjpgg.lkbdvf(21824)).GetHashCode();
                        check = -8;
                        break;
                    case -142:
                        // The next state comes from dsjpdj.paagiq(75), the value ChainStep04 uses
                        // to start its first loop.
                        check = dsjpdj.paagiq(75);
                        break;
                    case -141:
                        if (Enumerable.ToArray(hash + dsjpgg.lkbdvf(21826)).Count() >= dsjpgh.lkbdvi(3))
                            stage = GuardStage.Next;
                        else
                            check = -1;
                        break;
                    case -140:
                        return;
                    default:
                        check = dsjpdw.iutgvx(100);
                        break;
                }
            }
        }
        // Forward to ChainStep07 unless case -140 returned first.
        ChainStep07.Run(seed, text, context);
    }
}
/// <summary>
/// ChainStep07 keeps the structure and forwards to ChainStep08. Its second loop's key,
/// dsjpgh.lkbdvi(840), is also the modulus for its remainder.
/// </summary>
internal static class ChainStep07
{
    internal static void Run(ulong seed, string? text, dsjpek context)
    {
        int hash = default;
        seed %= (ulong)dsjpgh.lkbdvi(882);
        var stage = GuardStage.Pending;
        int state = dsjpdj.paagiq(87);
        while (stage == GuardStage.Pending)
        {
            state ^= dsjpgh.lkbdvi(1092);
            switch (state)
            {
                case -141:
                    if (seed >= (ulong)dsjpgh.lkbdvi(883))
                        stage = GuardStage.Next;
                    else
                        state = dsjpdj.paagiq(75);
                    break;
                case -140:
                    state = -8;
                    break;
                case -139:
                    if (seed % (ulong)dsjpgh.lkbdvi(884) >= (ulong)dsjpgh.lkbdvi(4))
                        stage = GuardStage.Remainder;
                    else
                        state = -6;
                    break;
                case -138:
                    stage = GuardStage.Mix;
                    break;
                default:
                    state = dsjpdj.paagiq(87);
                    break;
            }
        }
        if (stage == GuardStage.Mix)
        {
            seed ^= (ulong)dsjpgh.lkbdvi(885);
            stage = GuardStage.Remainder;
        }
        if (stage == GuardStage.Remainder)
        {
            // The remainder is the seed modulo dsjpgh.lkbdvi(840). The same lookup is XORed into
            // check on each pass, but the two uses are independent.
            var remainder = seed % (ulong)dsjpgh.lkbdvi(840);
            int check = dsjpgh.lkbdvi(15);
            while (stage == GuardStage.Remainder)
            {
                check ^= dsjpgh.lkbdvi(840);
                switch (check)
                {
                    case 148:
                        // This case only redirects to state 6, which is XORed on the next pass
                        // before matching.
                        check = 6;
                        break;
                    case 149:
                        hash = remainder.ToString(dsjpgg.lkbdvf(21860)).GetHashCode();
                        check = 4;
                        break;
                    case 150:
                        if (Enumerable.ToArray(hash + dsjpgg.lkbdvf(21856)).Count() >= dsjpgh.lkbdvi(3))
                            stage = GuardStage.Next;
                        else
                            check = 5;
                        break;
                    case 151:
                        return;
                    default:
                        check = dsjpgh.lkbdvi(15);
                        break;
                }
            }
        }
        // The narrowed seed goes to ChainStep08.
        ChainStep08.Run(seed, text, context);
    }
}
/// <summary>
/// ChainStep08 repeats the two-loop guard and forwards to ChainStep09.
/// </summary>
internal static class ChainStep08
{
    internal static void Run(ulong seed, string? text, dsjpek context)
    {
        int hash = default;
        seed %= (ulong)dsjpgh.lkbdvi(886);
        var stage = GuardStage.Pending;
        int state = dsjpgh.lkbdvi(15);
        while (stage == GuardStage.Pending)
        {
            state ^= dsjpgh.lkbdvi(764);
            switch (state)
            {
                case 141:
                    if (seed >= (ulong)dsjpgh.lkbdvi(887))
                        stage = GuardStage.Next;
                    else
                        state = 5;
                    break;
                case 142:
                    state = dsjpgh.lkbdvi(13);
                    break;
                case 143:
                    // The seed residue modulo dsjpgh.lkbdvi(888) is compared against
                    // dsjpgh.lkbdvi(17). A too-small residue continues from literal 26.
                    if (seed % (ulong)dsjpgh.lkbdvi(888) >= (ulong)dsjpgh.lkbdvi(17))
                        stage = GuardStage.Remainder;
                    else
                        state = 26;
                    break;
                case 144:
                    stage = GuardStage.Mix;
                    break;
                default:
                    state = dsjpgh.lkbdvi(15);
                    break;
            }
        }
        if (stage == GuardStage.Mix)
        {
            seed ^= (ulong)dsjpgh.lkbdvi(889);
            stage = GuardStage.Remainder;
        }
        if (stage == GuardStage.Remainder)
        {
            var remainder = seed % (ulong)dsjpgh.lkbdvi(890);
            // The second loop starts and resets from dsjpgh.lkbdvi(100), and it is XORed with
            // dsjpgh.lkbdvi(1091) on each pass.
            int check = dsjpgh.lkbdvi(100);
            while (stage == GuardStage.Remainder)
            {
                check ^= dsjpgh.lkbdvi(1091);
                switch (check)
                {
                    case 139:
                        hash = remainder.ToString(dsjpgg.lkbdvf(21883)).GetHashCode();
                        check = 30;
                        break;
                    case 140:
                        check = 31;
                        break;
                    case 141:
                        if (Enumerable.ToArray(hash + dsjpgg.lkbdvf(21894)).Count() >= dsjpgh.lkbdvi(3))
                            stage = GuardStage.Next;
                        else
                            check = dsjpgh.lkbdvi(460);
                        break;
                    case 142:
                        return;
                    default:
                        check = dsjpgh.lkbdvi(100);
                        break;
                }
            }
        }
        // Forward to ChainStep09.
        ChainStep09.Run(seed, text, context);
    }
}
/// <summary>
/// ChainStep09 repeats the guard, and it forwards to ChainStep10. In both of its switches the seed
/// or length test is listed first, which doesn't change execution order.
/// </summary>
internal static class ChainStep09
{
    internal static void Run(ulong seed, string? text, dsjpek context)
    {
        int hash = default;
        seed %= (ulong)dsjpgh.lkbdvi(891);
        var stage = GuardStage.Pending;
        int state = dsjpdj.paagiq(98);
        while (stage == GuardStage.Pending)
        {
            state ^= dsjpgh.lkbdvi(1092);
            switch (state)
            {
                case -137:
                    // Here the residue test occupies the first label. Falling short continues from
                    // dsjpew.wtkpsx(101).
                    if (seed % (ulong)dsjpgh.lkbdvi(893) >= (ulong)dsjpgh.lkbdvi(15))
                        stage = GuardStage.Remainder;
                    else
                        state = dsjpew.wtkpsx(101);
                    break;
                case -136:
                    state = -12;
                    break;
                case -135:
                    if (seed >= (ulong)dsjpgh.lkbdvi(892))
                        stage = GuardStage.Next;
                    else
                        state = -5;
                    break;
                case -134:
                    stage = GuardStage.Mix;
                    break;
                default:
                    state = dsjpdj.paagiq(98);
                    break;
            }
        }
        if (stage == GuardStage.Mix)
        {
            seed ^= (ulong)dsjpgh.lkbdvi(894);
            stage = GuardStage.Remainder;
        }
        if (stage == GuardStage.Remainder)
        {
            var remainder = seed % (ulong)dsjpgh.lkbdvi(895);
            int check = dsjpgh.lkbdvi(3);
            while (stage == GuardStage.Remainder)
            {
                check ^= dsjpgh.lkbdvi(1092);
                switch (check)
                {
                    case 141:
                        // hash starts at 0 in this method. Reaching this case before case 143
                        // would test the concatenation of "0" and the looked-up string.
                        if (Enumerable.ToArray(hash + dsjpgg.lkbdvf(21913)).Count() >= dsjpgh.lkbdvi(3))
                            stage = GuardStage.Next;
                        else
                            check = dsjpgh.lkbdvi(1051);
                        break;
                    case 142:
                        check = 2;
                        break;
                    case 143:
                        // After hashing, state 1 and case 142's state 2 route the loop onward,
                        // depending on how those literals XOR with the key.
                        hash = remainder.ToString(dsjpgg.lkbdvf(21923)).GetHashCode();
                        check = 1;
                        break;
                    case 144:
                        return;
                    default:
                        check = dsjpgh.lkbdvi(3);
                        break;
                }
            }
        }
        // Forward to ChainStep10.
        ChainStep10.Run(seed, text, context);
    }
}
/// <summary>
/// ChainStep10 repeats the guard and forwards to ChainStep11. Its first loop starts from the same
/// dsjpew.wtkpsx(118) value as ChainStep01 but uses a different key.
/// </summary>
internal static class ChainStep10
{
    internal static void Run(ulong seed, string? text, dsjpek context)
    {
        int hash = default;
        seed %= (ulong)dsjpgh.lkbdvi(896);
        var stage = GuardStage.Pending;
        int state = dsjpew.wtkpsx(118);
        while (stage == GuardStage.Pending)
        {
            state ^= dsjpgh.lkbdvi(71);
            switch (state)
            {
                case -147:
                    if (seed % (ulong)dsjpgh.lkbdvi(897) >= (ulong)dsjpgh.lkbdvi(4))
                        stage = GuardStage.Remainder;
                    else
                        state = -2;
                    break;
                case -146:
                    state = dsjpew.wtkpsx(116);
                    break;
                case -145:
                    // The skip threshold here is dsjpgh.lkbdvi(315). Below it, the loop continues
                    // from literal -29.
                    if (seed >= (ulong)dsjpgh.lkbdvi(315))
                        stage = GuardStage.Next;
                    else
                        state = -29;
                    break;
                case -144:
                    stage = GuardStage.Mix;
                    break;
                default:
                    state = dsjpew.wtkpsx(118);
                    break;
            }
        }
        if (stage == GuardStage.Mix)
        {
            seed ^= (ulong)dsjpgh.lkbdvi(898);
            stage = GuardStage.Remainder;
        }
        if (stage == GuardStage.Remainder)
        {
            var remainder = seed % (ulong)dsjpgh.lkbdvi(155);
            // The second loop starts and resets from dsjpew.wtkpsx(110).
            int check = dsjpew.wtkpsx(110);
            while (stage == GuardStage.Remainder)
            {
                check ^= dsjpgh.lkbdvi(1087);
                switch (check)
                {
                    case -135:
                        check = -24;
                        break;
                    case -134:
                        hash = remainder.ToString(dsjpgg.lkbdvf(21951)).GetHashCode();
                        check = -22;
                        break;
                    case -133:
                        if (Enumerable.ToArray(hash + dsjpgg.lkbdvf(21962)).Count() >= dsjpgh.lkbdvi(3))
                            stage = GuardStage.Next;
                        else
                            check = -19;
                        break;
                    case -132:
                        // Returning here stops the chain before ChainStep11.
                        return;
                    default:
                        check = dsjpew.wtkpsx(110);
                        break;
                }
            }
        }
        // Forward to ChainStep11.
        ChainStep11.Run(seed, text, context);
    }
}
/// <summary>
/// ChainStep11 repeats the guard and forwards to ChainStep12. Its first loop starts from
/// dsjpfb.lltonx(80).
/// </summary>
internal static class ChainStep11
{
    internal static void Run(ulong seed, string? text, dsjpek context)
    {
        int hash = default;
        seed %= (ulong)dsjpgh.lkbdvi(899);
        var stage = GuardStage.Pending;
        int state = dsjpfb.lltonx(80);
        while (stage == GuardStage.Pending)
        {
            state ^= dsjpgh.lkbdvi(981);
            switch (state)
            {
                case -135:
                    if (seed >= (ulong)dsjpgh.lkbdvi(900))
                        stage = GuardStage.Next;
                    else
                        state = -17;
                    break;
                case -134:
                    state = -18;
                    break;
                case -133:
                    if (seed % (ulong)dsjpgh.lkbdvi(901) >= (ulong)dsjpgh.lkbdvi(4))
                        stage = GuardStage.Remainder;
                    else
                        state = -24;
                    break;
                case -132:
                    stage = GuardStage.Mix;
                    break;
                default:
                    state = dsjpfb.lltonx(80);
                    break;
            }
        }
        if (stage == GuardStage.Mix)
        {
            // The Mix XOR uses dsjpgh.lkbdvi(902). The following remainder uses modulus
            // dsjpgh.lkbdvi(785).
            seed ^= (ulong)dsjpgh.lkbdvi(902);
            stage = GuardStage.Remainder;
        }
        if (stage == GuardStage.Remainder)
        {
            var remainder = seed % (ulong)dsjpgh.lkbdvi(785);
            int check = dsjpdj.paagiq(79);
            while (stage == GuardStage.Remainder)
            {
                check ^= dsjpgh.lkbdvi(1089);
                switch (check)
                {
                    case -141:
                        hash = remainder.ToString(dsjpgg.lkbdvf(21970)).GetHashCode();
                        check = -8;
                        break;
                    case -140:
                        // The next state comes from dsjpdj.paagiq(75), a lookup rather than a
                        // literal.
                        check = dsjpdj.paagiq(75);
                        break;
                    case -139:
                        if (Enumerable.ToArray(hash + dsjpgg.lkbdvf(21998)).Count() >= dsjpgh.lkbdvi(3))
                            stage = GuardStage.Next;
                        else
                            check = -5;
                        break;
                    case -138:
                        return;
                    default:
                        check = dsjpdj.paagiq(79);
                        break;
                }
            }
        }
        // Forward to ChainStep12.
        ChainStep12.Run(seed, text, context);
    }
}
/// <summary>
/// ChainStep12 repeats the guard and forwards to ChainStep13. Its residue test again appears before
/// the threshold test among the labels.
/// </summary>
internal static class ChainStep12
{
    internal static void Run(ulong seed, string? text, dsjpek context)
    {
        int hash = default;
        seed %= (ulong)dsjpgh.lkbdvi(903);
        var stage = GuardStage.Pending;
        int state = dsjpgh.lkbdvi(4);
        while (stage == GuardStage.Pending)
        {
            state ^= dsjpgh.lkbdvi(1089);
            switch (state)
            {
                case 141:
                    if (seed % (ulong)dsjpgh.lkbdvi(905) >= (ulong)dsjpgh.lkbdvi(3))
                        stage = GuardStage.Remainder;
                    else
                        state = 29;
                    break;
                case 142:
                    state = dsjpgh.lkbdvi(3);
                    break;
                case 143:
                    if (seed >= (ulong)dsjpgh.lkbdvi(904))
                        stage = GuardStage.Next;
                    else
                        state = 0;
                    break;
                case 144:
                    stage = GuardStage.Mix;
                    break;
                default:
                    state = dsjpgh.lkbdvi(4);
                    break;
            }
        }
        if (stage == GuardStage.Mix)
        {
            seed ^= (ulong)dsjpgh.lkbdvi(906);
            stage = GuardStage.Remainder;
        }
        if (stage == GuardStage.Remainder)
        {
            var remainder = seed % (ulong)dsjpgh.lkbdvi(907);
            int check = dsjpew.wtkpsx(110);
            while (stage == GuardStage.Remainder)
            {
                check ^= dsjpgh.lkbdvi(840);
                switch (check)
                {
                    case -137:
                        // This case hands the loop a state from dsjpfb.lltonx(88).
                        check = dsjpfb.lltonx(88);
                        break;
                    case -136:
                        // If this runs before the hash case at -135, hash is still 0, so the count
                        // covers "0" plus the looked-up string.
                        if (Enumerable.ToArray(hash + dsjpgg.lkbdvf(21991)).Count() >= dsjpgh.lkbdvi(3))
                            stage = GuardStage.Next;
                        else
                            check = -24;
                        break;
                    case -135:
                        hash = remainder.ToString(dsjpgg.lkbdvf(22012)).GetHashCode();
                        check = -22;
                        break;
                    case -134:
                        return;
                    default:
                        check = dsjpew.wtkpsx(110);
                        break;
                }
            }
        }
        // Forward to ChainStep13.
        ChainStep13.Run(seed, text, context);
    }
}
/// <summary>
/// ChainStep13 repeats the guard and forwards to ChainStep14.
/// </summary>
internal static class ChainStep13
{
    internal static void Run(ulong seed, string? text, dsjpek context)
    {
        int hash = default;
        seed %= (ulong)dsjpgh.lkbdvi(908);
        var stage = GuardStage.Pending;
        int state = dsjpdj.paagiq(75);
        while (stage == GuardStage.Pending)
        {
            state ^= dsjpgh.lkbdvi(1089);
            switch (state)
            {
                case -140:
                    if (seed >= (ulong)dsjpgh.lkbdvi(909))
                        stage = GuardStage.Next;
                    else
                        state = -5;
                    break;
                case -139:
                    state = dsjpdj.paagiq(82);
                    break;
                case -138:
                    // This step's residue threshold is dsjpgh.lkbdvi(37), compared against the
                    // seed modulo dsjpgh.lkbdvi(910).
                    if (seed % (ulong)dsjpgh.lkbdvi(910) >= (ulong)dsjpgh.lkbdvi(37))
                        stage = GuardStage.Remainder;
                    else
                        state = -6;
                    break;
                case -137:
                    stage = GuardStage.Mix;
                    break;
                default:
                    state = dsjpdj.paagiq(75);
                    break;
            }
        }
        if (stage == GuardStage.Mix)
        {
            seed ^= (ulong)dsjpgh.lkbdvi(911);
            stage = GuardStage.Remainder;
        }
        if (stage == GuardStage.Remainder)
        {
            var remainder = seed % (ulong)dsjpgh.lkbdvi(524);
            // The second loop starts and resets from dsjpdj.paagiq(85), and it is XORed with
            // dsjpgh.lkbdvi(764).
            int check = dsjpdj.paagiq(85);
            while (stage == GuardStage.Remainder)
            {
                check ^= dsjpgh.lkbdvi(764);
                switch (check)
                {
                    case -148:
                        if (Enumerable.ToArray(hash + dsjpgg.lkbdvf(21509)).Count() >= dsjpgh.lkbdvi(3))
                            stage = GuardStage.Next;
                        else
                            check = -27;
                        break;
                    case -147:
                        check = dsjpdj.paagiq(90);
                        break;
                    case -146:
                        // The hash uses format string dsjpgg.lkbdvf(21506). The hand-off state is
                        // -26.
                        hash = remainder.ToString(dsjpgg.lkbdvf(21506)).GetHashCode();
                        check = -26;
                        break;
                    case -145:
                        return;
                    default:
                        check = dsjpdj.paagiq(85);
                        break;
                }
            }
        }
        // Forward to ChainStep14.
        ChainStep14.Run(seed, text, context);
    }
}
/// <summary>
/// ChainStep14 is the last guard step. Instead of another step, it calls dsjpbj.tbtict with the
/// seed after all fourteen reductions and any Mix XORs.
/// </summary>
internal static class ChainStep14
{
    internal static void Run(ulong seed, string? text, dsjpek context)
    {
        int hash = default;
        seed %= (ulong)dsjpgh.lkbdvi(912);
        var stage = GuardStage.Pending;
        int state = dsjpfb.lltonx(86);
        while (stage == GuardStage.Pending)
        {
            state ^= dsjpgh.lkbdvi(981);
            switch (state)
            {
                case -142:
                    if (seed >= (ulong)dsjpgh.lkbdvi(913))
                        stage = GuardStage.Next;
                    else
                        state = dsjpew.wtkpsx(116);
                    break;
                case -141:
                    state = -25;
                    break;
                case -140:
                    // The residue uses modulus dsjpgh.lkbdvi(264) and threshold dsjpgh.lkbdvi(18).
                    // A too-small residue continues from literal -31.
                    if (seed % (ulong)dsjpgh.lkbdvi(264) >= (ulong)dsjpgh.lkbdvi(18))
                        stage = GuardStage.Remainder;
                    else
                        state = -31;
                    break;
                case -139:
                    stage = GuardStage.Mix;
                    break;
                default:
                    state = dsjpfb.lltonx(86);
                    break;
            }
        }
        if (stage == GuardStage.Mix)
        {
            seed ^= (ulong)dsjpgh.lkbdvi(914);
            stage = GuardStage.Remainder;
        }
        if (stage == GuardStage.Remainder)
        {
            var remainder = seed % (ulong)dsjpgh.lkbdvi(915);
            int check = dsjpdj.paagiq(82);
            while (stage == GuardStage.Remainder)
            {
                check ^= dsjpgh.lkbdvi(1092);
                switch (check)
                {
                    case -141:
                        check = -1;
                        break;
                    case -140:
                        hash = remainder.ToString(dsjpgg.lkbdvf(21534)).GetHashCode();
                        check = -7;
                        break;
                    case -139:
                        if (Enumerable.ToArray(hash + dsjpgg.lkbdvf(21541)).Count() >= dsjpgh.lkbdvi(3))
                            stage = GuardStage.Next;
                        else
                            check = -6;
                        break;
                    case -138:
                        // Returning here means dsjpbj.tbtict is never called for this seed.
                        return;
                    default:
                        check = dsjpdj.paagiq(82);
                        break;
                }
            }
        }
        // The final handoff passes the narrowed seed together with the original text and context,
        // which are unchanged across all fourteen steps.
        dsjpbj.tbtict(seed, text, context);
    }
}
