/*
 * Exposes a block of localized text entries as static read-only properties of the partial Strings
 * class, with one property per resource key, running alphabetically from TimeToday to
 * TransportationPart1. Every getter does the same thing: it calls ResourceManager.GetString with a
 * fixed key literal and the class-level resourceCulture, then returns what that lookup yields.
 * Nothing here caches, formats or substitutes fallback text. ResourceManager and resourceCulture
 * are static members shared by all these properties, so each read uses whatever culture value is
 * current at that moment. No property depends on another, so they can be read in any order.
 */
namespace alnevan.localization.Resources {
    using System;
    
    
    public partial class Strings {
        
        /// <summary>
        /// For this entry and every other entry outside the two time-zone sets, the key literal is
        /// the property name verbatim. The literal, not the identifier, is what the lookup matches.
        /// Renaming the property alone keeps it working, but editing the literal means the stored
        /// resources must carry the new key as well.
        /// </summary>
        public static string TimeToday {
            get {
                // The lookup runs afresh on every get and nothing is stored in a field. A read
                // made after resourceCulture changes therefore reflects the new culture without
                // any reset or reload step.
                return ResourceManager.GetString("TimeToday", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter shares no code or state with TimeToday beyond the common lookup object. If
        /// that object is the standard System.Resources.ResourceManager, a key absent from the
        /// chosen culture and all its fallbacks yields null rather than throwing. Callers that
        /// format or concatenate the value should be ready for that.
        /// </summary>
        public static string TimeYesterday {
            get {
                return ResourceManager.GetString("TimeYesterday", resourceCulture);
            }
        }
        
        /// <summary>
        /// The bare key TimeZone has no underscore. It is a distinct entry from every TimeZone_ key
        /// below, because lookups match whole keys, so it acts neither as a prefix nor as a parent
        /// of them.
        /// </summary>
        public static string TimeZone {
            get {
                return ResourceManager.GetString("TimeZone", resourceCulture);
            }
        }

        /// <summary>
        /// From here on, each key is a prefix followed by a name part that keeps its spaces, while
        /// the identifier turns each space into an underscore. For example, the key
        /// TimeZone_Afghanistan Standard Time is read through TimeZone_Afghanistan_Standard_Time.
        /// The literal is the only link to the stored entry, so a change to the wording after the
        /// prefix must be mirrored exactly in the resource key.
        /// </summary>
        public static string TimeZone_Afghanistan_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Afghanistan Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Alaskan_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Alaskan Standard Time", resourceCulture);
            }
        }

        /// <summary>
        /// Arab, Arabian and Arabic are three separate keys that differ by only a few letters. Each
        /// performs its own lookup, and nothing here falls back from one to another. Of the three,
        /// only Arabian has a TimeZoneAbbreviated_ counterpart further down.
        /// </summary>
        public static string TimeZone_Arab_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Arab Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Arabian_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Arabian Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Arabic_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Arabic Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Argentina_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Argentina Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Atlantic_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Atlantic Standard Time", resourceCulture);
            }
        }

        /// <summary>
        /// The key keeps the upper-case AUS exactly as the identifier does, and lookups compare
        /// against that spelling. The listing order is case-insensitive alphabetical: AUS Central
        /// follows Atlantic because u sorts after t once case is ignored. This order has no effect
        /// on how any entry is found.
        /// </summary>
        public static string TimeZone_AUS_Central_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_AUS Central Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_AUS_Eastern_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_AUS Eastern Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Azerbaijan_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Azerbaijan Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Azores_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Azores Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Canada_Central_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Canada Central Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Cape_Verde_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Cape Verde Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Caucasus_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Caucasus Standard Time", resourceCulture);
            }
        }

        /// <summary>
        /// A dot followed by a space in the key becomes two underscores in the identifier, since
        /// each character is replaced one for one. Cen. Australia Standard Time therefore gives
        /// TimeZone_Cen__Australia_Standard_Time. The same rule produces the E__, N__ and W__
        /// identifiers further down.
        /// </summary>
        public static string TimeZone_Cen__Australia_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Cen. Australia Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Central_America_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Central America Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Central_Asia_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Central Asia Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Central_Brazilian_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Central Brazilian Standard Time", resourceCulture);
            }
        }

        /// <summary>
        /// Central Europe and Central European are different keys despite near-identical wording,
        /// and each has its own full and abbreviated entry. Reading one in place of the other
        /// returns the other entry's text without any error.
        /// </summary>
        public static string TimeZone_Central_Europe_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Central Europe Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Central_European_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Central European Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Central_Pacific_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Central Pacific Standard Time", resourceCulture);
            }
        }

        /// <summary>
        /// This key is the leading part of longer keys such as Central Standard Time (Mexico).
        /// Lookups match the whole key, though, so this entry never answers for the Mexico one, and
        /// the reverse is also true.
        /// </summary>
        public static string TimeZone_Central_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Central Standard Time", resourceCulture);
            }
        }

        /// <summary>
        /// Parentheses are replaced one for one as well. The space and the opening bracket give two
        /// underscores, and the closing bracket gives the trailing one, so (Mexico) becomes
        /// __Mexico_ in the identifier while the key keeps the bracketed form.
        /// </summary>
        public static string TimeZone_Central_Standard_Time__Mexico_ {
            get {
                return ResourceManager.GetString("TimeZone_Central Standard Time (Mexico)", resourceCulture);
            }
        }

        public static string TimeZone_China_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_China Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Dateline_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Dateline Standard Time", resourceCulture);
            }
        }

        /// <summary>
        /// Traced through the dot rule: the key TimeZone_E. Africa Standard Time becomes E, then
        /// dot to underscore, then space to underscore, giving the identifier
        /// TimeZone_E__Africa_Standard_Time.
        /// </summary>
        public static string TimeZone_E__Africa_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_E. Africa Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_E__Australia_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_E. Australia Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_E__Europe_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_E. Europe Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_E__South_America_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_E. South America Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Eastern_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Eastern Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Egypt_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Egypt Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Ekaterinburg_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Ekaterinburg Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Fiji_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Fiji Standard Time", resourceCulture);
            }
        }

        /// <summary>
        /// Upper-case name parts such as FLE, GMT and GTB are copied into the key unchanged. The
        /// lookup keys on that exact spelling, so writing the key in any other casing risks a miss.
        /// </summary>
        public static string TimeZone_FLE_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_FLE Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Georgian_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Georgian Standard Time", resourceCulture);
            }
        }

        /// <summary>
        /// GMT Standard Time and Greenwich Standard Time at 248 are separate keys with their own
        /// stored text. Nothing in these getters links the two or makes one fall back to the other.
        /// </summary>
        public static string TimeZone_GMT_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_GMT Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Greenland_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Greenland Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Greenwich_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Greenwich Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_GTB_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_GTB Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Hawaiian_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Hawaiian Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_India_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_India Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Iran_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Iran Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Israel_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Israel Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Jordan_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Jordan Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Kamchatka_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Kamchatka Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Korea_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Korea Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Mauritius_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Mauritius Standard Time", resourceCulture);
            }
        }

        /// <summary>
        /// A hyphen is also replaced by an underscore in the identifier. The key
        /// TimeZone_Mid-Atlantic Standard Time is read through TimeZone_Mid_Atlantic_Standard_Time,
        /// so a text search for the identifier spelling will not find the key.
        /// </summary>
        public static string TimeZone_Mid_Atlantic_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Mid-Atlantic Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Middle_East_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Middle East Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Montevideo_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Montevideo Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Morocco_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Morocco Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Mountain_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Mountain Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Mountain_Standard_Time__Mexico_ {
            get {
                return ResourceManager.GetString("TimeZone_Mountain Standard Time (Mexico)", resourceCulture);
            }
        }

        public static string TimeZone_Myanmar_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Myanmar Standard Time", resourceCulture);
            }
        }

        /// <summary>
        /// The key TimeZone_N. Central Asia Standard Time follows the dot rule, giving N__Central.
        /// It is a different entry from Central Asia Standard Time at 122, which has no leading N.
        /// </summary>
        public static string TimeZone_N__Central_Asia_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_N. Central Asia Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Namibia_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Namibia Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Nepal_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Nepal Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_New_Zealand_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_New Zealand Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Newfoundland_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Newfoundland Standard Time", resourceCulture);
            }
        }

        /// <summary>
        /// North Asia East and North Asia at 386 are separate keys. The shorter one is the leading
        /// part of the longer, but whole-key matching keeps them apart, and neither has an
        /// abbreviated entry below.
        /// </summary>
        public static string TimeZone_North_Asia_East_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_North Asia East Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_North_Asia_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_North Asia Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Pacific_SA_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Pacific SA Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Pacific_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Pacific Standard Time", resourceCulture);
            }
        }

        /// <summary>
        /// This is the third Mexico variant, after Central and Mountain. Of those three, only
        /// Central Standard Time (Mexico) has a TimeZoneAbbreviated_ counterpart, so this one has a
        /// full-name entry only.
        /// </summary>
        public static string TimeZone_Pacific_Standard_Time__Mexico_ {
            get {
                return ResourceManager.GetString("TimeZone_Pacific Standard Time (Mexico)", resourceCulture);
            }
        }

        public static string TimeZone_Pakistan_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Pakistan Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Paraguay_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Paraguay Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Romance_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Romance Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Russian_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Russian Standard Time", resourceCulture);
            }
        }

        /// <summary>
        /// SA Eastern, SA Pacific and SA Western keep the upper-case SA exactly in both key and
        /// identifier. None of them has an abbreviated twin below.
        /// </summary>
        public static string TimeZone_SA_Eastern_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_SA Eastern Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_SA_Pacific_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_SA Pacific Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_SA_Western_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_SA Western Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Samoa_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Samoa Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_SE_Asia_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_SE Asia Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Singapore_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Singapore Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_South_Africa_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_South Africa Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Sri_Lanka_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Sri Lanka Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Taipei_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Taipei Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Tasmania_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Tasmania Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Tokyo_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Tokyo Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Tonga_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Tonga Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_US_Eastern_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_US Eastern Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_US_Mountain_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_US Mountain Standard Time", resourceCulture);
            }
        }

        /// <summary>
        /// UTC is the only key in the TimeZone_ set whose name part lacks the Standard Time
        /// wording. Any code that derives or parses these keys by assuming that suffix has to treat
        /// it as a separate case.
        /// </summary>
        public static string TimeZone_UTC {
            get {
                return ResourceManager.GetString("TimeZone_UTC", resourceCulture);
            }
        }

        public static string TimeZone_Venezuela_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Venezuela Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Vladivostok_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Vladivostok Standard Time", resourceCulture);
            }
        }

        /// <summary>
        /// Traced through the dot rule: W. Australia Standard Time gives W__Australia. The same
        /// rule turns W. Central Africa and W. Europe into W__Central_Africa and W__Europe, while
        /// West Asia and West Pacific keep a single underscore because they contain no dot.
        /// </summary>
        public static string TimeZone_W__Australia_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_W. Australia Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_W__Central_Africa_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_W. Central Africa Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_W__Europe_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_W. Europe Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_West_Asia_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_West Asia Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_West_Pacific_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_West Pacific Standard Time", resourceCulture);
            }
        }

        public static string TimeZone_Yakutsk_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZone_Yakutsk Standard Time", resourceCulture);
            }
        }

        /// <summary>
        /// The TimeZoneAbbreviated_ prefix starts a second set keyed by the same name parts as the
        /// TimeZone_ set, with the same character-to-underscore mapping in the identifiers. Each
        /// abbreviated key here has a full-name counterpart above, but not the other way round.
        /// Arab, Caucasus, Romance, Taipei and many others have only the full entry, so there is no
        /// abbreviated property to read for them.
        /// </summary>
        public static string TimeZoneAbbreviated_Afghanistan_Standard_Time {
            get {
                // Like the full-name getters, this one returns only what the lookup finds for the
                // current resourceCulture. It does not shorten TimeZone_Afghanistan_Standard_Time
                // or derive anything from it; the two texts are stored independently.
                return ResourceManager.GetString("TimeZoneAbbreviated_Afghanistan Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Alaskan_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Alaskan Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Arabian_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Arabian Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Argentina_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Argentina Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Atlantic_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Atlantic Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_AUS_Central_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_AUS Central Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_AUS_Eastern_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_AUS Eastern Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Azerbaijan_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Azerbaijan Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Azores_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Azores Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Canada_Central_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Canada Central Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Cape_Verde_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Cape Verde Standard Time", resourceCulture);
            }
        }

        /// <summary>
        /// The dot rule applies here just as in the full set: TimeZoneAbbreviated_Cen. Australia
        /// Standard Time is read through TimeZoneAbbreviated_Cen__Australia_Standard_Time.
        /// </summary>
        public static string TimeZoneAbbreviated_Cen__Australia_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Cen. Australia Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Central_Europe_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Central Europe Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Central_European_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Central European Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Central_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Central Standard Time", resourceCulture);
            }
        }

        /// <summary>
        /// The bracket mapping also carries over, turning (Mexico) into __Mexico_. This is the only
        /// Mexico variant with an abbreviated entry in this set.
        /// </summary>
        public static string TimeZoneAbbreviated_Central_Standard_Time__Mexico_ {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Central Standard Time (Mexico)", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_China_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_China Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_E__Africa_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_E. Africa Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_E__Australia_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_E. Australia Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_E__Europe_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_E. Europe Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Eastern_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Eastern Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Fiji_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Fiji Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Georgian_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Georgian Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_GMT_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_GMT Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_GTB_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_GTB Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Hawaiian_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Hawaiian Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_India_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_India Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Iran_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Iran Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Israel_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Israel Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Korea_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Korea Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Mauritius_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Mauritius Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Mountain_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Mountain Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_New_Zealand_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_New Zealand Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Newfoundland_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Newfoundland Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Pacific_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Pacific Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Pakistan_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Pakistan Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Paraguay_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Paraguay Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Singapore_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Singapore Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_South_Africa_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_South Africa Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Tokyo_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Tokyo Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_US_Eastern_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_US Eastern Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_US_Mountain_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_US Mountain Standard Time", resourceCulture);
            }
        }

        /// <summary>
        /// The name part UTC matches the full-name key TimeZone_UTC exactly, and only the prefix
        /// distinguishes the two lookups.
        /// </summary>
        public static string TimeZoneAbbreviated_UTC {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_UTC", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Venezuela_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Venezuela Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Vladivostok_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Vladivostok Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_W__Australia_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_W. Australia Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_W__Central_Africa_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_W. Central Africa Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_W__Europe_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_W. Europe Standard Time", resourceCulture);
            }
        }

        public static string TimeZoneAbbreviated_Yakutsk_Standard_Time {
            get {
                return ResourceManager.GetString("TimeZoneAbbreviated_Yakutsk Standard Time", resourceCulture);
            }
        }

        /// <summary>
        /// This key stands apart from both prefixed sets. The getter passes the stored text through
        /// unchanged, and no parsing or splitting of it happens here.
        /// </summary>
        public static string TimeZoneList {
            get {
                return ResourceManager.GetString("TimeZoneList", resourceCulture);
            }
        }

        /// <summary>
        /// Title, Title_NewMessage and TitleLabel are three distinct keys. Both the underscore form
        /// and the run-together form occur, so a key has to be copied from its literal rather than
        /// inferred from a neighbouring name.
        /// </summary>
        public static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }

        public static string Title_NewMessage {
            get {
                return ResourceManager.GetString("Title_NewMessage", resourceCulture);
            }
        }

        public static string TitleLabel {
            get {
                return ResourceManager.GetString("TitleLabel", resourceCulture);
            }
        }

        /// <summary>
        /// This is a separate key from TimeToday, and nothing here changes letter case. Any
        /// lower-case form comes from the stored value for the culture, not from the getter.
        /// </summary>
        public static string TodayLowerCase {
            get {
                return ResourceManager.GetString("TodayLowerCase", resourceCulture);
            }
        }

        /// <summary>
        /// The ToolTip_ entries down to ToolTip_SourceAttribute follow the plain pattern. Each key
        /// equals its property name character for character, including the underscore, so no space
        /// or dot mapping applies.
        /// </summary>
        public static string ToolTip_ApplyToCalculations {
            get {
                return ResourceManager.GetString("ToolTip_ApplyToCalculations", resourceCulture);
            }
        }

        public static string ToolTip_ApplyToLineItems {
            get {
                return ResourceManager.GetString("ToolTip_ApplyToLineItems", resourceCulture);
            }
        }

        public static string ToolTip_ApplyWhenAlways {
            get {
                return ResourceManager.GetString("ToolTip_ApplyWhenAlways", resourceCulture);
            }
        }

        public static string ToolTip_ApplyWhenCalculatedAmountGreaterThanZero {
            get {
                return ResourceManager.GetString("ToolTip_ApplyWhenCalculatedAmountGreaterThanZero", resourceCulture);
            }
        }

        public static string ToolTIp_ApplyWhenCondition {
            get {
                return ResourceManager.GetString("ToolTIp_ApplyWhenCondition", resourceCulture);
            }
        }

        /// <summary>
        /// This key is distinct from ToolTIp_ApplyWhenCondition above; apart from the case of one
        /// letter, they differ only by the trailing Met. Whole-key matching keeps them separate, so
        /// each needs its own stored value.
        /// </summary>
        public static string ToolTip_ApplyWhenConditionMet {
            get {
                return ResourceManager.GetString("ToolTip_ApplyWhenConditionMet", resourceCulture);
            }
        }

        public static string ToolTip_CalculateFromDocumentTotal {
            get {
                return ResourceManager.GetString("ToolTip_CalculateFromDocumentTotal", resourceCulture);
            }
        }

        public static string ToolTip_CalculateFromMarkupTotal {
            get {
                return ResourceManager.GetString("ToolTip_CalculateFromMarkupTotal", resourceCulture);
            }
        }

        public static string ToolTip_ConditionalApprovalHelp {
            get {
                return ResourceManager.GetString("ToolTip_ConditionalApprovalHelp", resourceCulture);
            }
        }

        public static string ToolTip_CopyToClipboard {
            get {
                return ResourceManager.GetString("ToolTip_CopyToClipboard", resourceCulture);
            }
        }

        public static string ToolTip_IncludeAsMarkupItem {
            get {
                return ResourceManager.GetString("ToolTip_IncludeAsMarkupItem", resourceCulture);
            }
        }

        public static string ToolTip_IncludeAsSummaryItem {
            get {
                return ResourceManager.GetString("ToolTip_IncludeAsSummaryItem", resourceCulture);
            }
        }

        public static string ToolTip_InputCalculations {
            get {
                return ResourceManager.GetString("ToolTip_InputCalculations", resourceCulture);
            }
        }

        public static string ToolTip_IsDirectCostsCalculation {
            get {
                return ResourceManager.GetString("ToolTip_IsDirectCostsCalculation", resourceCulture);
            }
        }

        public static string ToolTip_LineItemFormula {
            get {
                return ResourceManager.GetString("ToolTip_LineItemFormula", resourceCulture);
            }
        }

        public static string ToolTip_MarkupFixed {
            get {
                return ResourceManager.GetString("ToolTip_MarkupFixed", resourceCulture);
            }
        }

        public static string ToolTip_MarkupFormulaFixedAmount {
            get {
                return ResourceManager.GetString("ToolTip_MarkupFormulaFixedAmount", resourceCulture);
            }
        }

        public static string ToolTip_MarkupFormulaPercentageAmount {
            get {
                return ResourceManager.GetString("ToolTip_MarkupFormulaPercentageAmount", resourceCulture);
            }
        }

        public static string ToolTip_MarkupItemActivityCodeFormula {
            get {
                return ResourceManager.GetString("ToolTip_MarkupItemActivityCodeFormula", resourceCulture);
            }
        }

        public static string ToolTip_MarkupRate {
            get {
                return ResourceManager.GetString("ToolTip_MarkupRate", resourceCulture);
            }
        }

        /// <summary>
        /// This lookup reads text only. It returns a string and performs no numeric parsing or
        /// range check, so any limit the text describes is not enforced here.
        /// </summary>
        public static string ToolTip_MaximumIterations {
            get {
                return ResourceManager.GetString("ToolTip_MaximumIterations", resourceCulture);
            }
        }

        public static string ToolTip_MinimumChange {
            get {
                return ResourceManager.GetString("ToolTip_MinimumChange", resourceCulture);
            }
        }

        public static string ToolTip_RoundingDirection {
            get {
                return ResourceManager.GetString("ToolTip_RoundingDirection", resourceCulture);
            }
        }

        public static string ToolTip_RoundingScale {
            get {
                return ResourceManager.GetString("ToolTip_RoundingScale", resourceCulture);
            }
        }

        public static string ToolTip_SourceAttribute {
            get {
                return ResourceManager.GetString("ToolTip_SourceAttribute", resourceCulture);
            }
        }

        /// <summary>
        /// The same single-step lookup as every other entry here, with the key equal to the
        /// identifier.
        /// </summary>
        public static string TotalDue {
            get {
                return ResourceManager.GetString("TotalDue", resourceCulture);
            }
        }

        /// <summary>
        /// The getter applies no case conversion, so any capitalisation in the result comes
        /// entirely from the resource value for the current culture.
        /// </summary>
        public static string TrainingAllCaps {
            get {
                return ResourceManager.GetString("TrainingAllCaps", resourceCulture);
            }
        }

        /// <summary>
        /// The Part1 suffix is part of the key only. Nothing here joins this text with any other
        /// entry.
        /// </summary>
        public static string TrainingPart1 {
            get {
                return ResourceManager.GetString("TrainingPart1", resourceCulture);
            }
        }
        
        /// <summary>
        /// Transportation and TransportationPart1 below are two independent keys, each read on its
        /// own with the shared resourceCulture.
        /// </summary>
        public static string Transportation {
            get {
                return ResourceManager.GetString("Transportation", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last entry in this block follows the same pattern as the rest: the key equals the
        /// identifier, and the lookup is repeated on every read.
        /// </summary>
        public static string TransportationPart1 {
            get {
                return ResourceManager.GetString("TransportationPart1", resourceCulture);
            }
        }
    }
}
