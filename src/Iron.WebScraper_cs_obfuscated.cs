/*
 * Runs a chain of eight static checks, each passing a ulong seed, a nullable key and a yfqazc
 * context on to the next. Stages one to seven each reduce the seed by a modulus from yfqbay.skroay
 * and compare it with a bound. They then either run a switch-driven loop or go straight to the
 * next stage. The loop returns either a constant-derived bool, which ends the chain, or the next
 * stage's result. The last stage mixes the current millisecond into the seed and keeps a static
 * flag. While that flag is false it returns whatever yfqaxt.tdqqcm gives for the key and context.
 */
#nullable enable
using System;
using System.Linq;

namespace Iron.WebScraper.Extensions;

/// <summary>
/// Entry class of the chain; bcopfz is the first stage and hands off to CheckStage2.
/// </summary>
internal static class yfqaxl
{
	internal static bool bcopfz(ulong seed, string? key, yfqazc context)
	{
		string? text = null;
		// If skroay returns zero this throws DivideByZeroException. A negative int cast to ulong
		// wraps to a very large divisor in the default unchecked context.
		seed %= (ulong)yfqbay.skroay(1008);
		// Converting both sides to decimal compares the unsigned seed with the signed bound
		// exactly. If the bound is negative the branch is never taken, and control goes straight
		// to CheckStage2.
		if ((decimal)seed < new decimal(yfqbay.skroay(1009)))
		{
			if (seed % (ulong)yfqbay.skroay(1010) < (ulong)yfqbay.skroay(1011))
			{
				// The XOR changes the seed that is forwarded, so later stages see a different
				// value whenever this sub-test holds.
				seed ^= (ulong)yfqbay.skroay(1012);
			}
			ulong remainder = seed % (ulong)yfqbay.skroay(1013);
			int state = yfqbay.skroay(2);
			int step = yfqazi.odxknk(33);
			// Each pass XORs step with a fixed key, and the result picks a case. Only one decoded
			// value reaches the state switch; every other branch sets step again and continues.
			// The loop is left only through a return.
			while (true)
			{
				step ^= yfqbay.skroay(1077);
				switch (step)
				{
				case -85:
					switch (state)
					{
					case 85:
						state = 5;
						break;
					case 86:
						// text stays null until this state runs; it then holds the remainder
						// formatted with a string from yfqbax.skroav.
						text = remainder.ToString(yfqbax.skroav(42834));
						state = yfqbay.skroay(15);
						break;
					case 87:
						// string.Concat treats a null text as empty, so the count is the length of
						// text plus the suffix length. Reaching the threshold forwards the seed as
						// it is now, including any XOR applied above.
						if (string.Concat(text, yfqbax.skroav(42828)).ToArray().Count() >= yfqbay.skroay(3))
						{
							return CheckStage2.Evaluate(seed, key, context);
						}
						state = 8;
						break;
					case 88:
						// Ends the whole chain with a constant-derived result, so no later stage
						// and no call to yfqaxt.tdqqcm takes place.
						return yfqbay.skroay(1) != 0;
					default:
						// An unhandled state changes only step, so the next XOR leads to another
						// case rather than leaving the loop.
						step = -7;
						continue;
					}
					// After a handled state both state and step are rewritten, so the next pass
					// decodes a new pair.
					state ^= yfqbay.skroay(1000);
					step = yfqazv.knsjmm(37);
					continue;
				case -84:
					step = -8;
					continue;
				case -83:
					state = yfqbay.skroay(2);
					step = yfqazi.odxknk(33);
					continue;
				case -82:
					state ^= yfqbay.skroay(1000);
					step = yfqazv.knsjmm(37);
					continue;
				default:
					step = yfqazv.knsjmm(37);
					continue;
				}
			}
		}
		// Reached only when the seed is not below the bound; the loop is skipped and the reduced
		// seed is forwarded unchanged.
		return CheckStage2.Evaluate(seed, key, context);
	}
}
internal static class CheckStage2
{
	/// <summary>
	/// Same shape as the first stage with its own moduli and keys. Here step starts from a literal
	/// rather than from a helper call.
	/// </summary>
	internal static bool Evaluate(ulong seed, string? key, yfqazc context)
	{
		string? text = null;
		seed %= (ulong)yfqbay.skroay(1014);
		if ((decimal)seed < new decimal(yfqbay.skroay(498)))
		{
			if (seed % (ulong)yfqbay.skroay(1015) < (ulong)yfqbay.skroay(487))
			{
				seed ^= (ulong)yfqbay.skroay(1016);
			}
			ulong remainder = seed % (ulong)yfqbay.skroay(1017);
			int state = yfqbay.skroay(15);
			int step = -17;
			while (true)
			{
				step ^= yfqbay.skroay(460);
				switch (step)
				{
				case -73:
					step = yfqaye.paqalb(45);
					continue;
				case -72:
					// Puts state and step back to their starting values, so the loop begins again
					// from its first decoded step.
					state = yfqbay.skroay(15);
					step = -17;
					continue;
				case -71:
					switch (state)
					{
					case 87:
						text = remainder.ToString(yfqbax.skroav(42815));
						state = yfqbay.skroay(16);
						break;
					case 88:
						if (string.Concat(text, yfqbax.skroav(42809)).ToArray().Count() >= yfqbay.skroay(3))
						{
							// Forwards to CheckStage3 once the formatted text plus suffix is long
							// enough.
							return CheckStage3.Evaluate(seed, key, context);
						}
						state = 10;
						break;
					case 89:
						state = 9;
						break;
					case 90:
						return yfqbay.skroay(1) != 0;
					default:
						step = -19;
						continue;
					}
					state ^= yfqbay.skroay(1000);
					step = yfqaye.paqalb(48);
					continue;
				case -70:
					state ^= yfqbay.skroay(1000);
					step = yfqaye.paqalb(48);
					continue;
				default:
					step = yfqaye.paqalb(48);
					continue;
				}
			}
		}
		// A seed at or above this stage's bound skips the loop and goes to CheckStage3.
		return CheckStage3.Evaluate(seed, key, context);
	}
}
internal static class CheckStage3
{
	/// <summary>
	/// Third stage; it XORs state with keys and moves to CheckStage4 by the same two routes as the
	/// earlier stages.
	/// </summary>
	internal static bool Evaluate(ulong seed, string? key, yfqazc context)
	{
		string? text = null;
		seed %= (ulong)yfqbay.skroay(1018);
		if ((decimal)seed < new decimal(yfqbay.skroay(871)))
		{
			if (seed % (ulong)yfqbay.skroay(477) < (ulong)yfqbay.skroay(992))
			{
				seed ^= (ulong)yfqbay.skroay(1019);
			}
			ulong remainder = seed % (ulong)yfqbay.skroay(1020);
			int state = yfqbay.skroay(467);
			int step = yfqazv.knsjmm(26);
			while (true)
			{
				step ^= yfqbay.skroay(535);
				switch (step)
				{
				case -82:
					switch (state)
					{
					case 83:
						// This state gets its next value from skroay, not from a literal, before
						// the shared XOR is applied.
						state = yfqbay.skroay(1022);
						break;
					case 84:
						text = remainder.ToString(yfqbax.skroav(42711));
						state = 31;
						break;
					case 85:
						if (string.Concat(text, yfqbax.skroav(42705)).ToArray().Count() >= yfqbay.skroay(3))
						{
							return CheckStage4.Evaluate(seed, key, context);
						}
						state = 28;
						break;
					case 86:
						return yfqbay.skroay(1) != 0;
					default:
						step = -26;
						continue;
					}
					state ^= yfqbay.skroay(530);
					step = yfqbah.tqekke(83);
					continue;
				case -81:
					state = yfqbay.skroay(467);
					step = yfqazv.knsjmm(26);
					continue;
				case -80:
					step = -7;
					continue;
				case -79:
					state ^= yfqbay.skroay(530);
					step = yfqbah.tqekke(83);
					continue;
				default:
					step = yfqbah.tqekke(83);
					continue;
				}
			}
		}
		// Skipping the loop here forwards the seed to CheckStage4 unchanged.
		return CheckStage4.Evaluate(seed, key, context);
	}
}
internal static class CheckStage4
{
	/// <summary>
	/// Fourth stage; here the decoded step values that the switch handles are positive.
	/// </summary>
	internal static bool Evaluate(ulong seed, string? key, yfqazc context)
	{
		string? text = null;
		seed %= (ulong)yfqbay.skroay(1021);
		if ((decimal)seed < new decimal(yfqbay.skroay(1022)))
		{
			if (seed % (ulong)yfqbay.skroay(456) < (ulong)yfqbay.skroay(530))
			{
				seed ^= (ulong)yfqbay.skroay(1023);
			}
			ulong remainder = seed % (ulong)yfqbay.skroay(1024);
			int state = yfqbay.skroay(1);
			int step = 2;
			while (true)
			{
				step ^= yfqbay.skroay(541);
				switch (step)
				{
				case 71:
					// Restarts the loop from its initial state and step pair.
					state = yfqbay.skroay(1);
					step = 2;
					continue;
				case 72:
					step = yfqbay.skroay(1);
					continue;
				case 73:
					switch (state)
					{
					case 75:
						state = 6;
						break;
					case 76:
						if (string.Concat(text, yfqbax.skroav(42584)).ToArray().Count() >= yfqbay.skroay(3))
						{
							return CheckStage5.Evaluate(seed, key, context);
						}
						state = 3;
						break;
					case 77:
						text = remainder.ToString(yfqbax.skroav(42570));
						state = yfqbay.skroay(0);
						break;
					case 78:
						return yfqbay.skroay(1) != 0;
					default:
						step = 15;
						continue;
					}
					state ^= yfqbay.skroay(488);
					step = yfqbay.skroay(0);
					continue;
				case 74:
					state ^= yfqbay.skroay(488);
					step = yfqbay.skroay(0);
					continue;
				default:
					step = yfqbay.skroay(0);
					continue;
				}
			}
		}
		// Forwards to CheckStage5 when the bound test fails.
		return CheckStage5.Evaluate(seed, key, context);
	}
}
internal static class CheckStage5
{
	/// <summary>
	/// Fifth stage; unlike the fourth, its state cases are negative, so a state rewrite has to
	/// yield negative numbers to be handled.
	/// </summary>
	internal static bool Evaluate(ulong seed, string? key, yfqazc context)
	{
		string? text = null;
		seed %= (ulong)yfqbay.skroay(1025);
		if ((decimal)seed < new decimal(yfqbay.skroay(112)))
		{
			if (seed % (ulong)yfqbay.skroay(1026) < (ulong)yfqbay.skroay(1027))
			{
				seed ^= (ulong)yfqbay.skroay(1028);
			}
			ulong remainder = seed % (ulong)yfqbay.skroay(1029);
			int state = yfqbah.tqekke(71);
			int step = 24;
			while (true)
			{
				step ^= yfqbay.skroay(564);
				switch (step)
				{
				case 83:
					step = 29;
					continue;
				case 84:
					state = yfqbah.tqekke(71);
					step = 24;
					continue;
				case 85:
					switch (state)
					{
					case -81:
						state = -6;
						break;
					case -80:
						text = remainder.ToString(yfqbax.skroav(42550));
						state = -28;
						break;
					case -79:
						if (string.Concat(text, yfqbax.skroav(42538)).ToArray().Count() >= yfqbay.skroay(3))
						{
							// A text that is long enough leads on to CheckStage6.
							return CheckStage6.Evaluate(seed, key, context);
						}
						state = yfqbah.tqekke(83);
						break;
					case -78:
						return yfqbay.skroay(1) != 0;
					default:
						step = 26;
						continue;
					}
					state ^= yfqbay.skroay(460);
					step = yfqbay.skroay(481);
					continue;
				case 86:
					state ^= yfqbay.skroay(460);
					step = yfqbay.skroay(481);
					continue;
				default:
					step = yfqbay.skroay(481);
					continue;
				}
			}
		}
		// Falls through to CheckStage6 with the reduced seed.
		return CheckStage6.Evaluate(seed, key, context);
	}
}
internal static class CheckStage6
{
	/// <summary>
	/// Sixth stage; its hand-off is to CheckStage7.
	/// </summary>
	internal static bool Evaluate(ulong seed, string? key, yfqazc context)
	{
		string? text = null;
		seed %= (ulong)yfqbay.skroay(1030);
		if ((decimal)seed < new decimal(yfqbay.skroay(483)))
		{
			if (seed % (ulong)yfqbay.skroay(1031) < (ulong)yfqbay.skroay(1010))
			{
				seed ^= (ulong)yfqbay.skroay(1032);
			}
			ulong remainder = seed % (ulong)yfqbay.skroay(1033);
			int state = yfqbay.skroay(2);
			int step = 0;
			while (true)
			{
				step ^= yfqbay.skroay(1078);
				switch (step)
				{
				case 80:
					state = yfqbay.skroay(2);
					step = 0;
					continue;
				case 81:
					step = 2;
					continue;
				case 82:
					switch (state)
					{
					case 75:
						// When this state is reached before the formatting state, text is still
						// null and only the suffix length counts.
						if (string.Concat(text, yfqbax.skroav(41460)).ToArray().Count() >= yfqbay.skroay(3))
						{
							return CheckStage7.Evaluate(seed, key, context);
						}
						state = 4;
						break;
					case 76:
						text = remainder.ToString(yfqbax.skroav(41441));
						state = 1;
						break;
					case 77:
						state = 7;
						break;
					case 78:
						return yfqbay.skroay(1) != 0;
					default:
						step = 3;
						continue;
					}
					state ^= yfqbay.skroay(530);
					step = yfqbay.skroay(0);
					continue;
				case 83:
					state ^= yfqbay.skroay(530);
					step = yfqbay.skroay(0);
					continue;
				default:
					step = yfqbay.skroay(0);
					continue;
				}
			}
		}
		// A seed at or above the bound goes straight to CheckStage7.
		return CheckStage7.Evaluate(seed, key, context);
	}
}
internal static class CheckStage7
{
	/// <summary>
	/// Seventh stage; it is the last one that reduces the seed before CheckStage8.
	/// </summary>
	internal static bool Evaluate(ulong seed, string? key, yfqazc context)
	{
		string? text = null;
		seed %= (ulong)yfqbay.skroay(1034);
		if ((decimal)seed < new decimal(yfqbay.skroay(1035)))
		{
			if (seed % (ulong)yfqbay.skroay(740) < (ulong)yfqbay.skroay(1036))
			{
				seed ^= (ulong)yfqbay.skroay(1037);
			}
			ulong remainder = seed % (ulong)yfqbay.skroay(1038);
			int state = yfqbay.skroay(4);
			int step = 4;
			while (true)
			{
				step ^= yfqbay.skroay(535);
				switch (step)
				{
				case 74:
					switch (state)
					{
					case 84:
						if (string.Concat(text, yfqbax.skroav(41238)).ToArray().Count() >= yfqbay.skroay(3))
						{
							// Passing the length check reaches the final stage with the current
							// seed.
							return CheckStage8.Evaluate(seed, key, context);
						}
						state = yfqbay.skroay(3);
						break;
					case 85:
						state = 1;
						break;
					case 86:
						text = remainder.ToString(yfqbax.skroav(41217));
						state = 0;
						break;
					case 87:
						return yfqbay.skroay(1) != 0;
					default:
						step = 2;
						continue;
					}
					state ^= yfqbay.skroay(1077);
					step = yfqbay.skroay(3);
					continue;
				case 75:
					state = yfqbay.skroay(4);
					step = 4;
					continue;
				case 76:
					step = 5;
					continue;
				case 77:
					state ^= yfqbay.skroay(1077);
					step = yfqbay.skroay(3);
					continue;
				default:
					step = yfqbay.skroay(3);
					continue;
				}
			}
		}
		// Skips the loop and calls CheckStage8 directly.
		return CheckStage8.Evaluate(seed, key, context);
	}
}
/// <summary>
/// Final stage; it uses no modulus or bound and instead branches on a static flag.
/// </summary>
internal static class CheckStage8
{
	/// <summary>
	/// Shared by every call in the process. It is only ever assigned while false, so once it
	/// becomes true it stays true, and every later call runs the loop below.
	/// </summary>
	internal static bool hashMatched;

	internal static bool Evaluate(ulong seed, string? key, yfqazc context)
	{
		string? text = null;
		// Adds the current millisecond (0 to 999), so the same input seed can give different
		// strings on different calls. ulong addition wraps in the default unchecked context.
		seed += (ulong)DateTime.Now.Millisecond;
		// Builds a string that starts with the seed's decimal digits, followed by the key and the
		// seed's hash code placed by a format string from yfqbax.skroav.
		string text2 = seed.ToString() + string.Format(yfqbax.skroav(41160), key, seed.GetHashCode());
		// The conditional evaluates to !hashMatched, so the string comparison runs only until the
		// flag has been set once.
		if ((!hashMatched) ? true : false)
		{
			hashMatched = text2 == seed.ToString(yfqbax.skroav(41146));
		}
		if (hashMatched)
		{
			int state = yfqbay.skroay(1067);
			int step = 28;
			while (true)
			{
				step ^= yfqbay.skroay(523);
				switch (step)
				{
				case 84:
					state = yfqbay.skroay(1067);
					step = 28;
					continue;
				case 85:
					switch (state)
					{
					case 84:
						// Formats the seed's hash code into text before the later states use it.
						text = string.Format(yfqbax.skroav(41122), seed.GetHashCode());
						state = 27;
						break;
					case 85:
						text.Substring(yfqbay.skroay(1), text.Length - yfqbay.skroay(0));
						state = yfqbay.skroay(1022);
						break;
					case 86:
						state = 24;
						break;
					case 87:
						// Leaves with a constant-derived bool; yfqaxt.tdqqcm is not called on this
						// path.
						return yfqbay.skroay(0) != 0;
					default:
						step = 31;
						continue;
					}
					state ^= yfqbay.skroay(564);
					step = yfqbay.skroay(467);
					continue;
				case 86:
					step = 29;
					continue;
				case 87:
					state ^= yfqbay.skroay(564);
					step = yfqbay.skroay(467);
					continue;
				default:
					step = yfqbay.skroay(467);
					continue;
				}
			}
		}
		// While the flag is false, the result comes from yfqaxt.tdqqcm, which receives only the
		// key and context and not the seed.
		return yfqaxt.tdqqcm(key, context);
	}
}
