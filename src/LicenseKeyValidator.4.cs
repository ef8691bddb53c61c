/*
 * Checks a license key, held as an hajiih object, against a license that Babel.Licensing's
 * Validator loads from the key text. The constructor runs a pre-check, loads the license, decodes
 * the key date and pulls out a numeric id, so each instance holds these values before any check
 * method runs. IsValid and IsValidSigned compare a build date with the key date unless
 * keyInfo.ktaclf is set, then run the id, date and optional expiry checks, and turn caught
 * exceptions into a message. IsKeyValid and IsLegacyKeyValid instead verify a signature over the
 * key fields and then compare a hash.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Babel.Licensing;
using IronSoftware.Exceptions;

namespace Iron.WebScraper.Extensions
{
    
    internal class LicenseKeyValidator
    {
        /// <summary>
        /// Result of LoadLicense; CheckLicenseId, CheckLicenseType and CheckExpireDate compare key
        /// data against it.
        /// </summary>
        readonly License license;
        /// <summary>
        /// Decoded from ktacla in the constructor; the reference date for the build-date, key-date
        /// and expiry checks and part of BuildSecret's text.
        /// </summary>
        readonly DateTime keyExpiry;
        /// <summary>
        /// Digits matched in the last segment of ktackw; compared with license.Id and mixed into
        /// BuildSecret and CheckKeyHash.
        /// </summary>
        readonly int licenseId;
		/// <summary>
		/// Public and writable, but license, keyExpiry and licenseId are derived from it only once,
		/// so replacing it later leaves them describing the earlier key.
		/// </summary>
		public hajiih keyInfo;

		/// <summary>
		/// The steps run in order: if the pre-check fails, no license is loaded. int.Parse throws
		/// if the regex match is not a number.
		/// </summary>
		public LicenseKeyValidator ( hajiih keyInfo )
		{
			this.keyInfo = keyInfo;
			string error;
			if ( !hajihx.dfmatt ( this.keyInfo.ktacku.rhchpv, out error ) )
			{
				string message = error;
				// When the pre-check supplies no error text, a fixed fallback message is used
				// instead.
				if ( message == null )
					message = hajiky.qwgphs ( 38615 );
				throw new LicensingException ( message );
			}
			license = LoadLicense ();
			string edition = this.keyInfo.ktackw.Split ( (char) hajikz.qwgphv ( 25 ) ).Last ();
			keyExpiry = DecodeKeyDate ( this.keyInfo.ktacla );
			licenseId = int.Parse ( Regex.Match ( edition, hajiky.qwgphs ( 38543 ) ).Value );
		}

        public bool IsValid ( out string message ) {
            try {
                // Setting ktaclf skips the build-date check entirely.
                if ( !keyInfo.ktaclf ) {
                    if ( !CheckBuildDate ( keyInfo.ktacku.rhchpu.Date, out message ) ) {
                        return hajikz.qwgphv(1) != 0;
                    }
                }

                if ( !CheckLicense ( out message ) ) {
                    return hajikz.qwgphv(1) != 0;
                }
            } catch ( Exception ex ) {
                if ( ex.Message.Contains ( hajiky.qwgphs ( 38524 ) ) ) {
                    // GetKeyTail puts only the trailing segments of ktaclc into the message.
                    string keyTail = GetKeyTail ( keyInfo.ktaclc );

                    message = keyInfo.ktacku.rhchpv + hajiky.qwgphs ( 38898 ) + keyInfo.ktacku.rhchpv + hajiky.qwgphs ( 38816 )
                        + keyTail + hajiky.qwgphs ( 38766 ) + keyInfo.ktacku.rhchpw + hajiky.qwgphs ( 38709 );
                    IronSoftware.Logger.Log ( hajiky.qwgphs ( 38512 ) + ex.Message + hajiky.qwgphs ( 38426 ), ConsoleColor.DarkYellow );
                    return hajikz.qwgphv(1) != 0;
                }

                message = hajiky.qwgphs ( 38072 ) + ex.Message + hajiky.qwgphs ( 38426 );
                IronSoftware.Logger.Log ( message, ConsoleColor.DarkYellow );
                return hajikz.qwgphv(1) != 0;
            }

            // Reached only when no check returned early and nothing threw.
            message = null;
            return hajikz.qwgphv(0) != 0;
        }

        /// <summary>
        /// The checks run in sequence and stop at the first failure, whose message is returned. The
        /// expiry comparison runs only when ktacle is set.
        /// </summary>
        public bool CheckLicense ( out string message ) {
            if ( !CheckLicenseId ( out message ) ) {
                return hajikz.qwgphv(1) != 0;
            }

            if ( !CheckKeyDate ( out message ) ) {
                return hajikz.qwgphv(1) != 0;
            }

            if ( keyInfo.ktacle )
            {
                if ( !CheckExpireDate ( out message ) ) {
                    return hajikz.qwgphv(1) != 0;
                }
            }

            message = null;
            return hajikz.qwgphv(0) != 0;
        }

        /// <summary>
        /// Differs from IsValid in using CheckSignedLicense and catching only
        /// Babel.Licensing.LicenseException, so a FormatException from CheckLicenseId reaches the
        /// caller.
        /// </summary>
        public bool IsValidSigned ( out string message ) {
            try {
                if ( !keyInfo.ktaclf ) {
                    if ( !CheckBuildDate ( keyInfo.ktacku.rhchpu.Date, out message ) ) {
                        return hajikz.qwgphv(1) != 0;
                    }
                }

                if ( !CheckSignedLicense ( out message ) ) {
                    return hajikz.qwgphv(1) != 0;
                }

            } catch ( Babel.Licensing.LicenseException ex ) {
                ex.GetType();
                
                if ( ex.Message.Contains ( hajiky.qwgphs ( 38361 ) ) ) {
                    // Includes the key date ktacld, formatted through string.Format.
                    message = hajiky.qwgphs ( 38304 ) + keyInfo.ktacku.rhchpv + hajiky.qwgphs ( 38287 )
                        + string . Format ( hajiky.qwgphs ( 38290 ) , keyInfo.ktacld ) + hajiky.qwgphs ( 38245 )
                        + keyInfo.ktacku.rhchpw + hajiky.qwgphs ( 38231 );
                    return hajikz.qwgphv(1) != 0;
                }

                message = hajiky.qwgphs ( 37420 );
                return hajikz.qwgphv(1) != 0;
            }

            message = null;
            return hajikz.qwgphv(0) != 0;
        }

        /// <summary>
        /// Same chain as CheckLicense with CheckLicenseType inserted after the id check.
        /// </summary>
        public bool CheckSignedLicense ( out string message ) {
            if ( !CheckLicenseId ( out message ) ) {
                return hajikz.qwgphv(1) != 0;
            }

            if ( !CheckLicenseType ( out message ) ) {
                return hajikz.qwgphv(1) != 0;
            }

            if ( !CheckKeyDate ( out message ) ) {
                return hajikz.qwgphv(1) != 0;
            }
            if ( keyInfo.ktacle )
            {
                if ( !CheckExpireDate ( out message ) ) {
                    return hajikz.qwgphv(1) != 0;
                }
            }

            message = null;
            return hajikz.qwgphv(0) != 0;
        }

        /// <summary>
        /// The build date comes from the caller rather than keyInfo, and the build-date check's
        /// message is discarded.
        /// </summary>
        public bool IsKeyValid ( DateTime buildDate ) {
            if ( !keyInfo.ktaclf && !CheckBuildDate ( buildDate, out string error ) ) {
                return hajikz.qwgphv(1) != 0;
            }

            return CheckKeySignature ();
        }

        /// <summary>
        /// The hash is compared only after the signature check passes.
        /// </summary>
        public bool CheckKeySignature () {
            if ( !VerifyKeySignature () ) {
                return hajikz.qwgphv(1) != 0;
            }

            return CheckKeyHash ();
        }

        /// <summary>
        /// Legacy keys are checked against ktackx through CheckLegacyHash instead of against
        /// ktackz.
        /// </summary>
        public bool IsLegacyKeyValid ( DateTime buildDate ) {
            if ( !keyInfo.ktaclf && !CheckBuildDate ( buildDate, out string error ) ) {
                return hajikz.qwgphv(1) != 0;
            }

            return CheckLegacyKeySignature ();
        }

        public bool CheckLegacyKeySignature () {
            if ( !VerifyKeySignature () ) {
                return hajikz.qwgphv(1) != 0;
            }

            return CheckLegacyHash ();
        }

        bool CheckLegacyHash () {
            string secret = BuildSecret ();
            string key = hajiic . pgxjvx ( secret );

            return keyInfo.ktackx == key;
        }

        /// <summary>
        /// The secret joins several key fields, the reversed ktacky and the ktaclc segments. A
        /// second value derived from licenseId and the vmtckl entry for ktackv is appended before
        /// hashing, and the result must equal ktackz.
        /// </summary>
        bool CheckKeyHash () {
            string sig, key, secret;
            bool isvalid;
            int number;

            secret = keyInfo.ktackv + hajiky.qwgphs ( 37685 ) + keyInfo.ktackw + hajiky.qwgphs ( 37685 ) + keyInfo.ktackx + hajiky.qwgphs ( 37685 ) + GetReversedKey () + hajiky.qwgphs ( 37098 ) + keyInfo.ktacla + hajiky.qwgphs ( 37685 ) + keyInfo.ktaclb + hajiky.qwgphs ( 37685 ) + RejoinSegments ( keyInfo.ktaclc, (char) hajikz.qwgphv(25) );

            number = licenseId;
            sig = hajiic . pgxjvz ( number . ToString ( hajiky.qwgphs ( 37094 ) ), hajihx . vmtckl [ keyInfo.ktackv ] );
            key = hajiic . pgxjvx ( secret + sig );
            isvalid = keyInfo.ktackz == key;

            return isvalid;
        }

        /// <summary>
        /// The hash of BuildSecret is passed with the vmtckl entry to pgxjwa, and the resulting
        /// text must match license.Type exactly.
        /// </summary>
        bool CheckLicenseType ( out string message ) {
            string secret = BuildSecret ();
            string hash = hajiic . pgxjvx ( secret );
            string licenseType = hajiic . pgxjwa ( hash, hajihx . vmtckl [ keyInfo.ktackv ] );

            if ( licenseType != license.Type ) {
                message = hajiky.qwgphs ( 44755 );
                return hajikz.qwgphv(1) != 0;
            }

            message = null;
            return hajikz.qwgphv(0) != 0;
        }

        /// <summary>
        /// The input includes ktackz, so changing any field alters it. The segment index into
        /// ktaclc throws IndexOutOfRangeException when the key has too few segments.
        /// </summary>
        bool VerifyKeySignature () {
            return hajiic . pgxjwb ( keyInfo.ktackv + hajiky.qwgphs ( 44674 ) + keyInfo.ktackw + hajiky.qwgphs ( 44674 )
                + keyInfo.ktackx + hajiky.qwgphs ( 44674 ) + GetReversedKey () + hajiky.qwgphs ( 44674 ) + keyInfo.ktackz + hajiky.qwgphs ( 44674 ) + keyInfo.ktacla + hajiky.qwgphs ( 44674 ) + keyInfo.ktaclb,
                hajihx . vmtckl [ keyInfo.ktackv ] ) == keyInfo.ktaclc.Split ( (char) hajikz.qwgphv(25) )[hajikz.qwgphv(1)];
            
        }

        /// <summary>
        /// Three checks in order, each logging its message: the license must carry an expiry, that
        /// expiry must lie within a day tolerance of keyExpiry, and ktaclc must pass hajiij.dxawpm.
        /// </summary>
        bool CheckExpireDate ( out string message ) {
            if ( !license.ExpireDate.HasValue ) {
                message = hajiky.qwgphs ( 44653 );
                IronSoftware.Logger.Log ( message, ConsoleColor.DarkYellow );
                return hajikz.qwgphv(1) != 0;
            }

            // HasValue was checked above, so .Value does not throw here.
            TimeSpan difference = ( license.ExpireDate - keyExpiry ).Value;
            // Math.Abs makes the tolerance apply in both directions.
            if ( Math.Abs ( difference.TotalDays ) > hajikz.qwgphy(0) ) {
                message = hajiky.qwgphs ( 44636 );
                IronSoftware.Logger.Log ( message, ConsoleColor.DarkYellow );
                return hajikz.qwgphv(1) != 0;
            }

            if ( !hajiij.dxawpm ( keyInfo.ktaclc, hajiky.qwgphs ( 44596 ), StringComparison.InvariantCulture ) ) {
                message = hajiky.qwgphs ( 44556 );
                IronSoftware.Logger.Log ( message, ConsoleColor.DarkYellow );
                return hajikz.qwgphv(1) != 0;
            }

            message = null;
            return hajikz.qwgphv(0) != 0;
        }

        /// <summary>
        /// The same absolute-day tolerance as CheckExpireDate, applied to ktacld against keyExpiry.
        /// </summary>
        bool CheckKeyDate ( out string message ) {
            TimeSpan timeSpan = keyInfo.ktacld - keyExpiry;
            if ( Math.Abs ( timeSpan.TotalDays ) > hajikz.qwgphy(0) ) {
                message = hajiky.qwgphs ( 45006 );
                IronSoftware.Logger.Log ( message, ConsoleColor.DarkYellow );
                return hajikz.qwgphv(1) != 0;
            }

            message = null;
            return hajikz.qwgphv(0) != 0;
        }

        bool CheckLicenseId ( out string message ) {
            // int.Parse throws on a non-numeric license.Id rather than reporting a mismatch.
            if ( int . Parse(license . Id) != licenseId ) {
                message = hajiky.qwgphs ( 44936 );
               
                IronSoftware.Logger.Log ( message, ConsoleColor.DarkYellow );
                
                return hajikz.qwgphv(1) != 0;
            }

            message = null;
            return hajikz.qwgphv(0) != 0;
        }

        /// <summary>
        /// Only the date parts are compared, so a build on the same day as keyExpiry already fails
        /// because the test is &gt;=.
        /// </summary>
        bool CheckBuildDate ( DateTime buildDate, out string message ) {
            if ( buildDate . Date >= keyExpiry . Date ) {
                IronSoftware.Logger.Log ( hajiky.qwgphs ( 44896 ), ConsoleColor.DarkYellow );
                message = keyInfo.ktacku.rhchpv + hajiky.qwgphs ( 44887 )
                    + string . Format ( hajiky.qwgphs ( 44806 ), keyInfo.ktackt, keyExpiry )
                    + hajiky.qwgphs ( 44283 ) + keyInfo.ktacku.rhchpv + hajiky.qwgphs ( 44213 )
                    + keyInfo.ktacku.rhchpy + hajiky.qwgphs ( 44165 );
                return hajikz.qwgphv(1) != 0;
            }

            message = null;
            return hajikz.qwgphv(0) != 0;
        }

        /// <summary>
        /// Any failure while validating ktacky is logged and rethrown as LicensingException, with
        /// ktackt in the message.
        /// </summary>
        License LoadLicense () {
            License result;
            try {
                Validator validator = CreateValidator ();
                result = validator.Validate ( keyInfo.ktacky, null, null );

            } catch ( Exception ex ) {
                string message = hajiky.qwgphs ( 44088 ) + ex.Message
                    
                + hajiky.qwgphs ( 44046 ) 
                
                + keyInfo.ktackt
                 + hajiky.qwgphs ( 44519 );
                
                IronSoftware.Logger.Log ( message, ConsoleColor.DarkYellow );
                throw new LicensingException ( message );

            }

            return result;

        }

        Validator CreateValidator () {
            Validator validator = new Validator ();
            // The ktackv field selects the public key from vmtckm, so it must be a valid key in
            // that table.
            validator.PublicKey = hajihx . vmtckm [ keyInfo.ktackv ];

            return validator;
        }


        /// <summary>
        /// Reverse, Take and Reverse keep the last n segments in their original order. For example,
        /// with segments A B C D E and n=2, the steps give E D C B A, then E D, then D E.
        /// </summary>
        static string GetKeyTail ( string key ) {
            return string . Join ( hajiky.qwgphs ( 44484 ), key . Split ( (char) hajikz.qwgphv(25) ) . Reverse () . Take ( hajikz.qwgphv(3) ) . Reverse () . ToArray () );
        }

        /// <summary>
        /// Removes a prefix when the segment starts with hajiih.yulbjz. It then reads a double from
        /// the bytes that hajiia.fcahir returns and adds that many days to a fixed base date, so
        /// fractional days carry a time of day.
        /// </summary>
        static DateTime DecodeKeyDate ( string segment ) {
            string s;
            double days;
            DateTime expire, expireDate;
            try {
                s = segment . StartsWith ( hajiih . yulbjz, StringComparison . InvariantCulture ) ? segment . Substring ( hajikz.qwgphv(4) ) : segment . Substring ( hajikz.qwgphv(0) );
                {

                    days = BitConverter.ToDouble(hajiia.fcahir(s),hajikz.qwgphv(1));

                    // The base date is parsed with the invariant culture, so the result does not
                    // depend on machine settings.
                    expire = DateTime . ParseExact ( hajiky.qwgphs ( 44486 ), hajiky.qwgphs ( 44505 ), CultureInfo.InvariantCulture );

                    expireDate = expire.AddDays ( days );
                }
            } catch ( Exception ex ) {
                string message;
                 message = hajiky.qwgphs ( 44460 ) + ex.Message + hajiky.qwgphs ( 44473 ) + segment + hajiky.qwgphs ( 44413 );
                IronSoftware.Logger.Log ( message, ConsoleColor.DarkYellow );
                throw new LicensingException ( message );
            }

            return expireDate;
        }

        /// <summary>
        /// One vmtckl element chosen by licenseId modulo a constant leads the text, followed by the
        /// id, ktackw, ktaclb, ktacla and keyExpiry. CheckLegacyHash and CheckLicenseType both hash
        /// this text, so changing its order or formats affects both. Invariant-culture formatting
        /// keeps it identical across machines.
        /// </summary>
        string BuildSecret () {
            return string . Format ( hajiky.qwgphs ( 44354 ), hajihx . vmtckl [ keyInfo.ktackv ] [ licenseId % hajikz.qwgphv(13) ] ) + string . Format ( hajiky.qwgphs ( 44382 ), licenseId ) + hajiky.qwgphs ( 44379 ) +
                keyInfo.ktackw + hajiky.qwgphs ( 44379 ) + keyInfo.ktaclb + hajiky.qwgphs ( 44379 )  + keyInfo.ktacla + hajiky.qwgphs ( 44379 ) + keyExpiry.ToString ( hajiky.qwgphs ( 44373 ),CultureInfo.InvariantCulture );
        }

        static string RejoinSegments ( string text, char separator ) {
            string joiner = string . Format ( hajiky.qwgphs ( 44340 ), separator );
            // Splits on the separator, skips a leading count of segments, and joins the rest with
            // a string built from the same separator.
            return string . Join ( joiner, text . Split ( separator ) . Skip ( hajikz.qwgphv(0) ) . ToArray () );
        }

        /// <summary>
        /// Reverses the characters of ktacky; both the signature input and CheckKeyHash's secret
        /// include this reversed form.
        /// </summary>
        string GetReversedKey () {
            return new string ( keyInfo.ktacky.Reverse ().ToArray () );
        }
    }
}
