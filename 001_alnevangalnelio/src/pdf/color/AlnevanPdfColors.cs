/*
 * Exposes a fixed set of named colors as static read-only properties, each made by passing one
 * unsigned 32-bit value to AlnevanPdfColor.FromUInt32. The properties share no state. Each is an
 * expression-bodied getter, so every read makes a fresh FromUInt32 call and nothing is kept in a
 * field. Callers reach the colors only through the type name, because the private constructor
 * stops instances from being created and the sealed modifier stops derivation.
 */
namespace alnevan.galnelio.pdf.color
{
    public sealed class AlnevanPdfColors
    {
        /// <summary>
        /// Every entry is one decimal uint literal handed unchanged to FromUInt32. Entries are
        /// ordered alphabetically by name, so a new color goes in its sorted place to keep lookups
        /// by eye easy.
        /// </summary>
        public static AlnevanPdfColor AliceBlue => AlnevanPdfColor.FromUInt32(4293982463U);
        public static AlnevanPdfColor AntiqueWhite => AlnevanPdfColor.FromUInt32(4294634455U);
        /// <summary>
        /// Aqua passes the same literal as Cyan, so both getters return whatever FromUInt32 yields
        /// for that one value. Changing one without the other makes them diverge.
        /// </summary>
        public static AlnevanPdfColor Aqua => AlnevanPdfColor.FromUInt32(4278255615U);
        public static AlnevanPdfColor Aquamarine => AlnevanPdfColor.FromUInt32(4286578644U);
        public static AlnevanPdfColor Azure => AlnevanPdfColor.FromUInt32(4293984255U);
        public static AlnevanPdfColor Beige => AlnevanPdfColor.FromUInt32(4294309340U);
        public static AlnevanPdfColor Bisque => AlnevanPdfColor.FromUInt32(4294960324U);
        /// <summary>
        /// 4278190080 is the smallest literal in the table apart from Transparent's 16777215.
        /// </summary>
        public static AlnevanPdfColor Black => AlnevanPdfColor.FromUInt32(4278190080U);
        public static AlnevanPdfColor BlanchedAlmond => AlnevanPdfColor.FromUInt32(4294962125U);
        public static AlnevanPdfColor Blue => AlnevanPdfColor.FromUInt32(4278190335U);
        public static AlnevanPdfColor BlueViolet => AlnevanPdfColor.FromUInt32(4287245282U);
        public static AlnevanPdfColor Brown => AlnevanPdfColor.FromUInt32(4289014314U);
        public static AlnevanPdfColor BurlyWood => AlnevanPdfColor.FromUInt32(4292786311U);
        public static AlnevanPdfColor CadetBlue => AlnevanPdfColor.FromUInt32(4284456608U);
        public static AlnevanPdfColor Chartreuse => AlnevanPdfColor.FromUInt32(4286578432U);
        public static AlnevanPdfColor Chocolate => AlnevanPdfColor.FromUInt32(4291979550U);
        public static AlnevanPdfColor Coral => AlnevanPdfColor.FromUInt32(4294934352U);
        public static AlnevanPdfColor CornflowerBlue => AlnevanPdfColor.FromUInt32(4284782061U);
        public static AlnevanPdfColor Cornsilk => AlnevanPdfColor.FromUInt32(4294965468U);
        public static AlnevanPdfColor Crimson => AlnevanPdfColor.FromUInt32(4292613180U);
        /// <summary>
        /// Cyan shares its literal with Aqua; edit both together if they must stay equal.
        /// </summary>
        public static AlnevanPdfColor Cyan => AlnevanPdfColor.FromUInt32(4278255615U);
        public static AlnevanPdfColor DarkBlue => AlnevanPdfColor.FromUInt32(4278190219U);
        public static AlnevanPdfColor DarkCyan => AlnevanPdfColor.FromUInt32(4278225803U);
        public static AlnevanPdfColor DarkGoldenrod => AlnevanPdfColor.FromUInt32(4290283019U);
        public static AlnevanPdfColor DarkGray => AlnevanPdfColor.FromUInt32(4289309097U);
        public static AlnevanPdfColor DarkGreen => AlnevanPdfColor.FromUInt32(4278215680U);
        public static AlnevanPdfColor DarkKhaki => AlnevanPdfColor.FromUInt32(4290623339U);
        public static AlnevanPdfColor DarkMagenta => AlnevanPdfColor.FromUInt32(4287299723U);
        public static AlnevanPdfColor DarkOliveGreen => AlnevanPdfColor.FromUInt32(4283788079U);
        public static AlnevanPdfColor DarkOrange => AlnevanPdfColor.FromUInt32(4294937600U);
        public static AlnevanPdfColor DarkOrchid => AlnevanPdfColor.FromUInt32(4288230092U);
        public static AlnevanPdfColor DarkRed => AlnevanPdfColor.FromUInt32(4287299584U);
        public static AlnevanPdfColor DarkSalmon => AlnevanPdfColor.FromUInt32(4293498490U);
        public static AlnevanPdfColor DarkSeaGreen => AlnevanPdfColor.FromUInt32(4287609999U);
        public static AlnevanPdfColor DarkSlateBlue => AlnevanPdfColor.FromUInt32(4282924427U);
        public static AlnevanPdfColor DarkSlateGray => AlnevanPdfColor.FromUInt32(4281290575U);
        public static AlnevanPdfColor DarkTurquoise => AlnevanPdfColor.FromUInt32(4278243025U);
        public static AlnevanPdfColor DarkViolet => AlnevanPdfColor.FromUInt32(4287889619U);
        public static AlnevanPdfColor DeepPink => AlnevanPdfColor.FromUInt32(4294907027U);
        public static AlnevanPdfColor DeepSkyBlue => AlnevanPdfColor.FromUInt32(4278239231U);
        public static AlnevanPdfColor DimGray => AlnevanPdfColor.FromUInt32(4285098345U);
        public static AlnevanPdfColor DodgerBlue => AlnevanPdfColor.FromUInt32(4280193279U);
        public static AlnevanPdfColor Firebrick => AlnevanPdfColor.FromUInt32(4289864226U);
        public static AlnevanPdfColor FloralWhite => AlnevanPdfColor.FromUInt32(4294966000U);
        public static AlnevanPdfColor ForestGreen => AlnevanPdfColor.FromUInt32(4280453922U);
        /// <summary>
        /// Fuchsia and Magenta pass the identical literal 4294902015, so they are interchangeable
        /// for any caller.
        /// </summary>
        public static AlnevanPdfColor Fuchsia => AlnevanPdfColor.FromUInt32(4294902015U);
        public static AlnevanPdfColor Gainsboro => AlnevanPdfColor.FromUInt32(4292664540U);
        public static AlnevanPdfColor GhostWhite => AlnevanPdfColor.FromUInt32(4294506751U);
        public static AlnevanPdfColor Gold => AlnevanPdfColor.FromUInt32(4294956800U);
        public static AlnevanPdfColor Goldenrod => AlnevanPdfColor.FromUInt32(4292519200U);
        /// <summary>
        /// Gray and Olive use nearby but distinct literals, 4286611584 and 4286611456, and must not
        /// be merged.
        /// </summary>
        public static AlnevanPdfColor Gray => AlnevanPdfColor.FromUInt32(4286611584U);
        public static AlnevanPdfColor Green => AlnevanPdfColor.FromUInt32(4278222848U);
        public static AlnevanPdfColor GreenYellow => AlnevanPdfColor.FromUInt32(4289593135U);
        /// <summary>
        /// Honeydew's literal differs from Azure's (4293984240 versus 4293984255) even though the
        /// two values sit close together.
        /// </summary>
        public static AlnevanPdfColor Honeydew => AlnevanPdfColor.FromUInt32(4293984240U);
        public static AlnevanPdfColor HotPink => AlnevanPdfColor.FromUInt32(4294928820U);
        public static AlnevanPdfColor IndianRed => AlnevanPdfColor.FromUInt32(4291648604U);
        public static AlnevanPdfColor Indigo => AlnevanPdfColor.FromUInt32(4283105410U);
        public static AlnevanPdfColor Ivory => AlnevanPdfColor.FromUInt32(4294967280U);
        public static AlnevanPdfColor Khaki => AlnevanPdfColor.FromUInt32(4293977740U);
        public static AlnevanPdfColor Lavender => AlnevanPdfColor.FromUInt32(4293322490U);
        public static AlnevanPdfColor LavenderBlush => AlnevanPdfColor.FromUInt32(4294963445U);
        public static AlnevanPdfColor LawnGreen => AlnevanPdfColor.FromUInt32(4286381056U);
        public static AlnevanPdfColor LemonChiffon => AlnevanPdfColor.FromUInt32(4294965965U);
        public static AlnevanPdfColor LightBlue => AlnevanPdfColor.FromUInt32(4289583334U);
        public static AlnevanPdfColor LightCoral => AlnevanPdfColor.FromUInt32(4293951616U);
        public static AlnevanPdfColor LightCyan => AlnevanPdfColor.FromUInt32(4292935679U);
        public static AlnevanPdfColor LightGoldenrodYellow => AlnevanPdfColor.FromUInt32(4294638290U);
        public static AlnevanPdfColor LightGray => AlnevanPdfColor.FromUInt32(4292072403U);
        public static AlnevanPdfColor LightGreen => AlnevanPdfColor.FromUInt32(4287688336U);
        public static AlnevanPdfColor LightPink => AlnevanPdfColor.FromUInt32(4294948545U);
        public static AlnevanPdfColor LightSalmon => AlnevanPdfColor.FromUInt32(4294942842U);
        public static AlnevanPdfColor LightSeaGreen => AlnevanPdfColor.FromUInt32(4280332970U);
        /// <summary>
        /// LightSkyBlue and SkyBlue also have close but distinct literals, 4287090426 and
        /// 4287090411.
        /// </summary>
        public static AlnevanPdfColor LightSkyBlue => AlnevanPdfColor.FromUInt32(4287090426U);
        public static AlnevanPdfColor LightSlateGray => AlnevanPdfColor.FromUInt32(4286023833U);
        public static AlnevanPdfColor LightSteelBlue => AlnevanPdfColor.FromUInt32(4289774814U);
        public static AlnevanPdfColor LightYellow => AlnevanPdfColor.FromUInt32(4294967264U);
        public static AlnevanPdfColor Lime => AlnevanPdfColor.FromUInt32(4278255360U);
        public static AlnevanPdfColor LimeGreen => AlnevanPdfColor.FromUInt32(4281519410U);
        public static AlnevanPdfColor Linen => AlnevanPdfColor.FromUInt32(4294635750U);
        /// <summary>
        /// Magenta repeats Fuchsia's literal, so the table holds fewer distinct values than names.
        /// </summary>
        public static AlnevanPdfColor Magenta => AlnevanPdfColor.FromUInt32(4294902015U);
        /// <summary>
        /// Maroon and Purple are distinct literals, 4286578688 and 4286578816.
        /// </summary>
        public static AlnevanPdfColor Maroon => AlnevanPdfColor.FromUInt32(4286578688U);
        public static AlnevanPdfColor MediumAquamarine => AlnevanPdfColor.FromUInt32(4284927402U);
        public static AlnevanPdfColor MediumBlue => AlnevanPdfColor.FromUInt32(4278190285U);
        public static AlnevanPdfColor MediumOrchid => AlnevanPdfColor.FromUInt32(4290401747U);
        public static AlnevanPdfColor MediumPurple => AlnevanPdfColor.FromUInt32(4287852763U);
        public static AlnevanPdfColor MediumSeaGreen => AlnevanPdfColor.FromUInt32(4282168177U);
        public static AlnevanPdfColor MediumSlateBlue => AlnevanPdfColor.FromUInt32(4286277870U);
        public static AlnevanPdfColor MediumSpringGreen => AlnevanPdfColor.FromUInt32(4278254234U);
        public static AlnevanPdfColor MediumTurquoise => AlnevanPdfColor.FromUInt32(4282962380U);
        public static AlnevanPdfColor MediumVioletRed => AlnevanPdfColor.FromUInt32(4291237253U);
        public static AlnevanPdfColor MidnightBlue => AlnevanPdfColor.FromUInt32(4279834992U);
        public static AlnevanPdfColor MintCream => AlnevanPdfColor.FromUInt32(4294311930U);
        public static AlnevanPdfColor MistyRose => AlnevanPdfColor.FromUInt32(4294960353U);
        public static AlnevanPdfColor Moccasin => AlnevanPdfColor.FromUInt32(4294960309U);
        public static AlnevanPdfColor NavajoWhite => AlnevanPdfColor.FromUInt32(4294958765U);
        public static AlnevanPdfColor Navy => AlnevanPdfColor.FromUInt32(4278190208U);
        public static AlnevanPdfColor OldLace => AlnevanPdfColor.FromUInt32(4294833638U);
        public static AlnevanPdfColor Olive => AlnevanPdfColor.FromUInt32(4286611456U);
        public static AlnevanPdfColor OliveDrab => AlnevanPdfColor.FromUInt32(4285238819U);
        public static AlnevanPdfColor Orange => AlnevanPdfColor.FromUInt32(4294944000U);
        public static AlnevanPdfColor OrangeRed => AlnevanPdfColor.FromUInt32(4294919424U);
        public static AlnevanPdfColor Orchid => AlnevanPdfColor.FromUInt32(4292505814U);
        public static AlnevanPdfColor PaleGoldenrod => AlnevanPdfColor.FromUInt32(4293847210U);
        public static AlnevanPdfColor PaleGreen => AlnevanPdfColor.FromUInt32(4288215960U);
        public static AlnevanPdfColor PaleTurquoise => AlnevanPdfColor.FromUInt32(4289720046U);
        public static AlnevanPdfColor PaleVioletRed => AlnevanPdfColor.FromUInt32(4292571283U);
        public static AlnevanPdfColor PapayaWhip => AlnevanPdfColor.FromUInt32(4294963157U);
        public static AlnevanPdfColor PeachPuff => AlnevanPdfColor.FromUInt32(4294957753U);
        public static AlnevanPdfColor Peru => AlnevanPdfColor.FromUInt32(4291659071U);
        public static AlnevanPdfColor Pink => AlnevanPdfColor.FromUInt32(4294951115U);
        public static AlnevanPdfColor Plum => AlnevanPdfColor.FromUInt32(4292714717U);
        public static AlnevanPdfColor PowderBlue => AlnevanPdfColor.FromUInt32(4289781990U);
        /// <summary>
        /// Because each getter calls FromUInt32 on every read, a caller that uses a color many
        /// times can store it in a local instead of reading the property repeatedly.
        /// </summary>
        public static AlnevanPdfColor Purple => AlnevanPdfColor.FromUInt32(4286578816U);
        public static AlnevanPdfColor Red => AlnevanPdfColor.FromUInt32(4294901760U);
        public static AlnevanPdfColor RosyBrown => AlnevanPdfColor.FromUInt32(4290547599U);
        public static AlnevanPdfColor RoyalBlue => AlnevanPdfColor.FromUInt32(4282477025U);
        public static AlnevanPdfColor SaddleBrown => AlnevanPdfColor.FromUInt32(4287317267U);
        public static AlnevanPdfColor Salmon => AlnevanPdfColor.FromUInt32(4294606962U);
        public static AlnevanPdfColor SandyBrown => AlnevanPdfColor.FromUInt32(4294222944U);
        public static AlnevanPdfColor SeaGreen => AlnevanPdfColor.FromUInt32(4281240407U);
        public static AlnevanPdfColor SeaShell => AlnevanPdfColor.FromUInt32(4294964718U);
        public static AlnevanPdfColor Sienna => AlnevanPdfColor.FromUInt32(4288696877U);
        public static AlnevanPdfColor Silver => AlnevanPdfColor.FromUInt32(4290822336U);
        public static AlnevanPdfColor SkyBlue => AlnevanPdfColor.FromUInt32(4287090411U);
        public static AlnevanPdfColor SlateBlue => AlnevanPdfColor.FromUInt32(4285160141U);
        public static AlnevanPdfColor SlateGray => AlnevanPdfColor.FromUInt32(4285563024U);
        public static AlnevanPdfColor Snow => AlnevanPdfColor.FromUInt32(4294966010U);
        public static AlnevanPdfColor SpringGreen => AlnevanPdfColor.FromUInt32(4278255487U);
        public static AlnevanPdfColor SteelBlue => AlnevanPdfColor.FromUInt32(4282811060U);
        public static AlnevanPdfColor Tan => AlnevanPdfColor.FromUInt32(4291998860U);
        public static AlnevanPdfColor Teal => AlnevanPdfColor.FromUInt32(4278222976U);
        public static AlnevanPdfColor Thistle => AlnevanPdfColor.FromUInt32(4292394968U);
        public static AlnevanPdfColor Tomato => AlnevanPdfColor.FromUInt32(4294927175U);
        /// <summary>
        /// Transparent's literal, 16777215, is far below every other entry in the table, which all
        /// lie between 4278190080 and uint.MaxValue.
        /// </summary>
        public static AlnevanPdfColor Transparent => AlnevanPdfColor.FromUInt32(16777215U);
        public static AlnevanPdfColor Turquoise => AlnevanPdfColor.FromUInt32(4282441936U);
        public static AlnevanPdfColor Violet => AlnevanPdfColor.FromUInt32(4293821166U);
        public static AlnevanPdfColor Wheat => AlnevanPdfColor.FromUInt32(4294303411U);
        /// <summary>
        /// White uses the named constant uint.MaxValue, 4294967295, instead of a literal. It is the
        /// largest value any getter here passes to FromUInt32.
        /// </summary>
        public static AlnevanPdfColor White => AlnevanPdfColor.FromUInt32(uint.MaxValue);
        public static AlnevanPdfColor WhiteSmoke => AlnevanPdfColor.FromUInt32(4294309365U);
        public static AlnevanPdfColor Yellow => AlnevanPdfColor.FromUInt32(4294967040U);
        public static AlnevanPdfColor YellowGreen => AlnevanPdfColor.FromUInt32(4288335154U);

        /// <summary>
        /// The private constructor is the only constructor, so no code outside this class can
        /// create an instance; every member is static and reached through the type name.
        /// </summary>
        private AlnevanPdfColors()
        {
        }
    }
}
