/*
 * Resolves a key against a context and runs a fixed sequence of seed checks that ends in a
 * handoff. ResolveGuard.TryResolve adds the current millisecond to the seed and builds a formatted
 * string from seed, key and context. A comparison on that string can set the static Triggered
 * flag; while it is set, a local state loop produces the result, and otherwise hajihu.qxblau does.
 * CheckChain.Start seeds a chain of fourteen step classes that each reduce the seed, pick a branch
 * and call the next step unless they return early. After the last step, text and target, which no
 * step changes, go to hajifr.oabxmj.
 */
#nullable enable
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions
{
  /// <summary>
  /// Keeps a process-wide flag alongside the resolve routine, so one positive comparison changes
  /// how every later call on any thread behaves.
  /// </summary>
  internal static class ResolveGuard
  {
    /// <summary>
    /// Nothing here resets this flag: once TryResolve sets it to true, it stays true for the rest
    /// of the process.
    /// </summary>
    internal static bool Triggered;

    /// <summary>
    /// Returns a bool and writes the resolved string to result through one of two routes chosen by
    /// Triggered. The seed is a by-value ulong, so the millisecond added inside never reaches the
    /// caller.
    /// </summary>
    internal static bool TryResolve(ulong seed, string? key, hajijd context, out string? result)
    {
      // Adds the millisecond part of the local clock, 0 to 999, so the same seed gives different
      // strings from call to call. For instance, seed 42 at millisecond 250 becomes 292 before it
      // is formatted.
      seed += (ulong) DateTime.Now.Millisecond;
      // The composite string always begins with the seed's default decimal text, followed by key
      // and context laid out by a format string fetched from hajiky.qwgphs.
      string str = seed.ToString() + string.Format(hajiky.qwgphs(40973), key, context);
      // The comparison runs only while the flag is false, so a true flag is never overwritten by a
      // later mismatch.
      if (!ResolveGuard.Triggered)
        ResolveGuard.Triggered = str == seed.ToString(hajiky.qwgphs(40991));
      if (ResolveGuard.Triggered)
      {
        // Sets result to null before the loop so every exit from the triggered route has it
        // assigned, which the out parameter requires.
        result = null;
        // Seeds the inner dispatcher that the case -112 branch reads, and the case -114 branch
        // restores the same start values.
        int inner = hajiip.tbtjrx(92);
        int outer = -7;
        while (true)
        {
          // Each pass XORs outer with a fixed mask before the switch, so the numbers assigned at
          // the end of a case are not the case labels they lead to; the label reached is the
          // assigned number XOR the mask.
          outer ^= hajikz.qwgphv(986);
          switch (outer)
          {
            // Resets both dispatch variables to their starting values, which reruns the inner
            // sequence from the beginning.
            case -114:
              inner = hajiip.tbtjrx(92);
              outer = -7;
              continue;
            case -113:
              outer = -25;
              continue;
            // Only this branch reads inner, so every value that can make the method return passes
            // through here.
            case -112:
              // break inside this inner switch leaves the switch only and runs the two assignments
              // after it, while continue in the default case goes straight back to the outer while
              // loop.
              switch (inner)
              {
                case -116:
                  // This branch is the only one that gives result a non-null value on the
                  // triggered route. It holds context formatted through a fetched format string.
                  result = string.Format(hajiky.qwgphs(40985), context);
                  inner = -2;
                  break;
                case -115:
                  result.Substring(hajikz.qwgphv(1), result.Length - hajikz.qwgphv(0));
                  inner = -4;
                  break;
                case -114:
                  // Takes a fresh inner value from a separate provider, so the next inner case
                  // depends on hajijz.melcul and not on a literal here.
                  inner = hajijz.melcul(78);
                  break;
                case -113:
                  // The only exit from the triggered loop. The returned bool is whether
                  // hajikz.qwgphv(0) is non-zero, and result keeps whatever the earlier inner
                  // cases left in it.
                  return hajikz.qwgphv(0) != 0;
                default:
                  // An unrecognised inner value sends control back to the outer switch without
                  // applying the inner mask.
                  outer = -26;
                  continue;
              }
              // Re-masks inner and reloads outer, which is how the loop moves from one inner step
              // to the next; case -111 does the same without reading inner first.
              inner ^= hajikz.qwgphv(1070);
              outer = hajikj.qwenjh(110);
              continue;
            case -111:
              inner ^= hajikz.qwgphv(1070);
              outer = hajikj.qwenjh(110);
              continue;
            default:
              outer = hajikj.qwenjh(110);
              continue;
          }
        }
      }
      // On the untriggered route the bool and result both come from hajihu.qxblau, which receives
      // key and context unchanged. The seed and the composite string are not passed on.
      return hajihu.qxblau(key, context, out result);
    }
  }

  internal static class CheckChain
  {
    /// <summary>
    /// Entry point of the chain. It takes no seed from the caller, so every run starts from the
    /// same provider value.
    /// </summary>
    public static void Start(string? text, hajijd target)
    {
      ulong seed = (ulong) hajikz.qwgphv(761);
      // Steps run strictly in numeric order, and each one calls the next, so a return inside any
      // step prevents all later steps and the final handoff.
      CheckChainStep01.Run(seed, text, target);
    }
  }

  internal static class CheckChainStep01
  {
    /// <summary>
    /// Each step follows one pattern: reduce the seed with a modulus, pick forward, scramble or
    /// plain in a first loop, then, unless forwarding, run a second loop that either continues the
    /// chain or returns.
    /// </summary>
    internal static void Run(ulong seed, string? text, hajijd target)
    {
      int hash = 0;
      // The modulus keeps the seed below the fetched divisor. For example, 1,005 % 1,000 leaves 5.
      // A divisor of zero would throw DivideByZeroException here.
      seed %= (ulong) hajikz.qwgphv(762);
      bool scramble = false;
      bool forward = false;
      int state = hajikz.qwgphv(1022);
      while (true)
      {
        // The first loop is a flattened dispatcher. The state is XORed before each comparison, and
        // states that match no branch are reset to the start value.
        state ^= hajikz.qwgphv(871);
        if (state == 115)
        {
          // A residue at or above the threshold leaves the loop with neither flag set, which leads
          // to the second loop with the seed unchanged.
          if (seed % (ulong) hajikz.qwgphv(255) >= (ulong) hajikz.qwgphv(13))
            break;
          state = hajikz.qwgphv(481);
        }
        else if (state == 116)
        {
          // A seed at or above this bound skips the second loop completely and passes the reduced
          // seed on as it is.
          if (seed >= (ulong) hajikz.qwgphv(763))
          {
            forward = true;
            break;
          }
          state = 30;
        }
        else if (state == 117)
          state = 24;
        else if (state == 118)
        {
          // The scramble exit differs from the plain exit only by the XOR applied to the seed just
          // below.
          scramble = true;
          break;
        }
        else
          state = hajikz.qwgphv(1022);
      }
      // Forwarding bypasses the whole block, so only the scramble and plain exits can end the
      // chain early.
      if (!forward)
      {
        if (scramble)
          seed ^= (ulong) hajikz.qwgphv(764);
        // The reduced value feeds only the hash string. The seed passed to the next step keeps its
        // own value.
        ulong reduced = seed % (ulong) hajikz.qwgphv(765);
        int phase = hajikj.qwenjh(114);
        while (true)
        {
          phase ^= hajikz.qwgphv(1072);
          if (phase == -102)
          {
            // hash's decimal text plus a fetched suffix is measured in characters, which requires
            // converting the string to an array first. hash 0 gives "0", one character, while -123
            // gives "-123", four. Reaching the threshold breaks out and continues the chain.
            if ((hash.ToString() + hajiky.qwgphs(41451)).ToArray().Count() >= hajikz.qwgphv(3))
              break;
            phase = -13;
          }
          else if (phase == -101)
            phase = -11;
          else if (phase == -100)
          {
            // The hash is the GetHashCode of the reduced value formatted with a fetched format
            // string, so the length test above depends on that formatted text.
            hash = reduced.ToString(hajiky.qwgphs(41443)).GetHashCode();
            phase = hajiip.tbtjrx(90);
          }
          else if (phase == -99)
            return;
          else
            phase = hajikj.qwenjh(114);
        }
      }
      // Reached after forwarding or after the second loop breaks. The seed passed on may have been
      // XORed by the scramble branch.
      CheckChainStep02.Run(seed, text, target);
    }
  }

  internal static class CheckChainStep02
  {
    internal static void Run(ulong seed, string? text, hajijd target)
    {
      int hash = 0;
      // The reduction applies to the seed that step 01 passed on, so the moduli compound along the
      // chain.
      seed %= (ulong) hajikz.qwgphv(766);
      bool scramble = false;
      bool forward = false;
      int state = hajikz.qwgphv(6);
      while (true)
      {
        state ^= hajikz.qwgphv(1071);
        if (state == 112)
        {
          // In this step the residue test uses the divisor from hajikz.qwgphv(768) and compares
          // the residue with the value from hajikz.qwgphv(2).
          if (seed % (ulong) hajikz.qwgphv(768) >= (ulong) hajikz.qwgphv(2))
            break;
          state = 21;
        }
        else if (state == 113)
        {
          if (seed >= (ulong) hajikz.qwgphv(767))
          {
            forward = true;
            break;
          }
          state = 22;
        }
        else if (state == 114)
          state = 20;
        else if (state == 115)
        {
          scramble = true;
          break;
        }
        else
          state = hajikz.qwgphv(6);
      }
      if (!forward)
      {
        // The scramble XOR is applied before the second modulus, so the branch taken in the first
        // loop also changes the value that gets hashed.
        if (scramble)
          seed ^= (ulong) hajikz.qwgphv(113);
        ulong reduced = seed % (ulong) hajikz.qwgphv(605);
        int phase = hajikz.qwgphv(1069);
        while (true)
        {
          phase ^= hajikz.qwgphv(560);
          // The branch order here puts the hash computation first, but which branch actually runs
          // first depends on the masked start value and not on where it appears in the code.
          if (phase == 113)
          {
            hash = reduced.ToString(hajiky.qwgphs(41461)).GetHashCode();
            phase = 24;
          }
          else if (phase == 114)
            phase = 25;
          else if (phase == 115)
          {
            if ((hash.ToString() + hajiky.qwgphs(41463)).ToArray().Count() >= hajikz.qwgphv(3))
              break;
            phase = hajikz.qwgphv(640);
          }
          else if (phase == 116)
            return;
          else
            phase = hajikz.qwgphv(1069);
        }
      }
      CheckChainStep03.Run(seed, text, target);
    }
  }

  internal static class CheckChainStep03
  {
    internal static void Run(ulong seed, string? text, hajijd target)
    {
      int hash = 0;
      // Each step fetches its own modulus, bounds and masks, so the path through one step says
      // nothing about the next.
      seed %= (ulong) hajikz.qwgphv(769);
      bool scramble = false;
      bool forward = false;
      int state = hajikz.qwgphv(1069);
      while (true)
      {
        state ^= hajikz.qwgphv(986);
        if (state == 113)
        {
          if (seed % (ulong) hajikz.qwgphv(612) >= (ulong) hajikz.qwgphv(13))
            break;
          state = 28;
        }
        else if (state == 114)
        {
          // The forward bound is compared with the reduced seed, so a bound at or above the
          // modulus from the line above can never be met.
          if (seed >= (ulong) hajikz.qwgphv(770))
          {
            forward = true;
            break;
          }
          state = 25;
        }
        else if (state == 115)
          state = 27;
        else if (state == 116)
        {
          scramble = true;
          break;
        }
        else
          state = hajikz.qwgphv(1069);
      }
      if (!forward)
      {
        if (scramble)
          seed ^= (ulong) hajikz.qwgphv(771);
        // As in the other steps, the reduced copy is discarded once the second loop ends.
        ulong reduced = seed % (ulong) hajikz.qwgphv(493);
        int phase = hajikz.qwgphv(4);
        while (true)
        {
          phase ^= hajikz.qwgphv(978);
          if (phase == 112)
          {
            // A break here falls out of the if block and on to step 04.
            if ((hash.ToString() + hajiky.qwgphs(41415)).ToArray().Count() >= hajikz.qwgphv(3))
              break;
            phase = hajikz.qwgphv(3);
          }
          else if (phase == 113)
            phase = 1;
          else if (phase == 114)
          {
            hash = reduced.ToString(hajiky.qwgphs(41438)).GetHashCode();
            phase = 0;
          }
          else if (phase == 115)
            return;
          else
            phase = hajikz.qwgphv(4);
        }
      }
      CheckChainStep04.Run(seed, text, target);
    }
  }

  internal static class CheckChainStep04
  {
    internal static void Run(ulong seed, string? text, hajijd target)
    {
      int hash = 0;
      // Negative values from helpers such as hajijz.melcul are used for state only. The seed
      // modulus and bounds are cast from hajikz.qwgphv results.
      seed %= (ulong) hajikz.qwgphv(772);
      bool scramble = false;
      bool forward = false;
      int state = hajijz.melcul(86);
      while (true)
      {
        state ^= hajikz.qwgphv(1067);
        if (state == -112)
        {
          if (seed % (ulong) hajikz.qwgphv(774) >= (ulong) hajikz.qwgphv(3))
            break;
          state = -7;
        }
        else if (state == -111)
        {
          if (seed >= (ulong) hajikz.qwgphv(773))
          {
            forward = true;
            break;
          }
          // This reassignment draws on IronWebScraper.ScrapedData.yrgoir, so the state sequence of
          // this step also relies on that provider.
          state = IronWebScraper.ScrapedData.yrgoir(115);
        }
        else if (state == -110)
          state = -8;
        else if (state == -109)
        {
          scramble = true;
          break;
        }
        else
          state = hajijz.melcul(86);
      }
      if (!forward)
      {
        if (scramble)
          seed ^= (ulong) hajikz.qwgphv(775);
        ulong reduced = seed % (ulong) hajikz.qwgphv(203);
        int phase = hajiip.tbtjrx(94);
        while (true)
        {
          phase ^= hajikz.qwgphv(412);
          if (phase == -103)
          {
            hash = reduced.ToString(hajiky.qwgphs(41426)).GetHashCode();
            phase = -13;
          }
          else if (phase == -102)
          {
            // The suffix from hajiky.qwgphs is appended before counting, so its length adds to the
            // decimal digits of hash.
            if ((hash.ToString() + hajiky.qwgphs(41388)).ToArray().Count() >= hajikz.qwgphv(3))
              break;
            phase = -11;
          }
          else if (phase == -101)
            phase = hajikj.qwenjh(114);
          else if (phase == -100)
            return;
          else
            phase = hajiip.tbtjrx(94);
        }
      }
      CheckChainStep05.Run(seed, text, target);
    }
  }

  internal static class CheckChainStep05
  {
    internal static void Run(ulong seed, string? text, hajijd target)
    {
      int hash = 0;
      // The first loop here checks the forward bound before the residue test in source order.
      // Evaluation order still follows the masked state values.
      seed %= (ulong) hajikz.qwgphv(776);
      bool scramble = false;
      bool forward = false;
      int state = hajijz.melcul(85);
      while (true)
      {
        state ^= hajikz.qwgphv(560);
        if (state == -111)
          state = -6;
        else if (state == -110)
        {
          if (seed >= (ulong) hajikz.qwgphv(777))
          {
            forward = true;
            break;
          }
          state = hajikj.qwenjh(110);
        }
        else if (state == -109)
        {
          // The residue threshold in this step comes from hajikz.qwgphv(17).
          if (seed % (ulong) hajikz.qwgphv(778) >= (ulong) hajikz.qwgphv(17))
            break;
          state = -1;
        }
        else if (state == -108)
        {
          scramble = true;
          break;
        }
        else
          state = hajijz.melcul(85);
      }
      if (!forward)
      {
        // The seed is modified only by this XOR, and the change lasts for every later step because
        // the seed is passed on by value.
        if (scramble)
          seed ^= (ulong) hajikz.qwgphv(779);
        ulong reduced = seed % (ulong) hajikz.qwgphv(674);
        int phase = hajikz.qwgphv(101);
        while (true)
        {
          phase ^= hajikz.qwgphv(1072);
          if (phase == 116)
            phase = 26;
          else if (phase == 117)
          {
            if ((hash.ToString() + hajiky.qwgphs(41404)).ToArray().Count() >= hajikz.qwgphv(3))
              break;
            phase = 25;
          }
          else if (phase == 118)
          {
            hash = reduced.ToString(hajiky.qwgphs(41403)).GetHashCode();
            phase = hajikz.qwgphv(481);
          }
          else if (phase == 119)
            return;
          else
            phase = hajikz.qwgphv(101);
        }
      }
      CheckChainStep06.Run(seed, text, target);
    }
  }

  internal static class CheckChainStep06
  {
    internal static void Run(ulong seed, string? text, hajijd target)
    {
      int hash = 0;
      // Steps run in sequence on one thread of calls, so the seed here is exactly what step 05
      // passed to Run.
      seed %= (ulong) hajikz.qwgphv(780);
      bool scramble = false;
      bool forward = false;
      int state = hajikz.qwgphv(461);
      while (true)
      {
        state ^= hajikz.qwgphv(513);
        if (state == 105)
        {
          if (seed >= (ulong) hajikz.qwgphv(781))
          {
            forward = true;
            break;
          }
          state = 31;
        }
        else if (state == 106)
          state = hajikz.qwgphv(467);
        else if (state == 107)
        {
          if (seed % (ulong) hajikz.qwgphv(165) >= (ulong) hajikz.qwgphv(13))
            break;
          state = 24;
        }
        else if (state == 108)
        {
          scramble = true;
          break;
        }
        else
          state = hajikz.qwgphv(461);
      }
      if (!forward)
      {
        if (scramble)
          seed ^= (ulong) hajikz.qwgphv(782);
        // The second modulus for this step comes from hajikz.qwgphv(783), separate from the first
        // reduction above.
        ulong reduced = seed % (ulong) hajikz.qwgphv(783);
        int phase = hajikz.qwgphv(640);
        while (true)
        {
          phase ^= hajikz.qwgphv(1068);
          if (phase == 112)
          {
            hash = reduced.ToString(hajiky.qwgphs(41012)).GetHashCode();
            phase = 30;
          }
          else if (phase == 113)
          {
            if ((hash.ToString() + hajiky.qwgphs(41014)).ToArray().Count() >= hajikz.qwgphv(3))
              break;
            phase = 28;
          }
          else if (phase == 114)
            phase = hajikz.qwgphv(461);
          else if (phase == 115)
            return;
          else
            phase = hajikz.qwgphv(640);
        }
      }
      CheckChainStep07.Run(seed, text, target);
    }
  }

  internal static class CheckChainStep07
  {
    internal static void Run(ulong seed, string? text, hajijd target)
    {
      int hash = 0;
      // Reduction happens before any branch, so even a forwarding step changes the seed it passes
      // on.
      seed %= (ulong) hajikz.qwgphv(784);
      bool scramble = false;
      bool forward = false;
      int state = hajikj.qwenjh(110);
      while (true)
      {
        state ^= hajikz.qwgphv(1070);
        if (state == -118)
        {
          // Sending the seed on unchanged needs a residue below the threshold from
          // hajikz.qwgphv(2), which drives the loop toward the forward or scramble branches.
          if (seed % (ulong) hajikz.qwgphv(786) >= (ulong) hajikz.qwgphv(2))
            break;
          state = -2;
        }
        else if (state == -117)
        {
          if (seed >= (ulong) hajikz.qwgphv(785))
          {
            forward = true;
            break;
          }
          state = -7;
        }
        else if (state == -116)
          state = -1;
        else if (state == -115)
        {
          scramble = true;
          break;
        }
        else
          state = hajikj.qwenjh(110);
      }
      if (!forward)
      {
        if (scramble)
          seed ^= (ulong) hajikz.qwgphv(787);
        ulong reduced = seed % (ulong) hajikz.qwgphv(788);
        int phase = hajikz.qwgphv(37);
        while (true)
        {
          phase ^= hajikz.qwgphv(179);
          if (phase == 105)
            phase = 14;
          else if (phase == 106)
          {
            hash = reduced.ToString(hajiky.qwgphs(40979)).GetHashCode();
            phase = 12;
          }
          else if (phase == 107)
          {
            // The check compares string length only, so the hash sign and its digit count decide
            // the result.
            if ((hash.ToString() + hajiky.qwgphs(41453)).ToArray().Count() >= hajikz.qwgphv(3))
              break;
            phase = hajikz.qwgphv(12);
          }
          else if (phase == 108)
            return;
          else
            phase = hajikz.qwgphv(37);
        }
      }
      CheckChainStep08.Run(seed, text, target);
    }
  }

  internal static class CheckChainStep08
  {
    internal static void Run(ulong seed, string? text, hajijd target)
    {
      int hash = 0;
      // Starts the eighth reduction, based on whatever value step 07 passed on.
      seed %= (ulong) hajikz.qwgphv(789);
      bool scramble = false;
      bool forward = false;
      int state = hajiip.tbtjrx(87);
      while (true)
      {
        state ^= hajikz.qwgphv(687);
        if (state == -124)
          state = -4;
        else if (state == -123)
        {
          if (seed % (ulong) hajikz.qwgphv(321) >= (ulong) hajikz.qwgphv(2))
            break;
          state = -1;
        }
        else if (state == -122)
        {
          // Reaching this bound sets forward and leaves the first loop at once.
          if (seed >= (ulong) hajikz.qwgphv(790))
          {
            forward = true;
            break;
          }
          state = hajijz.melcul(78);
        }
        else if (state == -121)
        {
          scramble = true;
          break;
        }
        else
          state = hajiip.tbtjrx(87);
      }
      if (!forward)
      {
        if (scramble)
          seed ^= (ulong) hajikz.qwgphv(791);
        ulong reduced = seed % (ulong) hajikz.qwgphv(792);
        int phase = hajiip.tbtjrx(82);
        while (true)
        {
          phase ^= hajikz.qwgphv(951);
          if (phase == -118)
            phase = -16;
          else if (phase == -117)
          {
            // The hash is taken from the formatted reduced value and not from the running seed.
            hash = reduced.ToString(hajiky.qwgphs(41469)).GetHashCode();
            phase = -10;
          }
          else if (phase == -116)
          {
            if ((hash.ToString() + hajiky.qwgphs(41471)).ToArray().Count() >= hajikz.qwgphv(3))
              break;
            phase = hajijz.melcul(79);
          }
          else if (phase == -115)
            return;
          else
            phase = hajiip.tbtjrx(82);
        }
      }
      CheckChainStep09.Run(seed, text, target);
    }
  }

  internal static class CheckChainStep09
  {
    internal static void Run(ulong seed, string? text, hajijd target)
    {
      int hash = 0;
      // text and target pass through every step without being read, and they arrive at the handoff
      // unchanged.
      seed %= (ulong) hajikz.qwgphv(793);
      bool scramble = false;
      bool forward = false;
      int state = hajikz.qwgphv(17);
      while (true)
      {
        state ^= hajikz.qwgphv(569);
        if (state == 122)
        {
          // The residue divisor hajikz.qwgphv(543) is also used as a state mask in step 10, but
          // the two uses are unrelated.
          if (seed % (ulong) hajikz.qwgphv(543) >= (ulong) hajikz.qwgphv(14))
            break;
          state = 15;
        }
        else if (state == 123)
        {
          if (seed >= (ulong) hajikz.qwgphv(794))
          {
            forward = true;
            break;
          }
          state = 8;
        }
        else if (state == 124)
          state = hajikz.qwgphv(31);
        else if (state == 125)
        {
          scramble = true;
          break;
        }
        else
          state = hajikz.qwgphv(17);
      }
      if (!forward)
      {
        if (scramble)
          seed ^= (ulong) hajikz.qwgphv(795);
        ulong reduced = seed % (ulong) hajikz.qwgphv(796);
        int phase = hajikz.qwgphv(18);
        while (true)
        {
          phase ^= hajikz.qwgphv(823);
          if (phase == 122)
          {
            if ((hash.ToString() + hajiky.qwgphs(41422)).ToArray().Count() >= hajikz.qwgphv(3))
              break;
            phase = 11;
          }
          else if (phase == 123)
            phase = hajikz.qwgphv(37);
          else if (phase == 124)
          {
            // This assignment comes after the length check in source order, yet control can reach
            // either one first.
            hash = reduced.ToString(hajiky.qwgphs(41413)).GetHashCode();
            phase = 12;
          }
          else if (phase == 125)
            return;
          else
            phase = hajikz.qwgphv(18);
        }
      }
      CheckChainStep10.Run(seed, text, target);
    }
  }

  internal static class CheckChainStep10
  {
    internal static void Run(ulong seed, string? text, hajijd target)
    {
      int hash = 0;
      // The tenth reduction works on a seed already reduced nine times, so its value is bounded by
      // the earlier divisors.
      seed %= (ulong) hajikz.qwgphv(797);
      bool scramble = false;
      bool forward = false;
      int state = hajikz.qwgphv(14);
      while (true)
      {
        state ^= hajikz.qwgphv(543);
        if (state == 116)
        {
          // The forward bound in this step comes from hajikz.qwgphv(607).
          if (seed >= (ulong) hajikz.qwgphv(607))
          {
            forward = true;
            break;
          }
          state = hajikz.qwgphv(13);
        }
        else if (state == 117)
        {
          if (seed % (ulong) hajikz.qwgphv(798) >= (ulong) hajikz.qwgphv(4))
            break;
          state = 6;
        }
        else if (state == 118)
          state = 7;
        else if (state == 119)
        {
          scramble = true;
          break;
        }
        else
          state = hajikz.qwgphv(14);
      }
      if (!forward)
      {
        if (scramble)
          seed ^= (ulong) hajikz.qwgphv(799);
        ulong reduced = seed % (ulong) hajikz.qwgphv(800);
        int phase = hajijz.melcul(86);
        while (true)
        {
          phase ^= hajikz.qwgphv(1074);
          if (phase == -117)
          {
            if ((hash.ToString() + hajiky.qwgphs(41432)).ToArray().Count() >= hajikz.qwgphv(3))
              break;
            phase = hajijz.melcul(85);
          }
          else if (phase == -116)
          {
            // The formatted reduced value is hashed here. The hash is only ever used for the
            // length test in this loop.
            hash = reduced.ToString(hajiky.qwgphs(41424)).GetHashCode();
            phase = -4;
          }
          else if (phase == -115)
            phase = -6;
          else if (phase == -114)
            return;
          else
            phase = hajijz.melcul(86);
        }
      }
      CheckChainStep11.Run(seed, text, target);
    }
  }

  internal static class CheckChainStep11
  {
    internal static void Run(ulong seed, string? text, hajijd target)
    {
      int hash = 0;
      // The eleventh reduction uses the divisor from hajikz.qwgphv(801).
      seed %= (ulong) hajikz.qwgphv(801);
      bool scramble = false;
      bool forward = false;
      int state = hajikz.qwgphv(31);
      while (true)
      {
        state ^= hajikz.qwgphv(9);
        if (state == 114)
        {
          if (seed >= (ulong) hajikz.qwgphv(802))
          {
            forward = true;
            break;
          }
          state = hajikz.qwgphv(1047);
        }
        else if (state == 115)
        {
          if (seed % (ulong) hajikz.qwgphv(456) >= (ulong) hajikz.qwgphv(13))
            break;
          state = 9;
        }
        else if (state == 116)
          state = 8;
        else if (state == 117)
        {
          scramble = true;
          break;
        }
        else
          state = hajikz.qwgphv(31);
      }
      if (!forward)
      {
        if (scramble)
          seed ^= (ulong) hajikz.qwgphv(803);
        // This step's scramble mask and its second modulus come from adjacent provider indices,
        // 803 and 804.
        ulong reduced = seed % (ulong) hajikz.qwgphv(804);
        int phase = hajikz.qwgphv(1047);
        while (true)
        {
          phase ^= hajikz.qwgphv(1009);
          if (phase == 120)
            phase = 13;
          else if (phase == 121)
          {
            if ((hash.ToString() + hajiky.qwgphs(41387)).ToArray().Count() >= hajikz.qwgphv(3))
              break;
            phase = hajikz.qwgphv(31);
          }
          else if (phase == 122)
          {
            hash = reduced.ToString(hajiky.qwgphs(41378)).GetHashCode();
            phase = 12;
          }
          else if (phase == 123)
            return;
          else
            phase = hajikz.qwgphv(1047);
        }
      }
      CheckChainStep12.Run(seed, text, target);
    }
  }

  internal static class CheckChainStep12
  {
    internal static void Run(ulong seed, string? text, hajijd target)
    {
      int hash = 0;
      // The twelfth reduction uses the divisor from hajikz.qwgphv(805).
      seed %= (ulong) hajikz.qwgphv(805);
      bool scramble = false;
      bool forward = false;
      int state = hajikz.qwgphv(18);
      while (true)
      {
        state ^= hajikz.qwgphv(1075);
        if (state == 114)
        {
          if (seed % (ulong) hajikz.qwgphv(807) >= (ulong) hajikz.qwgphv(17))
            break;
          state = hajikz.qwgphv(38);
        }
        else if (state == 115)
        {
          if (seed >= (ulong) hajikz.qwgphv(806))
          {
            forward = true;
            break;
          }
          state = 11;
        }
        else if (state == 116)
          state = 13;
        else if (state == 117)
        {
          scramble = true;
          break;
        }
        else
          state = hajikz.qwgphv(18);
      }
      if (!forward)
      {
        if (scramble)
          seed ^= (ulong) hajikz.qwgphv(808);
        ulong reduced = seed % (ulong) hajikz.qwgphv(809);
        int phase = hajiip.tbtjrx(92);
        while (true)
        {
          phase ^= hajikz.qwgphv(687);
          if (phase == -123)
            phase = -3;
          else if (phase == -122)
          {
            // Continuing to step 13 needs the string to reach the length threshold. Returning at
            // -120 ends the chain.
            if ((hash.ToString() + hajiky.qwgphs(41397)).ToArray().Count() >= hajikz.qwgphv(3))
              break;
            phase = hajiip.tbtjrx(94);
          }
          else if (phase == -121)
          {
            hash = reduced.ToString(hajiky.qwgphs(41356)).GetHashCode();
            phase = -2;
          }
          else if (phase == -120)
            return;
          else
            phase = hajiip.tbtjrx(92);
        }
      }
      CheckChainStep13.Run(seed, text, target);
    }
  }

  internal static class CheckChainStep13
  {
    internal static void Run(ulong seed, string? text, hajijd target)
    {
      int hash = 0;
      // The thirteenth reduction uses the divisor from hajikz.qwgphv(810).
      seed %= (ulong) hajikz.qwgphv(810);
      bool scramble = false;
      bool forward = false;
      int state = hajiip.tbtjrx(76);
      while (true)
      {
        state ^= hajikz.qwgphv(978);
        if (state == -123)
        {
          if (seed >= (ulong) hajikz.qwgphv(631))
          {
            forward = true;
            break;
          }
          state = -10;
        }
        else if (state == -122)
        {
          if (seed % (ulong) hajikz.qwgphv(811) >= (ulong) hajikz.qwgphv(15))
            break;
          state = -8;
        }
        else if (state == -121)
          state = hajijz.melcul(79);
        else if (state == -120)
        {
          scramble = true;
          break;
        }
        else
          state = hajiip.tbtjrx(76);
      }
      if (!forward)
      {
        if (scramble)
          seed ^= (ulong) hajikz.qwgphv(812);
        ulong reduced = seed % (ulong) hajikz.qwgphv(813);
        int phase = hajikz.qwgphv(37);
        while (true)
        {
          phase ^= hajikz.qwgphv(543);
          if (phase == 124)
          {
            hash = reduced.ToString(hajiky.qwgphs(41351)).GetHashCode();
            phase = hajikz.qwgphv(1047);
          }
          else if (phase == 125)
            phase = 12;
          else if (phase == 126)
          {
            // Meeting the threshold breaks out to step 14. Otherwise the phase is reassigned and
            // the loop goes on.
            if ((hash.ToString() + hajiky.qwgphs(41345)).ToArray().Count() >= hajikz.qwgphv(3))
              break;
            phase = 14;
          }
          else if (phase == 127)
            return;
          else
            phase = hajikz.qwgphv(37);
        }
      }
      CheckChainStep14.Run(seed, text, target);
    }
  }

  internal static class CheckChainStep14
  {
    internal static void Run(ulong seed, string? text, hajijd target)
    {
      int hash = 0;
      // Final reduction. Its result, possibly XORed below, is the seed that reaches the handoff.
      seed %= (ulong) hajikz.qwgphv(814);
      bool scramble = false;
      bool forward = false;
      int state = hajijz.melcul(86);
      while (true)
      {
        state ^= hajikz.qwgphv(560);
        if (state == -112)
        {
          if (seed >= (ulong) hajikz.qwgphv(815))
          {
            forward = true;
            break;
          }
          state = -6;
        }
        else if (state == -111)
        {
          // The residue threshold for this last step comes from hajikz.qwgphv(2), the same one
          // steps 02, 07, 08 and 14 use for this test.
          if (seed % (ulong) hajikz.qwgphv(816) >= (ulong) hajikz.qwgphv(2))
            break;
          state = hajikj.qwenjh(110);
        }
        else if (state == -110)
          state = -7;
        else if (state == -109)
        {
          scramble = true;
          break;
        }
        else
          state = hajijz.melcul(86);
      }
      if (!forward)
      {
        if (scramble)
          seed ^= (ulong) hajikz.qwgphv(817);
        ulong reduced = seed % (ulong) hajikz.qwgphv(818);
        int phase = hajiip.tbtjrx(90);
        while (true)
        {
          phase ^= hajikz.qwgphv(986);
          if (phase == -102)
          {
            if ((hash.ToString() + hajiky.qwgphs(41358)).ToArray().Count() >= hajikz.qwgphv(3))
              break;
            phase = -11;
          }
          else if (phase == -101)
            phase = hajiip.tbtjrx(95);
          else if (phase == -100)
          {
            hash = reduced.ToString(hajiky.qwgphs(41349)).GetHashCode();
            phase = -14;
          }
          else if (phase == -99)
            return;
          else
            phase = hajiip.tbtjrx(90);
        }
      }
      // The handoff runs only when every step has continued. A return in any second loop means
      // hajifr.oabxmj is never called for that chain.
      hajifr.oabxmj(seed, text, target);
    }
  }
}
