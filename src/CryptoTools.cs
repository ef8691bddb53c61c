/*
 * Passes a seed, a license key string and a hajijd product value along a fixed chain of static
 * methods: hajigg.fchcbw calls hajigh.kaofih, then the chain runs through hajigi to hajigt in
 * alphabetical order and ends in hajigu.mcktej, which may hand off to hajihu.qxblay. Each link
 * first reduces the seed modulo a looked-up constant. It then runs a switch-driven state loop that
 * either sets a forward flag or may XOR the seed. Unless forward was set, a second loop hashes a
 * formatted copy of the seed and either moves on or returns, and a return ends the whole chain.
 * Only the seed changes along the way; licenseKey and product are passed through and are read only
 * in hajigu. hajigv.nxejkm is the public entry point and turns any exception into a
 * LicensingException.
 */
using System;
using System.Linq;
using IronSoftware.Exceptions;

namespace Iron.WebScraper.Extensions
{
	/// <summary>
	/// First link of the chain; its only exit that continues the chain calls hajigh.kaofih.
	/// </summary>
	internal static class hajigg
	{
		/// <summary>
		/// Every link from here to hajigt has this same two-stage shape, so a change to the stage
		/// logic here usually has to be repeated in each of them.
		/// </summary>
		internal static void fchcbw(ulong seed, string licenseKey, hajijd product)
		{
			// hash stays 0 until the second loop assigns it, and it is read only in that loop's
			// length test.
			int hash = 0;
			// Reducing first means every threshold test and XOR below works on the remainder,
			// never on the caller's raw seed.
			seed %= (ulong)hajikz.qwgphv(883);
			// state starts from a lookup and is XORed with another lookup at the top of every
			// pass, so the case that runs is the XOR of the two values, not either one alone.
			int state = IronWebScraper.ScrapedData.yrgoir(115);
			bool forward = false;
			// The loop ends only through the break after the switch. A case that assigns state and
			// continues is XORed again before it is matched, and the default case restarts from
			// the starting value, so how the loop ends depends entirely on the looked-up values.
			while (true)
			{
				state ^= hajikz.qwgphv(9);
				switch (state)
				{
					case -123:
						state = -7;
						continue;
					case -122:
						// A reduced seed at or above this threshold sets forward, which skips the
						// hashing stage and passes the seed straight to the next link.
						if (seed >= (ulong)hajikz.qwgphv(884))
						{
							forward = true;
							break;
						}
						state = -5;
						continue;
					case -121:
						// When the remainder reaches the limit, the break leaves the loop with
						// forward false and the seed unchanged; otherwise state is reassigned and
						// the loop goes round again.
						if (seed % (ulong)hajikz.qwgphv(885) >= (ulong)hajikz.qwgphv(4))
							break;
						state = -12;
						continue;
					case -120:
						// This is the only place the method alters the seed. The loop then exits
						// with forward still false, so the hashing stage runs on the changed
						// value.
						seed ^= (ulong)hajikz.qwgphv(886);
						break;
					default:
						state = IronWebScraper.ScrapedData.yrgoir(115);
						continue;
				}
				break;
			}
			if (!forward)
			{
				// mixed is a second reduction of the seed and feeds only the hash; the seed handed
				// to the next link is not affected by it.
				ulong mixed = seed % (ulong)hajikz.qwgphv(841);
				int check = hajikz.qwgphv(18);
				while (!forward)
				{
					// A break inside this switch leaves only the switch, so the while loop keeps
					// cycling until forward becomes true or the return case runs.
					check ^= hajikz.qwgphv(543);
					switch (check)
					{
						case 123:
							// The value formatted with a looked-up format string is hashed with
							// string.GetHashCode, which on runtimes with randomized string hashing
							// can differ between processes.
							hash = mixed.ToString(hajiky.qwgphs(41246)).GetHashCode();
							check = 12;
							break;
						case 124:
							check = hajikz.qwgphv(37);
							break;
						case 125:
							// Counting the chars of hash concatenated with a string gives that
							// string's length. For example, a hash of -12345 gives "-12345", 6
							// chars, plus a 2-char suffix for 8, which is then compared with the
							// looked-up limit.
							if (Enumerable.Count(Enumerable.ToArray(hash + hajiky.qwgphs(41240))) >= hajikz.qwgphv(3))
								forward = true;
							else
								check = 15;
							break;
						case 126:
							// Returning here stops the chain: hajigh.kaofih and every later link,
							// including hajigu, are never called for this seed.
							return;
						default:
							check = hajikz.qwgphv(18);
							break;
					}
				}
			}
			// Reached only when forward is true, whether it was set by the seed threshold or by
			// the length test.
			hajigh.kaofih(seed, licenseKey, product);
		}
	}
	/// <summary>
	/// Third link, called by hajigh.kaofih; it forwards to hajigj.utmapq.
	/// </summary>
	internal static class hajigi
	{
		internal static void emadau(ulong seed, string licenseKey, hajijd product)
		{
			int hash = 0;
			// The divisor, threshold and XOR constants use lookup indices of their own, so each
			// link reshapes the seed differently from the one before.
			seed %= (ulong)hajikz.qwgphv(892);
			int state = hajiip.tbtjrx(87);
			bool forward = false;
			while (true)
			{
				state ^= hajikz.qwgphv(1001);
				switch (state)
				{
					case -124:
						state = -1;
						continue;
					case -123:
						if (seed >= (ulong)hajikz.qwgphv(893))
						{
							forward = true;
							break;
						}
						state = -3;
						continue;
					case -122:
						if (seed % (ulong)hajikz.qwgphv(894) >= (ulong)hajikz.qwgphv(15))
							break;
						// The next state comes from hajiip rather than a literal; it is still
						// XORed with the loop constant before the switch matches it.
						state = hajiip.tbtjrx(93);
						continue;
					case -121:
						seed ^= (ulong)hajikz.qwgphv(895);
						break;
					default:
						state = hajiip.tbtjrx(87);
						continue;
				}
				break;
			}
			if (!forward)
			{
				ulong mixed = seed % (ulong)hajikz.qwgphv(896);
				int check = hajiip.tbtjrx(93);
				while (!forward)
				{
					check ^= hajikz.qwgphv(951);
					switch (check)
					{
						case -124:
							// If the length test fails, check gets a hajijz lookup and the loop
							// keeps cycling; only forward becoming true or the return case leaves
							// it.
							if (Enumerable.Count(Enumerable.ToArray(hash + hajiky.qwgphs(48846))) >= hajikz.qwgphv(3))
								forward = true;
							else
								check = hajijz.melcul(78);
							break;
						case -123:
							check = -1;
							break;
						case -122:
							hash = mixed.ToString(hajiky.qwgphs(48837)).GetHashCode();
							check = -2;
							break;
						case -121:
							// An early return here also ends the whole chain before hajigj.
							return;
						default:
							check = hajiip.tbtjrx(93);
							break;
					}
				}
			}
			hajigj.utmapq(seed, licenseKey, product);
		}
	}
	/// <summary>
	/// Fourth link, between hajigi and hajigk.
	/// </summary>
	internal static class hajigj
	{
		internal static void utmapq(ulong seed, string licenseKey, hajijd product)
		{
			int hash = 0;
			seed %= (ulong)hajikz.qwgphv(897);
			int state = IronWebScraper.ScrapedData.yrgoir(115);
			bool forward = false;
			while (true)
			{
				state ^= hajikz.qwgphv(499);
				switch (state)
				{
					case -126:
						state = hajiip.tbtjrx(93);
						continue;
					case -125:
						if (seed % (ulong)hajikz.qwgphv(898) >= (ulong)hajikz.qwgphv(4))
							break;
						state = -5;
						continue;
					case -124:
						// If the seed clears this threshold, forward skips the hashing loop
						// entirely.
						if (seed >= (ulong)hajikz.qwgphv(316))
						{
							forward = true;
							break;
						}
						state = -3;
						continue;
					case -123:
						seed ^= (ulong)hajikz.qwgphv(899);
						break;
					default:
						state = IronWebScraper.ScrapedData.yrgoir(115);
						continue;
				}
				break;
			}
			if (!forward)
			{
				ulong mixed = seed % (ulong)hajikz.qwgphv(156);
				int check = hajiip.tbtjrx(96);
				while (!forward)
				{
					check ^= hajikz.qwgphv(9);
					switch (check)
					{
						case -119:
							if (Enumerable.Count(Enumerable.ToArray(hash + hajiky.qwgphs(48812))) >= hajikz.qwgphv(3))
								forward = true;
							else
								check = -16;
							break;
						case -118:
							hash = mixed.ToString(hajiky.qwgphs(48810)).GetHashCode();
							check = -11;
							break;
						case -117:
							check = -9;
							break;
						case -116:
							// Returning here skips hajigk and everything after it.
							return;
						default:
							check = hajiip.tbtjrx(96);
							break;
					}
				}
			}
			hajigk.lkkbdp(seed, licenseKey, product);
		}
	}
	/// <summary>
	/// Fifth link, between hajigj and hajigl; its state values here are positive, but the flow is
	/// the same.
	/// </summary>
	internal static class hajigk
	{
		internal static void lkkbdp(ulong seed, string licenseKey, hajijd product)
		{
			int hash = 0;
			seed %= (ulong)hajikz.qwgphv(900);
			int state = hajikz.qwgphv(13);
			bool forward = false;
			while (true)
			{
				state ^= hajikz.qwgphv(1009);
				switch (state)
				{
					case 112:
						state = 5;
						continue;
					case 113:
						if (seed >= (ulong)hajikz.qwgphv(901))
						{
							forward = true;
							break;
						}
						state = hajikz.qwgphv(15);
						continue;
					case 114:
						if (seed % (ulong)hajikz.qwgphv(902) >= (ulong)hajikz.qwgphv(4))
							break;
						state = 6;
						continue;
					case 115:
						// XORing can raise or lower the reduced seed, so the next link's modulus
						// sees a value that may exceed this link's divisor.
						seed ^= (ulong)hajikz.qwgphv(903);
						break;
					default:
						state = hajikz.qwgphv(13);
						continue;
				}
				break;
			}
			if (!forward)
			{
				ulong mixed = seed % (ulong)hajikz.qwgphv(786);
				int check = hajikz.qwgphv(1047);
				while (!forward)
				{
					check ^= hajikz.qwgphv(1075);
					switch (check)
					{
						case 116:
							if (Enumerable.Count(Enumerable.ToArray(hash + hajiky.qwgphs(48817))) >= hajikz.qwgphv(3))
								forward = true;
							else
								check = hajikz.qwgphv(31);
							break;
						case 117:
							check = 12;
							break;
						case 118:
							hash = mixed.ToString(hajiky.qwgphs(48776)).GetHashCode();
							check = 13;
							break;
						case 119:
							// Returning here ends the chain before hajigl.
							return;
						default:
							check = hajikz.qwgphv(1047);
							break;
					}
				}
			}
			hajigl.wiwikl(seed, licenseKey, product);
		}
	}
	/// <summary>
	/// Sixth link, between hajigk and hajigm.
	/// </summary>
	internal static class hajigl
	{
		internal static void wiwikl(ulong seed, string licenseKey, hajijd product)
		{
			int hash = 0;
			seed %= (ulong)hajikz.qwgphv(904);
			int state = hajikz.qwgphv(37);
			bool forward = false;
			while (true)
			{
				state ^= hajikz.qwgphv(1075);
				switch (state)
				{
					case 116:
						if (seed >= (ulong)hajikz.qwgphv(905))
						{
							forward = true;
							break;
						}
						state = hajikz.qwgphv(1047);
						continue;
					case 117:
						state = 12;
						continue;
					case 118:
						// This remainder limit comes from a different lookup index than in the
						// neighbouring links, so the split between breaking and moving on differs
						// per link.
						if (seed % (ulong)hajikz.qwgphv(906) >= (ulong)hajikz.qwgphv(3))
							break;
						state = 14;
						continue;
					case 119:
						seed ^= (ulong)hajikz.qwgphv(907);
						break;
					default:
						state = hajikz.qwgphv(37);
						continue;
				}
				break;
			}
			if (!forward)
			{
				ulong mixed = seed % (ulong)hajikz.qwgphv(908);
				int check = hajikz.qwgphv(2);
				while (!forward)
				{
					check ^= hajikz.qwgphv(951);
					switch (check)
					{
						case 123:
							check = hajikz.qwgphv(0);
							break;
						case 124:
							hash = mixed.ToString(hajiky.qwgphs(48791)).GetHashCode();
							check = 7;
							break;
						case 125:
							if (Enumerable.Count(Enumerable.ToArray(hash + hajiky.qwgphs(48785))) >= hajikz.qwgphv(3))
								forward = true;
							else
								check = 4;
							break;
						case 126:
							// Returning here ends the chain before hajigm.
							return;
						default:
							check = hajikz.qwgphv(2);
							break;
					}
				}
			}
			hajigm.oqsvtp(seed, licenseKey, product);
		}
	}
	/// <summary>
	/// Seventh link, between hajigl and hajign.
	/// </summary>
	internal static class hajigm
	{
		internal static void oqsvtp(ulong seed, string licenseKey, hajijd product)
		{
			int hash = 0;
			seed %= (ulong)hajikz.qwgphv(909);
			int state = hajiip.tbtjrx(92);
			bool forward = false;
			while (true)
			{
				state ^= hajikz.qwgphv(569);
				switch (state)
				{
					case -115:
						if (seed >= (ulong)hajikz.qwgphv(910))
						{
							forward = true;
							break;
						}
						state = -4;
						continue;
					case -114:
						if (seed % (ulong)hajikz.qwgphv(911) >= (ulong)hajikz.qwgphv(38))
							break;
						state = -30;
						continue;
					case -113:
						// Jumps to a state taken from hajijz, which the next pass XORs again
						// before matching.
						state = hajijz.melcul(78);
						continue;
					case -112:
						seed ^= (ulong)hajikz.qwgphv(912);
						break;
					default:
						state = hajiip.tbtjrx(92);
						continue;
				}
				break;
			}
			if (!forward)
			{
				ulong mixed = seed % (ulong)hajikz.qwgphv(525);
				int check = hajiip.tbtjrx(90);
				while (!forward)
				{
					check ^= hajikz.qwgphv(499);
					switch (check)
					{
						case -118:
							hash = mixed.ToString(hajiky.qwgphs(48762)).GetHashCode();
							check = -11;
							break;
						case -117:
							if (Enumerable.Count(Enumerable.ToArray(hash + hajiky.qwgphs(48758))) >= hajikz.qwgphv(3))
								forward = true;
							else
								check = -13;
							break;
						case -116:
							check = -14;
							break;
						case -115:
							// Returning here ends the chain before hajign.
							return;
						default:
							check = hajiip.tbtjrx(90);
							break;
					}
				}
			}
			hajign.fidvbt(seed, licenseKey, product);
		}
	}
	/// <summary>
	/// Eighth link, between hajigm and hajigo.
	/// </summary>
	internal static class hajign
	{
		internal static void fidvbt(ulong seed, string licenseKey, hajijd product)
		{
			int hash = 0;
			seed %= (ulong)hajikz.qwgphv(913);
			int state = hajiip.tbtjrx(87);
			bool forward = false;
			while (true)
			{
				state ^= hajikz.qwgphv(569);
				switch (state)
				{
					case -118:
						if (seed % (ulong)hajikz.qwgphv(265) >= (ulong)hajikz.qwgphv(18))
							break;
						state = -1;
						continue;
					case -117:
						state = -7;
						continue;
					case -116:
						if (seed >= (ulong)hajikz.qwgphv(914))
						{
							forward = true;
							break;
						}
						state = -8;
						continue;
					case -115:
						seed ^= (ulong)hajikz.qwgphv(915);
						break;
					default:
						state = hajiip.tbtjrx(87);
						continue;
				}
				break;
			}
			if (!forward)
			{
				ulong mixed = seed % (ulong)hajikz.qwgphv(916);
				// The second loop starts from a hajikj lookup and resets to it in the default
				// case.
				int check = hajikj.qwenjh(114);
				while (!forward)
				{
					check ^= hajikz.qwgphv(499);
					switch (check)
					{
						case -117:
							if (Enumerable.Count(Enumerable.ToArray(hash + hajiky.qwgphs(48717))) >= hajikz.qwgphv(3))
								forward = true;
							else
								check = hajiip.tbtjrx(94);
							break;
						case -116:
							hash = mixed.ToString(hajiky.qwgphs(48709)).GetHashCode();
							check = -11;
							break;
						case -115:
							check = -13;
							break;
						case -114:
							return;
						default:
							check = hajikj.qwenjh(114);
							break;
					}
				}
			}
			// The seed passed on is the reduced and possibly XORed value, never mixed.
			hajigo.kstnby(seed, licenseKey, product);
		}
	}
	/// <summary>
	/// Ninth link, between hajign and hajigp.
	/// </summary>
	internal static class hajigo
	{
		internal static void kstnby(ulong seed, string licenseKey, hajijd product)
		{
			int hash = 0;
			seed %= (ulong)hajikz.qwgphv(917);
			int state = hajiip.tbtjrx(94);
			bool forward = false;
			while (true)
			{
				state ^= hajikz.qwgphv(1073);
				switch (state)
				{
					case -115:
						if (seed >= (ulong)hajikz.qwgphv(918))
						{
							forward = true;
							break;
						}
						state = -14;
						continue;
					case -114:
						state = hajiip.tbtjrx(95);
						continue;
					case -113:
						if (seed % (ulong)hajikz.qwgphv(919) >= (ulong)hajikz.qwgphv(17))
							break;
						state = -19;
						continue;
					case -112:
						seed ^= (ulong)hajikz.qwgphv(920);
						break;
					default:
						state = hajiip.tbtjrx(94);
						continue;
				}
				break;
			}
			if (!forward)
			{
				ulong mixed = seed % (ulong)hajikz.qwgphv(921);
				int check = hajikz.qwgphv(4);
				while (!forward)
				{
					check ^= hajikz.qwgphv(9);
					switch (check)
					{
						case 124:
							if (Enumerable.Count(Enumerable.ToArray(hash + hajiky.qwgphs(48705))) >= hajikz.qwgphv(3))
								forward = true;
							else
								check = 3;
							break;
						case 125:
							check = 1;
							break;
						case 126:
							hash = mixed.ToString(hajiky.qwgphs(48683)).GetHashCode();
							check = 0;
							break;
						case 127:
							// Returning here ends the chain before hajigp.
							return;
						default:
							check = hajikz.qwgphv(4);
							break;
					}
				}
			}
			hajigp.fgoagj(seed, licenseKey, product);
		}
	}
	/// <summary>
	/// Tenth link, between hajigo and hajigq.
	/// </summary>
	internal static class hajigp
	{
		internal static void fgoagj(ulong seed, string licenseKey, hajijd product)
		{
			int hash = 0;
			seed %= (ulong)hajikz.qwgphv(922);
			int state = hajikz.qwgphv(1);
			bool forward = false;
			while (true)
			{
				state ^= hajikz.qwgphv(543);
				switch (state)
				{
					case 113:
						if (seed >= (ulong)hajikz.qwgphv(923))
						{
							forward = true;
							break;
						}
						state = hajikz.qwgphv(4);
						continue;
					case 114:
						state = 3;
						continue;
					case 115:
						if (seed % (ulong)hajikz.qwgphv(924) >= (ulong)hajikz.qwgphv(17))
							break;
						state = 5;
						continue;
					case 116:
						seed ^= (ulong)hajikz.qwgphv(925);
						break;
					default:
						state = hajikz.qwgphv(1);
						continue;
				}
				break;
			}
			if (!forward)
			{
				ulong mixed = seed % (ulong)hajikz.qwgphv(648);
				int check = hajikz.qwgphv(38);
				while (!forward)
				{
					check ^= hajikz.qwgphv(569);
					switch (check)
					{
						case 124:
							if (Enumerable.Count(Enumerable.ToArray(hash + hajiky.qwgphs(48690))) >= hajikz.qwgphv(3))
								forward = true;
							else
								check = 13;
							break;
						case 125:
							check = hajikz.qwgphv(1047);
							break;
						case 126:
							hash = mixed.ToString(hajiky.qwgphs(48649)).GetHashCode();
							check = 14;
							break;
						case 127:
							// Returning here ends the chain before hajigq.
							return;
						default:
							check = hajikz.qwgphv(38);
							break;
					}
				}
			}
			hajigq.ylnkwe(seed, licenseKey, product);
		}
	}
	/// <summary>
	/// Eleventh link, between hajigp and hajigr.
	/// </summary>
	internal static class hajigq
	{
		internal static void ylnkwe(ulong seed, string licenseKey, hajijd product)
		{
			int hash = 0;
			seed %= (ulong)hajikz.qwgphv(926);
			int state = hajikj.qwenjh(114);
			bool forward = false;
			while (true)
			{
				state ^= hajikz.qwgphv(1074);
				switch (state)
				{
					case -124:
						if (seed % (ulong)hajikz.qwgphv(928) >= (ulong)hajikz.qwgphv(4))
							break;
						state = hajiip.tbtjrx(94);
						continue;
					case -123:
						if (seed >= (ulong)hajikz.qwgphv(927))
						{
							forward = true;
							break;
						}
						state = -13;
						continue;
					case -122:
						state = -15;
						continue;
					case -121:
						seed ^= (ulong)hajikz.qwgphv(929);
						break;
					default:
						state = hajikj.qwenjh(114);
						continue;
				}
				break;
			}
			if (!forward)
			{
				ulong mixed = seed % (ulong)hajikz.qwgphv(930);
				int check = hajiip.tbtjrx(90);
				while (!forward)
				{
					check ^= hajikz.qwgphv(978);
					switch (check)
					{
						case -124:
							hash = mixed.ToString(hajiky.qwgphs(48645)).GetHashCode();
							check = -10;
							break;
						case -123:
							check = -11;
							break;
						case -122:
							// hash is assigned in case -124; when this case runs first, the test
							// uses the initial 0, which is "0" plus the suffix.
							if (Enumerable.Count(Enumerable.ToArray(hash + hajiky.qwgphs(48658))) >= hajikz.qwgphv(3))
								forward = true;
							else
								check = hajijz.melcul(79);
							break;
						case -121:
							return;
						default:
							check = hajiip.tbtjrx(90);
							break;
					}
				}
			}
			hajigr.wnfmxn(seed, licenseKey, product);
		}
	}
	/// <summary>
	/// Twelfth link, between hajigq and hajigs.
	/// </summary>
	internal static class hajigr
	{
		internal static void wnfmxn(ulong seed, string licenseKey, hajijd product)
		{
			int hash = 0;
			seed %= (ulong)hajikz.qwgphv(931);
			int state = hajiip.tbtjrx(76);
			bool forward = false;
			while (true)
			{
				state ^= hajikz.qwgphv(1075);
				switch (state)
				{
					case -118:
						state = -13;
						continue;
					case -117:
						if (seed % (ulong)hajikz.qwgphv(466) >= (ulong)hajikz.qwgphv(14))
							break;
						state = hajiip.tbtjrx(90);
						continue;
					case -116:
						if (seed >= (ulong)hajikz.qwgphv(932))
						{
							forward = true;
							break;
						}
						state = -14;
						continue;
					case -115:
						seed ^= (ulong)hajikz.qwgphv(933);
						break;
					default:
						state = hajiip.tbtjrx(76);
						continue;
				}
				break;
			}
			if (!forward)
			{
				ulong mixed = seed % (ulong)hajikz.qwgphv(273);
				int check = hajiip.tbtjrx(90);
				while (!forward)
				{
					check ^= hajikz.qwgphv(951);
					switch (check)
					{
						case -116:
							if (Enumerable.Count(Enumerable.ToArray(hash + hajiky.qwgphs(49129))) >= hajikz.qwgphv(3))
								forward = true;
							else
								check = -11;
							break;
						case -115:
							check = -9;
							break;
						case -114:
							hash = mixed.ToString(hajiky.qwgphs(49120)).GetHashCode();
							check = hajiip.tbtjrx(96);
							break;
						case -113:
							// Returning here ends the chain before hajigs.
							return;
						default:
							check = hajiip.tbtjrx(90);
							break;
					}
				}
			}
			hajigs.lvwckf(seed, licenseKey, product);
		}
	}
	/// <summary>
	/// Thirteenth link, between hajigr and hajigt.
	/// </summary>
	internal static class hajigs
	{
		internal static void lvwckf(ulong seed, string licenseKey, hajijd product)
		{
			int hash = 0;
			seed %= (ulong)hajikz.qwgphv(934);
			int state = hajiip.tbtjrx(94);
			bool forward = false;
			while (true)
			{
				state ^= hajikz.qwgphv(1074);
				switch (state)
				{
					case -121:
						if (seed >= (ulong)hajikz.qwgphv(935))
						{
							forward = true;
							break;
						}
						state = -1;
						continue;
					case -120:
						if (seed % (ulong)hajikz.qwgphv(28) >= (ulong)hajikz.qwgphv(38))
							break;
						state = hajijz.melcul(78);
						continue;
					case -119:
						state = -2;
						continue;
					case -118:
						seed ^= (ulong)hajikz.qwgphv(936);
						break;
					default:
						state = hajiip.tbtjrx(94);
						continue;
				}
				break;
			}
			if (!forward)
			{
				ulong mixed = seed % (ulong)hajikz.qwgphv(937);
				int check = hajikz.qwgphv(31);
				while (!forward)
				{
					check ^= hajikz.qwgphv(543);
					switch (check)
					{
						case 126:
							if (Enumerable.Count(Enumerable.ToArray(hash + hajiky.qwgphs(49103))) >= hajikz.qwgphv(3))
								forward = true;
							else
								check = 240;
							break;
						case 127:
							hash = mixed.ToString(hajiky.qwgphs(49094)).GetHashCode();
							check = hajikz.qwgphv(1047);
							break;
						case 128:
							check = 241;
							break;
						case 129:
							return;
						default:
							check = hajikz.qwgphv(31);
							break;
					}
				}
			}
			hajigt.spbwmv(seed, licenseKey, product);
		}
	}
	/// <summary>
	/// Last link of the shape, between hajigs and hajigu.
	/// </summary>
	internal static class hajigt
	{
		internal static void spbwmv(ulong seed, string licenseKey, hajijd product)
		{
			int hash = 0;
			seed %= (ulong)hajikz.qwgphv(938);
			int state = hajikz.qwgphv(38);
			bool forward = false;
			while (true)
			{
				state ^= hajikz.qwgphv(1074);
				switch (state)
				{
					case 123:
						if (seed >= (ulong)hajikz.qwgphv(939))
						{
							forward = true;
							break;
						}
						state = 11;
						continue;
					case 124:
						if (seed % (ulong)hajikz.qwgphv(608) >= (ulong)hajikz.qwgphv(38))
							break;
						state = 9;
						continue;
					case 125:
						state = hajikz.qwgphv(18);
						continue;
					case 126:
						seed ^= (ulong)hajikz.qwgphv(940);
						break;
					default:
						state = hajikz.qwgphv(38);
						continue;
				}
				break;
			}
			if (!forward)
			{
				ulong mixed = seed % (ulong)hajikz.qwgphv(941);
				int check = hajikz.qwgphv(16);
				while (!forward)
				{
					check ^= hajikz.qwgphv(823);
					switch (check)
					{
						case 124:
							check = 10;
							break;
						case 125:
							if (Enumerable.Count(Enumerable.ToArray(hash + hajiky.qwgphs(49068))) >= hajikz.qwgphv(3))
								forward = true;
							else
								check = hajikz.qwgphv(17);
							break;
						case 126:
							hash = mixed.ToString(hajiky.qwgphs(49067)).GetHashCode();
							check = 11;
							break;
						case 127:
							return;
						default:
							check = hajikz.qwgphv(16);
							break;
					}
				}
			}
			// Hands the final seed to hajigu.mcktej, the only link that reads licenseKey.
			hajigu.mcktej(seed, licenseKey, product);
		}
	}
	/// <summary>
	/// End of the chain: it adds a time component to the seed and decides whether to call
	/// hajihu.qxblay.
	/// </summary>
	internal static class hajigu
	{
		/// <summary>
		/// Static flag shared by all calls in the process. Once it is true, every later call
		/// returns early, and nothing here sets it back to false.
		/// </summary>
		internal static bool vxtvcy;
		internal static void mcktej(ulong seed, string licenseKey, hajijd product)
		{
			// DateTime.Now.Millisecond is 0 to 999, so a seed of 10 at millisecond 500 becomes
			// 510, and the result depends on the wall-clock moment of the call.
			seed += (ulong)DateTime.Now.Millisecond;
			// Joins the seed digits, a looked-up string, licenseKey and another looked-up string;
			// a null licenseKey concatenates as an empty string.
			string text = seed.ToString() + hajiky.qwgphs(49073) + licenseKey + hajiky.qwgphs(49075);
			if (!vxtvcy)
			{
				// The flag is set only when text equals the seed formatted with a looked-up format
				// string. The comparison is skipped once the flag is already true.
				vxtvcy = text == seed.ToString(hajiky.qwgphs(49028));
			}
			if (vxtvcy)
			{
				return;
			}
			// Called only while the flag is false, passing the key and product but not the seed.
			hajihu.qxblay(licenseKey, product);
		}
	}
	/// <summary>
	/// Public entry point with a boolean result.
	/// </summary>
	internal static class hajigv
	{
		public static bool nxejkm(string licenseKey, hajijd product)
		{
			try
			{
				// The starting seed is a fixed lookup, so every call begins from the same value.
				ulong seed = (ulong)hajikz.qwgphv(942);
				return hajigw.gefvbf(seed, licenseKey, product);
			}
			catch (Exception arg)
			{
				// Catching Exception wraps every failure, including a LicensingException thrown
				// inside, into a new LicensingException with product and the trimmed message. A
				// null Message becomes an empty string, and only the message text of the caught
				// exception is carried over.
				throw new LicensingException(product, arg.Message?.Trim() ?? "");
			}
		}
	}
	/// <summary>
	/// Second link, called by hajigg.fchcbw; it forwards to hajigi.emadau.
	/// </summary>
	internal static class hajigh
	{
		internal static void kaofih(ulong seed, string licenseKey, hajijd product)
		{
			int hash = 0;
			seed %= (ulong)hajikz.qwgphv(887);
			int state = hajiip.tbtjrx(90);
			bool forward = false;
			while (true)
			{
				state ^= hajikz.qwgphv(1001);
				switch (state)
				{
					case -115:
						state = -10;
						continue;
					case -114:
						if (seed % (ulong)hajikz.qwgphv(889) >= (ulong)hajikz.qwgphv(17))
							break;
						// The next state comes from hajikj rather than a literal, and the next
						// pass XORs it again before matching.
						state = hajikj.qwenjh(102);
						continue;
					case -113:
						if (seed >= (ulong)hajikz.qwgphv(888))
						{
							forward = true;
							break;
						}
						state = -11;
						continue;
					case -112:
						seed ^= (ulong)hajikz.qwgphv(890);
						break;
					default:
						state = hajiip.tbtjrx(90);
						continue;
				}
				break;
			}
			if (!forward)
			{
				ulong mixed = seed % (ulong)hajikz.qwgphv(891);
				int check = hajikz.qwgphv(14);
				while (!forward)
				{
					check ^= hajikz.qwgphv(687);
					switch (check)
					{
						case 124:
							check = 4;
							break;
						case 125:
							hash = mixed.ToString(hajiky.qwgphs(48872)).GetHashCode();
							check = 6;
							break;
						case 126:
							if (Enumerable.Count(Enumerable.ToArray(hash + hajiky.qwgphs(48874))) >= hajikz.qwgphv(3))
								forward = true;
							else
								check = 7;
							break;
						case 127:
							// Returning here ends the chain before hajigi, so none of the later
							// links run.
							return;
						default:
							check = hajikz.qwgphv(14);
							break;
					}
				}
			}
			// Reached only with forward true; it continues the chain into hajigi.
			hajigi.emadau(seed, licenseKey, product);
		}
	}
}
