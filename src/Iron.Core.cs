/*
 * Runs a license check by passing one seed through a chain of twelve stage classes. Each stage
 * takes the same seed, key, product and out message, and ends either by handing them to the next
 * stage or by returning a bool itself. Verify builds the starting seed from dsjpgh.lkbdvi and
 * calls the first stage. Any exception raised anywhere along the chain comes back to Verify and is
 * rethrown as a LicensingException. Each stage reduces the seed modulo its own divisor, then runs
 * two switch loops whose state is XORed with a fixed value on each pass: the first loop may
 * forward early or alter the seed, and the second derives a remainder and a hash before forwarding
 * or returning. The message is an out parameter shared by reference down the chain, so whichever
 * stage wrote it last decides what the caller sees.
 */
#nullable enable
using IronSoftware.Exceptions;
using IronSoftware.Logging;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Text.Unicode;
namespace Iron.WebScraper.Extensions
{
	/// <summary>
	/// Holds the single entry point; the stage classes below do all of the checking.
	/// </summary>
	internal static class LicenseVerifier
	{
		/// <summary>
		/// Returns whatever the stage chain returns for this key and product, and passes the
		/// chain's message back through the out parameter.
		/// </summary>
		public static bool Verify(string? licenseKey, dsjpek product, out string? message)
		{
			// The catch block reads message, so it must be definitely assigned before the try;
			// starting empty means a failure before any stage writes text adds nothing ahead of
			// the appended text.
			message = "";
			try
			{
				// The starting seed is a fixed value from dsjpgh.lkbdvi, widened to ulong; every
				// stage narrows it further with its own modulus.
				ulong seed = (ulong)dsjpgh.lkbdvi(38);
				return LicenseCheckStage1.Run(seed, licenseKey, product, out message);
			}
			catch (Exception ex)
			{
				// Because message is passed by reference, it holds the last text any stage wrote
				// before the throw. That text is joined with dsjpgg.lkbdvf(16767) and the
				// exception text, trimmed, and raised together with the product.
				throw new LicensingException(product, (message + dsjpgg.lkbdvf(16767) + ex.Message).Trim());
			}
		}
	}
	/// <summary>
	/// First link of the chain; its Run is the only stage method Verify calls directly.
	/// </summary>
	internal static class LicenseCheckStage1
	{
		/// <summary>
		/// Never reads licenseKey or product itself; both are passed unchanged to the next stage,
		/// as in every stage below.
		/// </summary>
		internal static bool Run(ulong seed, string? licenseKey, dsjpek product, out string? message)
		{
			// Each stage clears the shared message on entry, so only writes made by the deepest
			// stage reached survive to the caller.
			message = string.Empty;
			int hash = default(int);
			// After this step the seed is below the divisor; if the divisor were zero, the % would
			// throw DivideByZeroException, which Verify turns into a LicensingException.
			seed %= (ulong)dsjpgh.lkbdvi(39);
			// state is XORed with a fixed key at the top of each pass, so the case that runs is
			// the stored value XOR that key, not the stored value itself.
			int state = dsjpfb.lltonx(81);
			bool ready = false;
			while (!ready)
			{
				state ^= dsjpgh.lkbdvi(1014);
				switch (state)
				{
				case -82:
					state = -30;
					break;
				case -81:
					// Hands off to Stage2 when the reduced seed reaches this threshold, skipping
					// the rest of this stage entirely.
					if (seed >= (ulong)dsjpgh.lkbdvi(40))
					{
						return LicenseCheckStage2.Run(seed, licenseKey, product, out message);
					}
					state = -4;
					break;
				case -80:
					// Ends the first loop with the seed unchanged when its remainder against a
					// second divisor is large enough.
					if (seed % (ulong)dsjpgh.lkbdvi(41) >= (ulong)dsjpgh.lkbdvi(13))
					{
						ready = true;
						break;
					}
					state = -3;
					break;
				case -79:
					// The other exit from the first loop: the seed is XORed with a constant before
					// leaving, so the remainder below is taken from the altered value.
					seed ^= (ulong)dsjpgh.lkbdvi(42);
					ready = true;
					break;
				// A decoded value with no case restarts from the initial state rather than leaving
				// the loop; the loop ends only through ready or a return.
				default:
					state = dsjpfb.lltonx(81);
					break;
				}
			}
			// Computed once, after the first loop, from the seed as that loop left it.
			ulong remainder = seed % (ulong)dsjpgh.lkbdvi(43);
			// Second dispatcher, with its own start value and XOR key; it is an endless loop that
			// exits only by a return or an exception.
			int step = dsjpfb.lltonx(80);
			while (true)
			{
				step ^= dsjpgh.lkbdvi(105);
				switch (step)
				{
				case -79:
					// Writes the reduced seed into the shared message through a format string; if
					// this stage later returns directly, this is the text the caller receives.
					message = string.Format(dsjpgg.lkbdvf(17861), seed);
					step = -21;
					continue;
				case -78:
					// Counts the characters of the hash's decimal text joined with another string,
					// so a negative hash also counts its minus sign; a long enough result forwards
					// to Stage2. hash stays 0 until the case that assigns it has run.
					if (Enumerable.Count(Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(17876)))) >= dsjpgh.lkbdvi(3))
					{
						return LicenseCheckStage2.Run(seed, licenseKey, product, out message);
					}
					step = -23;
					continue;
				case -77:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					step = -18;
					continue;
				case -76:
					step = dsjpfb.lltonx(78);
					continue;
				case -75:
					// Formats the remainder with a format string and hashes the text; on .NET Core
					// and later, string hashes are randomized per process, so this value and its
					// length can differ between runs.
					hash = remainder.ToString(dsjpgg.lkbdvf(17413)).GetHashCode();
					step = -22;
					continue;
				case -74:
					// The stage's own result: true exactly when dsjpgh.lkbdvi(1) is nonzero,
					// whatever key was passed in.
					return dsjpgh.lkbdvi(1) != 0;
				}
				// Reached only when the decoded step matches no case; it resets step instead of
				// exiting.
				step = dsjpfb.lltonx(80);
			}
		}
	}
	/// <summary>
	/// Same shape as Stage1, with its own divisors, thresholds, XOR keys and format strings; it
	/// forwards to Stage3.
	/// </summary>
	internal static class LicenseCheckStage2
	{
		internal static bool Run(ulong seed, string? licenseKey, dsjpek product, out string? message)
		{
			message = string.Empty;
			int hash = default(int);
			seed %= (ulong)dsjpgh.lkbdvi(44);
			int state = dsjpgh.lkbdvi(4);
			bool ready = false;
			while (!ready)
			{
				state ^= dsjpgh.lkbdvi(1063);
				switch (state)
				{
				case 85:
					state = dsjpgh.lkbdvi(0);
					break;
				case 86:
					// This forward passes the seed before any XOR in this loop, whereas the
					// forward in the second loop passes the seed after any XOR.
					if (seed >= (ulong)dsjpgh.lkbdvi(45))
					{
						return LicenseCheckStage3.Run(seed, licenseKey, product, out message);
					}
					state = 3;
					break;
				case 87:
					if (seed % (ulong)dsjpgh.lkbdvi(46) >= (ulong)dsjpgh.lkbdvi(17))
					{
						ready = true;
						break;
					}
					state = 12;
					break;
				case 88:
					// Alters the seed before the remainder is taken, as in Stage1.
					seed ^= (ulong)dsjpgh.lkbdvi(47);
					ready = true;
					break;
				default:
					state = dsjpgh.lkbdvi(4);
					break;
				}
			}
			ulong remainder = seed % (ulong)dsjpgh.lkbdvi(48);
			// The second loop starts from dsjpdj.paagiq(79) and resets to that same value on an
			// unmatched step.
			int step = dsjpdj.paagiq(79);
			while (true)
			{
				step ^= dsjpgh.lkbdvi(1014);
				switch (step)
				{
				case -81:
					message = string.Format(dsjpgg.lkbdvf(17471), seed);
					step = -4;
					continue;
				case -80:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					step = -8;
					continue;
				case -79:
					if (Enumerable.Count(Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(17486)))) >= dsjpgh.lkbdvi(3))
					{
						return LicenseCheckStage3.Run(seed, licenseKey, product, out message);
					}
					step = -29;
					continue;
				case -78:
					hash = remainder.ToString(dsjpgg.lkbdvf(17515)).GetHashCode();
					step = dsjpdj.paagiq(89);
					continue;
				case -77:
					step = -1;
					continue;
				case -76:
					// Returned only if neither loop forwarded to Stage3.
					return dsjpgh.lkbdvi(1) != 0;
				}
				step = dsjpdj.paagiq(79);
			}
		}
	}
	/// <summary>
	/// Forwards to Stage4; Stage7 uses the same lkbdvi(50) value that this stage uses as its
	/// forward threshold.
	/// </summary>
	internal static class LicenseCheckStage3
	{
		internal static bool Run(ulong seed, string? licenseKey, dsjpek product, out string? message)
		{
			message = string.Empty;
			int hash = default(int);
			seed %= (ulong)dsjpgh.lkbdvi(49);
			int state = dsjpdj.paagiq(82);
			bool ready = false;
			while (!ready)
			{
				state ^= dsjpgh.lkbdvi(1062);
				switch (state)
				{
				case -87:
					if (seed % (ulong)dsjpgh.lkbdvi(51) >= (ulong)dsjpgh.lkbdvi(14))
					{
						ready = true;
						break;
					}
					state = dsjpdj.paagiq(87);
					break;
				case -86:
					state = -7;
					break;
				case -85:
					// Forward check; a seed below the threshold continues through this stage's own
					// loops.
					if (seed >= (ulong)dsjpgh.lkbdvi(50))
					{
						return LicenseCheckStage4.Run(seed, licenseKey, product, out message);
					}
					state = -6;
					break;
				case -84:
					seed ^= (ulong)dsjpgh.lkbdvi(52);
					ready = true;
					break;
				default:
					state = dsjpdj.paagiq(82);
					break;
				}
			}
			ulong remainder = seed % (ulong)dsjpgh.lkbdvi(53);
			int step = dsjpgh.lkbdvi(15);
			while (true)
			{
				// Uses lkbdvi(476) as its key; the case labels 76 to 81 are decoded values, so
				// stored steps such as 27 or 25 reach them only after the XOR.
				step ^= dsjpgh.lkbdvi(476);
				switch (step)
				{
				case 76:
					step = 27;
					continue;
				case 77:
					message = string.Format(dsjpgg.lkbdvf(17642), seed);
					step = 25;
					continue;
				case 78:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					step = 6;
					continue;
				case 79:
					if (Enumerable.Count(Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(18244)))) >= dsjpgh.lkbdvi(3))
					{
						return LicenseCheckStage4.Run(seed, licenseKey, product, out message);
					}
					step = 26;
					continue;
				case 80:
					hash = remainder.ToString(dsjpgg.lkbdvf(18293)).GetHashCode();
					step = 24;
					continue;
				case 81:
					return dsjpgh.lkbdvi(1) != 0;
				}
				step = dsjpgh.lkbdvi(15);
			}
		}
	}
	/// <summary>
	/// Forwards to Stage5; as in Stage2, the remainder test in its first loop compares against
	/// lkbdvi(17).
	/// </summary>
	internal static class LicenseCheckStage4
	{
		internal static bool Run(ulong seed, string? licenseKey, dsjpek product, out string? message)
		{
			message = string.Empty;
			int hash = default(int);
			seed %= (ulong)dsjpgh.lkbdvi(54);
			int state = dsjpgh.lkbdvi(460);
			bool ready = false;
			while (!ready)
			{
				state ^= dsjpgh.lkbdvi(946);
				switch (state)
				{
				case 76:
					if (seed >= (ulong)dsjpgh.lkbdvi(55))
					{
						return LicenseCheckStage5.Run(seed, licenseKey, product, out message);
					}
					// The next state comes from a call rather than a literal, so the path through
					// this loop depends on that value at run time.
					state = dsjpgh.lkbdvi(639);
					break;
				case 77:
					state = 28;
					break;
				case 78:
					if (seed % (ulong)dsjpgh.lkbdvi(56) >= (ulong)dsjpgh.lkbdvi(17))
					{
						ready = true;
						break;
					}
					state = 30;
					break;
				case 79:
					seed ^= (ulong)dsjpgh.lkbdvi(57);
					ready = true;
					break;
				default:
					state = dsjpgh.lkbdvi(460);
					break;
				}
			}
			// Taken from the seed after any XOR at the end of the first loop.
			ulong remainder = seed % (ulong)dsjpgh.lkbdvi(58);
			int step = dsjpdj.paagiq(75);
			while (true)
			{
				step ^= dsjpgh.lkbdvi(1030);
				switch (step)
				{
				case -88:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					step = -1;
					continue;
				case -87:
					step = dsjpdj.paagiq(83);
					continue;
				case -86:
					message = string.Format(dsjpgg.lkbdvf(18295), seed);
					step = -6;
					continue;
				case -85:
					hash = remainder.ToString(dsjpgg.lkbdvf(18310)).GetHashCode();
					step = -2;
					continue;
				case -84:
					if (Enumerable.Count(Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(18304)))) >= dsjpgh.lkbdvi(3))
					{
						return LicenseCheckStage5.Run(seed, licenseKey, product, out message);
					}
					step = -8;
					continue;
				case -83:
					return dsjpgh.lkbdvi(1) != 0;
				}
				step = dsjpdj.paagiq(75);
			}
		}
	}
	/// <summary>
	/// Forwards to Stage6; its first loop starts and resets from dsjpfb.lltonx(88).
	/// </summary>
	internal static class LicenseCheckStage5
	{
		internal static bool Run(ulong seed, string? licenseKey, dsjpek product, out string? message)
		{
			message = string.Empty;
			int hash = default(int);
			seed %= (ulong)dsjpgh.lkbdvi(59);
			int state = dsjpfb.lltonx(88);
			bool ready = false;
			while (!ready)
			{
				state ^= dsjpgh.lkbdvi(487);
				switch (state)
				{
				case -89:
					if (seed % (ulong)dsjpgh.lkbdvi(61) >= (ulong)dsjpgh.lkbdvi(16))
					{
						ready = true;
						break;
					}
					state = -25;
					break;
				case -88:
					if (seed >= (ulong)dsjpgh.lkbdvi(60))
					{
						return LicenseCheckStage6.Run(seed, licenseKey, product, out message);
					}
					state = dsjpdj.paagiq(76);
					break;
				case -87:
					state = -28;
					break;
				case -86:
					seed ^= (ulong)dsjpgh.lkbdvi(62);
					ready = true;
					break;
				default:
					state = dsjpfb.lltonx(88);
					break;
				}
			}
			// The remainder feeds only the hash below; the message uses the seed.
			ulong remainder = seed % (ulong)dsjpgh.lkbdvi(63);
			int step = dsjpgh.lkbdvi(128);
			while (true)
			{
				step ^= dsjpgh.lkbdvi(522);
				switch (step)
				{
				case 86:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					step = 16;
					continue;
				case 87:
					step = 28;
					continue;
				case 88:
					message = string.Format(dsjpgg.lkbdvf(18329), seed);
					step = dsjpgh.lkbdvi(460);
					continue;
				case 89:
					hash = remainder.ToString(dsjpgg.lkbdvf(18345)).GetHashCode();
					step = 17;
					continue;
				case 90:
					if (Enumerable.Count(Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(18347)))) >= dsjpgh.lkbdvi(3))
					{
						return LicenseCheckStage6.Run(seed, licenseKey, product, out message);
					}
					step = 19;
					continue;
				case 91:
					return dsjpgh.lkbdvi(1) != 0;
				}
				step = dsjpgh.lkbdvi(128);
			}
		}
	}
	/// <summary>
	/// Forwards to Stage7; both of its dispatchers reset to their start values on an unmatched
	/// step.
	/// </summary>
	internal static class LicenseCheckStage6
	{
		internal static bool Run(ulong seed, string? licenseKey, dsjpek product, out string? message)
		{
			message = string.Empty;
			int hash = default(int);
			seed %= (ulong)dsjpgh.lkbdvi(64);
			int state = dsjpdj.paagiq(98);
			bool ready = false;
			while (!ready)
			{
				state ^= dsjpgh.lkbdvi(1064);
				switch (state)
				{
				case -90:
					if (seed % (ulong)dsjpgh.lkbdvi(66) >= (ulong)dsjpgh.lkbdvi(14))
					{
						ready = true;
						break;
					}
					state = dsjpdj.paagiq(99);
					break;
				case -89:
					state = -6;
					break;
				case -88:
					if (seed >= (ulong)dsjpgh.lkbdvi(65))
					{
						return LicenseCheckStage7.Run(seed, licenseKey, product, out message);
					}
					state = -5;
					break;
				case -87:
					seed ^= (ulong)dsjpgh.lkbdvi(67);
					ready = true;
					break;
				default:
					state = dsjpdj.paagiq(98);
					break;
				}
			}
			// Divisor differs from the one used for the first-loop remainder test.
			ulong remainder = seed % (ulong)dsjpgh.lkbdvi(68);
			int step = dsjpfb.lltonx(86);
			while (true)
			{
				step ^= dsjpgh.lkbdvi(946);
				switch (step)
				{
				case -77:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					step = -23;
					continue;
				case -76:
					message = string.Format(dsjpgg.lkbdvf(18336), seed);
					step = -30;
					continue;
				case -75:
					if (Enumerable.Count(Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(18355)))) >= dsjpgh.lkbdvi(3))
					{
						return LicenseCheckStage7.Run(seed, licenseKey, product, out message);
					}
					step = -27;
					continue;
				case -74:
					step = dsjpdj.paagiq(90);
					continue;
				case -73:
					hash = remainder.ToString(dsjpgg.lkbdvf(18376)).GetHashCode();
					step = -28;
					continue;
				case -72:
					return dsjpgh.lkbdvi(1) != 0;
				}
				step = dsjpfb.lltonx(86);
			}
		}
	}
	/// <summary>
	/// Forwards to Stage8; its first loop starts and resets from dsjpdw.iutgvx(103), as Stage10's
	/// does, but with a different XOR key.
	/// </summary>
	internal static class LicenseCheckStage7
	{
		internal static bool Run(ulong seed, string? licenseKey, dsjpek product, out string? message)
		{
			message = string.Empty;
			int hash = default(int);
			seed %= (ulong)dsjpgh.lkbdvi(69);
			int state = dsjpdw.iutgvx(103);
			bool ready = false;
			while (!ready)
			{
				state ^= dsjpgh.lkbdvi(411);
				switch (state)
				{
				case -95:
					state = -56;
					break;
				case -94:
					if (seed % (ulong)dsjpgh.lkbdvi(70) >= (ulong)dsjpgh.lkbdvi(18))
					{
						ready = true;
						break;
					}
					state = -51;
					break;
				case -93:
					// Uses the same threshold value as Stage3 but applies it to a seed reduced by
					// a different divisor.
					if (seed >= (ulong)dsjpgh.lkbdvi(50))
					{
						return LicenseCheckStage8.Run(seed, licenseKey, product, out message);
					}
					state = dsjpdw.iutgvx(95);
					break;
				case -92:
					seed ^= (ulong)dsjpgh.lkbdvi(71);
					ready = true;
					break;
				default:
					state = dsjpdw.iutgvx(103);
					break;
				}
			}
			ulong remainder = seed % (ulong)dsjpgh.lkbdvi(72);
			int step = dsjpdw.iutgvx(93);
			while (true)
			{
				step ^= dsjpgh.lkbdvi(1065);
				switch (step)
				{
				case -86:
					hash = remainder.ToString(dsjpgg.lkbdvf(18378)).GetHashCode();
					step = -16;
					continue;
				case -85:
					if (Enumerable.Count(Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(18372)))) >= dsjpgh.lkbdvi(3))
					{
						return LicenseCheckStage8.Run(seed, licenseKey, product, out message);
					}
					step = -11;
					continue;
				case -84:
					step = -9;
					continue;
				case -83:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					step = dsjpdj.paagiq(99);
					continue;
				case -82:
					message = string.Format(dsjpgg.lkbdvf(18397), seed);
					step = -10;
					continue;
				case -81:
					return dsjpgh.lkbdvi(1) != 0;
				}
				step = dsjpdw.iutgvx(93);
			}
		}
	}
	/// <summary>
	/// Forwards to Stage9; it uses lkbdvi(37) as the bound in its remainder test, the same bound
	/// that Stage9 uses.
	/// </summary>
	internal static class LicenseCheckStage8
	{
		internal static bool Run(ulong seed, string? licenseKey, dsjpek product, out string? message)
		{
			message = string.Empty;
			int hash = default(int);
			seed %= (ulong)dsjpgh.lkbdvi(73);
			int state = dsjpgh.lkbdvi(13);
			bool ready = false;
			while (!ready)
			{
				state ^= dsjpgh.lkbdvi(411);
				switch (state)
				{
				case 109:
					if (seed >= (ulong)dsjpgh.lkbdvi(74))
					{
						return LicenseCheckStage9.Run(seed, licenseKey, product, out message);
					}
					state = 6;
					break;
				case 110:
					state = 7;
					break;
				case 111:
					if (seed % (ulong)dsjpgh.lkbdvi(75) >= (ulong)dsjpgh.lkbdvi(37))
					{
						ready = true;
						break;
					}
					state = 25;
					break;
				case 112:
					seed ^= (ulong)dsjpgh.lkbdvi(76);
					ready = true;
					break;
				default:
					state = dsjpgh.lkbdvi(13);
					break;
				}
			}
			// Computed after the first loop, as in every stage.
			ulong remainder = seed % (ulong)dsjpgh.lkbdvi(77);
			int step = dsjpdj.paagiq(83);
			while (true)
			{
				step ^= dsjpgh.lkbdvi(541);
				switch (step)
				{
				case -106:
					if (Enumerable.Count(Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(18412)))) >= dsjpgh.lkbdvi(3))
					{
						return LicenseCheckStage9.Run(seed, licenseKey, product, out message);
					}
					step = -11;
					continue;
				case -105:
					message = string.Format(dsjpgg.lkbdvf(18405), seed);
					step = -8;
					continue;
				case -104:
					step = -6;
					continue;
				case -103:
					hash = remainder.ToString(dsjpgg.lkbdvf(18420)).GetHashCode();
					step = -12;
					continue;
				case -102:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					step = -7;
					continue;
				case -101:
					return dsjpgh.lkbdvi(1) != 0;
				}
				step = dsjpdj.paagiq(83);
			}
		}
	}
	/// <summary>
	/// Forwards to Stage10; both loops start from lkbdvi values.
	/// </summary>
	internal static class LicenseCheckStage9
	{
		internal static bool Run(ulong seed, string? licenseKey, dsjpek product, out string? message)
		{
			message = string.Empty;
			int hash = default(int);
			seed %= (ulong)dsjpgh.lkbdvi(78);
			int state = dsjpgh.lkbdvi(13);
			bool ready = false;
			while (!ready)
			{
				state ^= dsjpgh.lkbdvi(1066);
				switch (state)
				{
				case 96:
					if (seed % (ulong)dsjpgh.lkbdvi(80) >= (ulong)dsjpgh.lkbdvi(37))
					{
						ready = true;
						break;
					}
					state = 5;
					break;
				case 97:
					state = 7;
					break;
				case 98:
					if (seed >= (ulong)dsjpgh.lkbdvi(79))
					{
						return LicenseCheckStage10.Run(seed, licenseKey, product, out message);
					}
					state = 6;
					break;
				case 99:
					seed ^= (ulong)dsjpgh.lkbdvi(81);
					ready = true;
					break;
				default:
					state = dsjpgh.lkbdvi(13);
					break;
				}
			}
			ulong remainder = seed % (ulong)dsjpgh.lkbdvi(82);
			int step = dsjpgh.lkbdvi(37);
			while (true)
			{
				step ^= dsjpgh.lkbdvi(465);
				switch (step)
				{
				case 108:
					message = string.Format(dsjpgg.lkbdvf(18422), seed);
					step = 19;
					continue;
				case 109:
					if (Enumerable.Count(Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(17921)))) >= dsjpgh.lkbdvi(3))
					{
						return LicenseCheckStage10.Run(seed, licenseKey, product, out message);
					}
					// The next step comes from lkbdvi(1046) rather than a literal.
					step = dsjpgh.lkbdvi(1046);
					continue;
				case 110:
					step = 13;
					continue;
				case 111:
					hash = remainder.ToString(dsjpgg.lkbdvf(17950)).GetHashCode();
					step = 14;
					continue;
				case 112:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					step = 18;
					continue;
				case 113:
					return dsjpgh.lkbdvi(1) != 0;
				}
				step = dsjpgh.lkbdvi(37);
			}
		}
	}
	/// <summary>
	/// Forwards to Stage11; here the remainder test compares against lkbdvi(3), the same value the
	/// length checks use.
	/// </summary>
	internal static class LicenseCheckStage10
	{
		internal static bool Run(ulong seed, string? licenseKey, dsjpek product, out string? message)
		{
			message = string.Empty;
			int hash = default(int);
			seed %= (ulong)dsjpgh.lkbdvi(83);
			int state = dsjpdw.iutgvx(103);
			bool ready = false;
			while (!ready)
			{
				state ^= dsjpgh.lkbdvi(1068);
				switch (state)
				{
				case -97:
					if (seed % (ulong)dsjpgh.lkbdvi(85) >= (ulong)dsjpgh.lkbdvi(3))
					{
						ready = true;
						break;
					}
					state = -56;
					break;
				case -96:
					if (seed >= (ulong)dsjpgh.lkbdvi(84))
					{
						return LicenseCheckStage11.Run(seed, licenseKey, product, out message);
					}
					state = dsjpdj.paagiq(98);
					break;
				case -95:
					state = -53;
					break;
				case -94:
					seed ^= (ulong)dsjpgh.lkbdvi(86);
					ready = true;
					break;
				default:
					state = dsjpdw.iutgvx(103);
					break;
				}
			}
			// The remainder is hashed only if the step sequence reaches the case that assigns
			// hash.
			ulong remainder = seed % (ulong)dsjpgh.lkbdvi(87);
			int step = dsjpgh.lkbdvi(15);
			while (true)
			{
				step ^= dsjpgh.lkbdvi(985);
				switch (step)
				{
				case 108:
					if (Enumerable.Count(Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(17944)))) >= dsjpgh.lkbdvi(3))
					{
						return LicenseCheckStage11.Run(seed, licenseKey, product, out message);
					}
					step = dsjpgh.lkbdvi(14);
					continue;
				case 109:
					message = string.Format(dsjpgg.lkbdvf(17937), seed);
					step = 6;
					continue;
				case 110:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					step = 25;
					continue;
				case 111:
					hash = remainder.ToString(dsjpgg.lkbdvf(17952)).GetHashCode();
					step = 4;
					continue;
				case 112:
					step = 24;
					continue;
				case 113:
					return dsjpgh.lkbdvi(1) != 0;
				}
				step = dsjpgh.lkbdvi(15);
			}
		}
	}
	/// <summary>
	/// Forwards to Stage12; its first loop starts from lkbdvi(15).
	/// </summary>
	internal static class LicenseCheckStage11
	{
		internal static bool Run(ulong seed, string? licenseKey, dsjpek product, out string? message)
		{
			message = string.Empty;
			int hash = default(int);
			seed %= (ulong)dsjpgh.lkbdvi(88);
			int state = dsjpgh.lkbdvi(15);
			bool ready = false;
			while (!ready)
			{
				state ^= dsjpgh.lkbdvi(985);
				switch (state)
				{
				case 109:
					state = 5;
					break;
				case 110:
					if (seed % (ulong)dsjpgh.lkbdvi(90) >= (ulong)dsjpgh.lkbdvi(4))
					{
						ready = true;
						break;
					}
					state = 24;
					break;
				case 111:
					if (seed >= (ulong)dsjpgh.lkbdvi(89))
					{
						return LicenseCheckStage12.Run(seed, licenseKey, product, out message);
					}
					state = dsjpgh.lkbdvi(2);
					break;
				case 112:
					seed ^= (ulong)dsjpgh.lkbdvi(91);
					ready = true;
					break;
				default:
					state = dsjpgh.lkbdvi(15);
					break;
				}
			}
			// The second loop here starts from dsjpdw.iutgvx(102).
			ulong remainder = seed % (ulong)dsjpgh.lkbdvi(92);
			int step = dsjpdw.iutgvx(102);
			while (true)
			{
				step ^= dsjpgh.lkbdvi(178);
				switch (step)
				{
				case -104:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					step = -6;
					continue;
				case -103:
					message = string.Format(dsjpgg.lkbdvf(17954), seed);
					step = -1;
					continue;
				case -102:
					if (Enumerable.Count(Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(17997)))) >= dsjpgh.lkbdvi(3))
					{
						return LicenseCheckStage12.Run(seed, licenseKey, product, out message);
					}
					step = -2;
					continue;
				case -101:
					hash = remainder.ToString(dsjpgg.lkbdvf(17994)).GetHashCode();
					step = -3;
					continue;
				case -100:
					step = -5;
					continue;
				case -99:
					return dsjpgh.lkbdvi(1) != 0;
				}
				step = dsjpdw.iutgvx(102);
			}
		}
	}
	/// <summary>
	/// Last stage: both of its forwarding points call dsjoug.glovhk with the same four arguments
	/// instead of another stage.
	/// </summary>
	internal static class LicenseCheckStage12
	{
		internal static bool Run(ulong seed, string? licenseKey, dsjpek product, out string? message)
		{
			message = string.Empty;
			int hash = default(int);
			seed %= (ulong)dsjpgh.lkbdvi(93);
			int state = dsjpgh.lkbdvi(3);
			bool ready = false;
			while (!ready)
			{
				state ^= dsjpgh.lkbdvi(465);
				switch (state)
				{
				case 96:
					if (seed >= (ulong)dsjpgh.lkbdvi(94))
					{
						// A seed at or above this threshold leaves the chain to dsjoug.glovhk,
						// whose result and message become the final ones.
						return dsjoug.glovhk(seed, licenseKey, product, out message);
					}
					state = dsjpgh.lkbdvi(4);
					break;
				case 97:
					if (seed % (ulong)dsjpgh.lkbdvi(95) >= (ulong)dsjpgh.lkbdvi(18))
					{
						ready = true;
						break;
					}
					state = 0;
					break;
				case 98:
					state = 1;
					break;
				case 99:
					seed ^= (ulong)dsjpgh.lkbdvi(96);
					ready = true;
					break;
				default:
					state = dsjpgh.lkbdvi(3);
					break;
				}
			}
			// Computed from the seed as the first loop left it, possibly XORed.
			ulong remainder = seed % (ulong)dsjpgh.lkbdvi(97);
			int step = dsjpdw.iutgvx(109);
			while (true)
			{
				step ^= dsjpgh.lkbdvi(1066);
				switch (step)
				{
				case -96:
					message.Substring(dsjpgh.lkbdvi(1), message.Length - dsjpgh.lkbdvi(0));
					step = -61;
					continue;
				case -95:
					hash = remainder.ToString(dsjpgg.lkbdvf(17988)).GetHashCode();
					step = dsjpdw.iutgvx(105);
					continue;
				case -94:
					if (Enumerable.Count(Enumerable.ToArray(string.Concat(hash.ToString(), dsjpgg.lkbdvf(17990)))) >= dsjpgh.lkbdvi(3))
					{
						// Second exit to dsjoug.glovhk, taken when the hash text is long enough.
						return dsjoug.glovhk(seed, licenseKey, product, out message);
					}
					step = -59;
					continue;
				case -93:
					message = string.Format(dsjpgg.lkbdvf(18015), seed);
					step = -58;
					continue;
				case -92:
					step = -62;
					continue;
				case -91:
					// Reached only if neither loop forwarded; since every earlier stage returns
					// its successor's result directly, Verify returns this value.
					return dsjpgh.lkbdvi(1) != 0;
				}
				step = dsjpdw.iutgvx(109);
			}
		}
	}
}
