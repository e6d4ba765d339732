// Stand-in for Easy Mobile's EEA region check: decides from this machine's locale and time zone.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace EasyMobile
{
    public enum EEARegionStatus { Unknown, InEEA, NotInEEA }

    public enum EEARegionValidationMethods { Telephony, GoogleService, Locale, Timezone }

    public static class EEARegionValidator
    {
        /// <summary>
        /// The 27 EU members plus Iceland, Liechtenstein and Norway.
        /// </summary>
        private static readonly HashSet<string> EEACountries = new HashSet<string>
        {
            "AT", "BE", "BG", "HR", "CY", "CZ", "DK", "EE", "FI", "FR", "DE", "GR", "HU", "IE",
            "IT", "LV", "LT", "LU", "MT", "NL", "PL", "PT", "RO", "SK", "SI", "ES", "SE",
            "IS", "LI", "NO"
        };

        /// <summary>
        /// IANA zones inside EEA countries. Any other "Europe/" zone counts as outside.
        /// </summary>
        private static readonly HashSet<string> EEAZones = new HashSet<string>
        {
            "Europe/Amsterdam", "Europe/Athens", "Europe/Berlin", "Europe/Bratislava",
            "Europe/Brussels", "Europe/Bucharest", "Europe/Budapest", "Europe/Copenhagen",
            "Europe/Dublin", "Europe/Helsinki", "Europe/Lisbon", "Europe/Ljubljana",
            "Europe/Luxembourg", "Europe/Madrid", "Europe/Malta", "Europe/Mariehamn",
            "Europe/Nicosia", "Europe/Oslo", "Europe/Paris", "Europe/Prague", "Europe/Riga",
            "Europe/Rome", "Europe/Sofia", "Europe/Stockholm", "Europe/Tallinn", "Europe/Vaduz",
            "Europe/Vienna", "Europe/Vilnius", "Europe/Warsaw", "Europe/Zagreb",
            "Atlantic/Reykjavik", "Atlantic/Canary", "Atlantic/Madeira", "Atlantic/Azores",
            "Asia/Nicosia", "Asia/Famagusta", "Africa/Ceuta"
        };

        private static readonly string[] NonEEAPrefixes =
        {
            "Europe/", "America/", "Asia/", "Africa/", "Australia/", "Pacific/"
        };

        /// <summary>
        /// Tries the methods in order; the first one that decides gives the result, else Unknown.
        /// The callback runs before this returns.
        /// </summary>
        public static void ValidateEEARegionStatus(Action<EEARegionStatus> callback, List<EEARegionValidationMethods> methods)
        {
            EEARegionStatus result = EEARegionStatus.Unknown;
            if (methods != null)
            {
                foreach (EEARegionValidationMethods method in methods)
                {
                    result = Check(method);
                    if (result != EEARegionStatus.Unknown)
                    {
                        break;
                    }
                }
            }
            if (callback != null)
            {
                callback(result);
            }
        }

        private static EEARegionStatus Check(EEARegionValidationMethods method)
        {
            switch (method)
            {
                case EEARegionValidationMethods.Locale:
                    return CheckLocale();
                case EEARegionValidationMethods.Timezone:
                    return CheckTimezone(TimeZoneInfo.Local.Id);
                // Telephony and GoogleService never decide in this stub, so the result rests on
                // Locale and Timezone alone. In Easy Mobile they read the SIM's country and ask a
                // Google service.
                default:
                    // No SIM card or Google service to ask on this machine.
                    return EEARegionStatus.Unknown;
            }
        }

        private static EEARegionStatus CheckLocale()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            if (string.IsNullOrEmpty(culture.Name) || culture.IsNeutralCulture)
            {
                return EEARegionStatus.Unknown;
            }
            string code;
            try
            {
                code = new RegionInfo(culture.Name).TwoLetterISORegionName;
            }
            catch (ArgumentException)
            {
                return EEARegionStatus.Unknown;
            }
            if (code.Length != 2)
            {
                return EEARegionStatus.Unknown;
            }
            return EEACountries.Contains(code.ToUpperInvariant()) ? EEARegionStatus.InEEA : EEARegionStatus.NotInEEA;
        }

        private static EEARegionStatus CheckTimezone(string id)
        {
            if (EEAZones.Contains(id))
            {
                return EEARegionStatus.InEEA;
            }
            foreach (string prefix in NonEEAPrefixes)
            {
                if (id.StartsWith(prefix, StringComparison.Ordinal))
                {
                    return EEARegionStatus.NotInEEA;
                }
            }
            // "UTC", "Etc/..." and anything unrecognised can't tell.
            return EEARegionStatus.Unknown;
        }
    }
}
