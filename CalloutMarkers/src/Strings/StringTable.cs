/*
 * Serves 267 text values from one byte array that a static constructor rewrites in place before
 * any member can be used. The constructor XORs each byte with its position and a constant. Each
 * accessor passes Decode its own slot number plus a fixed byte offset and length. Decode reads
 * that span of the rewritten array as UTF-8, stores the result in the matching CachedStrings slot
 * and returns it, so later calls to the same accessor find the slot non-null and skip decoding.
 * The spans lie end to end: entry 0 starts at byte 0, each entry starts where the one before ends,
 * and entry 266 ends at byte 5962, so the array must hold at least that many bytes.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace Strings
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    class StringTable
    {
        /// <summary>
        /// Holds the table's bytes. After the static constructor finishes it holds the UTF-8 form
        /// of every entry instead of the stored form, and Decode reads it with no further
        /// transformation. The field is internal and not readonly. Any code in the assembly that
        /// reassigns or edits it changes what later cache misses return, while slots that are
        /// already filled keep their earlier strings.
        /// </summary>
        internal static byte[] EncodedBytes;
        /// <summary>
        /// One slot per entry, 267 in all, indices 0 to 266, and each slot is used by exactly one
        /// accessor. A null slot means the entry has not been decoded yet; anything else, including
        /// an empty string, is returned as it is. Like EncodedBytes it is internal and writable, so
        /// a slot set from elsewhere replaces what its accessor returns from then on.
        /// </summary>
        internal static string[] CachedStrings;

        /// <summary>
        /// Turns one span of the rewritten array into a string and fills the cache slot named by
        /// index. The caller supplies all three numbers, so Decode cannot tell whether index and
        /// span belong together; every accessor here passes its own number as index. A span that
        /// runs past the array's end makes GetString throw ArgumentOutOfRangeException before the
        /// slot is written, which leaves the slot null so the next call tries again.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            // length counts bytes, not characters. A span holding multi-byte UTF-8 sequences
            // yields fewer chars than its length, and with Encoding.UTF8's default fallback an
            // invalid sequence comes back as the replacement character instead of raising an
            // error. A zero length gives an empty string.
            string value = Encoding.UTF8.GetString(EncodedBytes, offset, length);
            // Storing the value before returning it is what turns the accessors' null check into a
            // cache; without this line every call would decode again and return a new string
            // instance. If two threads miss on the same slot at once, each decodes and writes its
            // own copy, and both copies hold the same characters because the bytes and the span
            // are the same.
            CachedStrings[index] = value;
            return value;
        }
        /// <summary>
        /// Every accessor follows this shape: ?? returns the slot when it is non-null and otherwise
        /// calls Decode, whose return value is the string it has just stored. Entry 0 covers bytes
        /// 0 to 8, so its 9 bytes end at offset 9, which is exactly where entry 1 begins.
        /// </summary>
        public static string StringEntry000()
        {
            return CachedStrings[0] ?? Decode(0, 0, 9);
        }

        /// <summary>
        /// Entry 1 starts at 9, the end of entry 0, and spans 12 bytes to offset 21, the value
        /// entry 2 passes. Because the offsets are absolute, changing one entry's length would
        /// require shifting the offset of every later accessor by the same amount.
        /// </summary>
        public static string StringEntry001()
        {
            return CachedStrings[1] ?? Decode(1, 9, 12);
        }

        /// <summary>
        /// Entry 2 reads bytes 21 through 45, which is 25 bytes; the next offset, 46, is 21 + 25,
        /// so no byte is skipped or read twice between the two entries.
        /// </summary>
        public static string StringEntry002()
        {
            return CachedStrings[2] ?? Decode(2, 21, 25);
        }

        /// <summary>
        /// Entry 3 spans 23 bytes from 46, and 46 + 23 = 69 is the offset entry 4 uses.
        /// </summary>
        public static string StringEntry003()
        {
            return CachedStrings[3] ?? Decode(3, 46, 23);
        }

        /// <summary>
        /// Entry 4 reads 18 bytes from 69 to 86. Entry 5 has the same length but starts at 87, so
        /// the two spans are neighbours with no overlap.
        /// </summary>
        public static string StringEntry004()
        {
            return CachedStrings[4] ?? Decode(4, 69, 18);
        }

        /// <summary>
        /// Entry 5 covers bytes 87 to 104, and 87 + 18 = 105 is where entry 6 starts.
        /// </summary>
        public static string StringEntry005()
        {
            return CachedStrings[5] ?? Decode(5, 87, 18);
        }

        /// <summary>
        /// Entry 6 reads 25 bytes from 105, ending at 129, just before the single-byte span of
        /// entry 7 at 130.
        /// </summary>
        public static string StringEntry006()
        {
            return CachedStrings[6] ?? Decode(6, 105, 25);
        }

        /// <summary>
        /// A one-byte span at offset 130. One UTF-8 byte gives at most one character, and a lone
        /// byte above 127 is not valid UTF-8 on its own, so in that case it would decode to the
        /// replacement character.
        /// </summary>
        public static string StringEntry007()
        {
            return CachedStrings[7] ?? Decode(7, 130, 1);
        }

        /// <summary>
        /// Entry 8 spans 15 bytes from 131 to 145. Its end, 146, is shared as a start by both entry
        /// 9 and entry 10.
        /// </summary>
        public static string StringEntry008()
        {
            return CachedStrings[8] ?? Decode(8, 131, 15);
        }

        /// <summary>
        /// Zero-length span at 146: Decode returns an empty string, which is non-null, so after the
        /// first call the slot counts as filled and ?? never calls Decode again. Entry 10 also
        /// starts at 146, and the two entries share that offset without sharing any byte.
        /// </summary>
        public static string StringEntry009()
        {
            return CachedStrings[9] ?? Decode(9, 146, 0);
        }

        /// <summary>
        /// Entry 10 starts at 146, the same offset as entry 9, because entry 9 covers no bytes. Its
        /// 3 bytes run to 148, and entry 11 begins at 149.
        /// </summary>
        public static string StringEntry010()
        {
            return CachedStrings[10] ?? Decode(10, 146, 3);
        }

        /// <summary>
        /// Entry 11 reads 33 bytes, 149 through 181. Its character count may be lower than 33 if
        /// the span holds multi-byte sequences, since Decode's length is a byte count.
        /// </summary>
        public static string StringEntry011()
        {
            return CachedStrings[11] ?? Decode(11, 149, 33);
        }

        /// <summary>
        /// Entry 12 spans 35 bytes from 182; 182 + 35 = 217 is the start of entry 13.
        /// </summary>
        public static string StringEntry012()
        {
            return CachedStrings[12] ?? Decode(12, 182, 35);
        }

        /// <summary>
        /// Entry 13 covers 4 bytes, 217 to 220. Entries 14 and 15 that follow are 3 bytes each, at
        /// 221 and 224.
        /// </summary>
        public static string StringEntry013()
        {
            return CachedStrings[13] ?? Decode(13, 217, 4);
        }

        /// <summary>
        /// Entry 14 spans 221 to 223. Entry 15 reads the next 3 bytes, starting at 224 = 221 + 3.
        /// </summary>
        public static string StringEntry014()
        {
            return CachedStrings[14] ?? Decode(14, 221, 3);
        }

        public static string StringEntry015()
        {
            return CachedStrings[15] ?? Decode(15, 224, 3);
        }

        /// <summary>
        /// Entry 16 reads 13 bytes from 227, which ends at 239. Entry 17's 8 bytes then fill 240 to
        /// 247.
        /// </summary>
        public static string StringEntry016()
        {
            return CachedStrings[16] ?? Decode(16, 227, 13);
        }

        public static string StringEntry017()
        {
            return CachedStrings[17] ?? Decode(17, 240, 8);
        }

        /// <summary>
        /// Single byte at 248, sitting between entry 17, which ends at 247, and entry 19, which
        /// starts at 249.
        /// </summary>
        public static string StringEntry018()
        {
            return CachedStrings[18] ?? Decode(18, 248, 1);
        }

        public static string StringEntry019()
        {
            return CachedStrings[19] ?? Decode(19, 249, 7);
        }

        /// <summary>
        /// Entry 20 starts at 256, the first position whose XOR mask repeats position 0's. Its 23
        /// bytes run to 278.
        /// </summary>
        public static string StringEntry020()
        {
            return CachedStrings[20] ?? Decode(20, 256, 23);
        }

        /// <summary>
        /// Entry 21 is one of the longer spans, 76 bytes from 279 to 354; 279 + 76 = 355 is entry
        /// 22's offset.
        /// </summary>
        public static string StringEntry021()
        {
            return CachedStrings[21] ?? Decode(21, 279, 76);
        }

        /// <summary>
        /// Entry 22 reads 5 bytes, 355 to 359, followed by entry 23's 34 bytes from 360.
        /// </summary>
        public static string StringEntry022()
        {
            return CachedStrings[22] ?? Decode(22, 355, 5);
        }

        public static string StringEntry023()
        {
            return CachedStrings[23] ?? Decode(23, 360, 34);
        }

        public static string StringEntry024()
        {
            return CachedStrings[24] ?? Decode(24, 394, 20);
        }

        /// <summary>
        /// Entry 25 has the same 76-byte length as entry 21 but starts at 414, so it ends at 489.
        /// Entry 26 is the single byte at 490.
        /// </summary>
        public static string StringEntry025()
        {
            return CachedStrings[25] ?? Decode(25, 414, 76);
        }

        /// <summary>
        /// One byte at 490; entry 27 starts immediately after it at 491 and spans 25 bytes.
        /// </summary>
        public static string StringEntry026()
        {
            return CachedStrings[26] ?? Decode(26, 490, 1);
        }

        public static string StringEntry027()
        {
            return CachedStrings[27] ?? Decode(27, 491, 25);
        }

        public static string StringEntry028()
        {
            return CachedStrings[28] ?? Decode(28, 516, 17);
        }

        /// <summary>
        /// Single byte at 533, after entry 28's 17 bytes from 516. It ends at 534, where entry 30's
        /// 7 bytes begin.
        /// </summary>
        public static string StringEntry029()
        {
            return CachedStrings[29] ?? Decode(29, 533, 1);
        }

        public static string StringEntry030()
        {
            return CachedStrings[30] ?? Decode(30, 534, 7);
        }

        public static string StringEntry031()
        {
            return CachedStrings[31] ?? Decode(31, 541, 6);
        }

        public static string StringEntry032()
        {
            return CachedStrings[32] ?? Decode(32, 547, 8);
        }

        public static string StringEntry033()
        {
            return CachedStrings[33] ?? Decode(33, 555, 8);
        }

        public static string StringEntry034()
        {
            return CachedStrings[34] ?? Decode(34, 563, 3);
        }

        public static string StringEntry035()
        {
            return CachedStrings[35] ?? Decode(35, 566, 3);
        }

        /// <summary>
        /// Entries 36 through 41 are six 4-byte spans in a row, at 569, 573, 577, 581, 585 and 589.
        /// Each offset is the previous one plus 4, and the run ends at 593, where entry 42 starts.
        /// </summary>
        public static string StringEntry036()
        {
            return CachedStrings[36] ?? Decode(36, 569, 4);
        }

        public static string StringEntry037()
        {
            return CachedStrings[37] ?? Decode(37, 573, 4);
        }

        public static string StringEntry038()
        {
            return CachedStrings[38] ?? Decode(38, 577, 4);
        }

        public static string StringEntry039()
        {
            return CachedStrings[39] ?? Decode(39, 581, 4);
        }

        public static string StringEntry040()
        {
            return CachedStrings[40] ?? Decode(40, 585, 4);
        }

        public static string StringEntry041()
        {
            return CachedStrings[41] ?? Decode(41, 589, 4);
        }

        /// <summary>
        /// Entry 42 reads 5 bytes from 593 and entry 43 another 5 from 598, bringing the running
        /// end to 603.
        /// </summary>
        public static string StringEntry042()
        {
            return CachedStrings[42] ?? Decode(42, 593, 5);
        }

        public static string StringEntry043()
        {
            return CachedStrings[43] ?? Decode(43, 598, 5);
        }

        public static string StringEntry044()
        {
            return CachedStrings[44] ?? Decode(44, 603, 9);
        }

        /// <summary>
        /// Entry 45 spans 10 bytes, 612 to 621. Entry 46 is the one-byte span at 622.
        /// </summary>
        public static string StringEntry045()
        {
            return CachedStrings[45] ?? Decode(45, 612, 10);
        }

        public static string StringEntry046()
        {
            return CachedStrings[46] ?? Decode(46, 622, 1);
        }

        public static string StringEntry047()
        {
            return CachedStrings[47] ?? Decode(47, 623, 20);
        }

        public static string StringEntry048()
        {
            return CachedStrings[48] ?? Decode(48, 643, 1);
        }

        public static string StringEntry049()
        {
            return CachedStrings[49] ?? Decode(49, 644, 2);
        }

        /// <summary>
        /// Entry 50 is 3 bytes at 646, after entry 49's 2 bytes at 644; entry 51 follows with 5
        /// bytes at 649.
        /// </summary>
        public static string StringEntry050()
        {
            return CachedStrings[50] ?? Decode(50, 646, 3);
        }

        public static string StringEntry051()
        {
            return CachedStrings[51] ?? Decode(51, 649, 5);
        }

        /// <summary>
        /// Entry 52 covers 20 bytes from 654 to 673. Entry 53's 8 bytes then run from 674 to 681.
        /// </summary>
        public static string StringEntry052()
        {
            return CachedStrings[52] ?? Decode(52, 654, 20);
        }

        public static string StringEntry053()
        {
            return CachedStrings[53] ?? Decode(53, 674, 8);
        }

        /// <summary>
        /// Entries 54, 55 and 56 are three 20-byte spans back to back at 682, 702 and 722, together
        /// covering 682 to 741.
        /// </summary>
        public static string StringEntry054()
        {
            return CachedStrings[54] ?? Decode(54, 682, 20);
        }

        public static string StringEntry055()
        {
            return CachedStrings[55] ?? Decode(55, 702, 20);
        }

        /// <summary>
        /// Last of the three 20-byte spans, 722 to 741; entry 57 starts at 742 with 18 bytes.
        /// </summary>
        public static string StringEntry056()
        {
            return CachedStrings[56] ?? Decode(56, 722, 20);
        }

        public static string StringEntry057()
        {
            return CachedStrings[57] ?? Decode(57, 742, 18);
        }

        public static string StringEntry058()
        {
            return CachedStrings[58] ?? Decode(58, 760, 15);
        }

        public static string StringEntry059()
        {
            return CachedStrings[59] ?? Decode(59, 775, 1);
        }

        /// <summary>
        /// Entry 60 reads 12 bytes from 776, right after entry 59's single byte at 775.
        /// </summary>
        public static string StringEntry060()
        {
            return CachedStrings[60] ?? Decode(60, 776, 12);
        }

        public static string StringEntry061()
        {
            return CachedStrings[61] ?? Decode(61, 788, 15);
        }

        public static string StringEntry062()
        {
            return CachedStrings[62] ?? Decode(62, 803, 17);
        }

        /// <summary>
        /// Entry 63 spans 29 bytes, 820 through 848; 820 + 29 = 849 is entry 64's offset.
        /// </summary>
        public static string StringEntry063()
        {
            return CachedStrings[63] ?? Decode(63, 820, 29);
        }

        public static string StringEntry064()
        {
            return CachedStrings[64] ?? Decode(64, 849, 12);
        }

        public static string StringEntry065()
        {
            return CachedStrings[65] ?? Decode(65, 861, 10);
        }

        public static string StringEntry066()
        {
            return CachedStrings[66] ?? Decode(66, 871, 12);
        }

        public static string StringEntry067()
        {
            return CachedStrings[67] ?? Decode(67, 883, 5);
        }

        public static string StringEntry068()
        {
            return CachedStrings[68] ?? Decode(68, 888, 9);
        }

        public static string StringEntry069()
        {
            return CachedStrings[69] ?? Decode(69, 897, 4);
        }

        /// <summary>
        /// One byte at 901, followed by entry 71's 2-byte span at 902 to 903.
        /// </summary>
        public static string StringEntry070()
        {
            return CachedStrings[70] ?? Decode(70, 901, 1);
        }

        /// <summary>
        /// Two bytes, 902 and 903, are either two one-byte characters or one two-byte UTF-8
        /// character; GetString decides from the byte values alone.
        /// </summary>
        public static string StringEntry071()
        {
            return CachedStrings[71] ?? Decode(71, 902, 2);
        }

        public static string StringEntry072()
        {
            return CachedStrings[72] ?? Decode(72, 904, 15);
        }

        public static string StringEntry073()
        {
            return CachedStrings[73] ?? Decode(73, 919, 9);
        }

        public static string StringEntry074()
        {
            return CachedStrings[74] ?? Decode(74, 928, 20);
        }

        /// <summary>
        /// Entry 75 covers 11 bytes from 948, ending at 958. Entries 76 and 77 follow with 12 and
        /// 11 bytes.
        /// </summary>
        public static string StringEntry075()
        {
            return CachedStrings[75] ?? Decode(75, 948, 11);
        }

        public static string StringEntry076()
        {
            return CachedStrings[76] ?? Decode(76, 959, 12);
        }

        public static string StringEntry077()
        {
            return CachedStrings[77] ?? Decode(77, 971, 11);
        }

        public static string StringEntry078()
        {
            return CachedStrings[78] ?? Decode(78, 982, 14);
        }

        public static string StringEntry079()
        {
            return CachedStrings[79] ?? Decode(79, 996, 15);
        }

        public static string StringEntry080()
        {
            return CachedStrings[80] ?? Decode(80, 1011, 14);
        }

        public static string StringEntry081()
        {
            return CachedStrings[81] ?? Decode(81, 1025, 10);
        }

        /// <summary>
        /// Entry 82 reads 22 bytes from 1035 to 1056, and entry 83 starts at 1057.
        /// </summary>
        public static string StringEntry082()
        {
            return CachedStrings[82] ?? Decode(82, 1035, 22);
        }

        public static string StringEntry083()
        {
            return CachedStrings[83] ?? Decode(83, 1057, 9);
        }

        public static string StringEntry084()
        {
            return CachedStrings[84] ?? Decode(84, 1066, 8);
        }

        public static string StringEntry085()
        {
            return CachedStrings[85] ?? Decode(85, 1074, 5);
        }

        public static string StringEntry086()
        {
            return CachedStrings[86] ?? Decode(86, 1079, 8);
        }

        /// <summary>
        /// Entry 87 is a long span, 157 bytes from 1087 to 1243. Its character count can be well
        /// below 157 if it contains multi-byte sequences, and the whole span is decoded on the
        /// first call.
        /// </summary>
        public static string StringEntry087()
        {
            return CachedStrings[87] ?? Decode(87, 1087, 157);
        }

        /// <summary>
        /// Entry 88 starts at 1244, which is 1087 + 157, the end of entry 87, and reads 8 bytes.
        /// </summary>
        public static string StringEntry088()
        {
            return CachedStrings[88] ?? Decode(88, 1244, 8);
        }

        public static string StringEntry089()
        {
            return CachedStrings[89] ?? Decode(89, 1252, 23);
        }

        public static string StringEntry090()
        {
            return CachedStrings[90] ?? Decode(90, 1275, 12);
        }

        public static string StringEntry091()
        {
            return CachedStrings[91] ?? Decode(91, 1287, 13);
        }

        public static string StringEntry092()
        {
            return CachedStrings[92] ?? Decode(92, 1300, 21);
        }

        public static string StringEntry093()
        {
            return CachedStrings[93] ?? Decode(93, 1321, 16);
        }

        public static string StringEntry094()
        {
            return CachedStrings[94] ?? Decode(94, 1337, 26);
        }

        public static string StringEntry095()
        {
            return CachedStrings[95] ?? Decode(95, 1363, 31);
        }

        /// <summary>
        /// Entry 96 spans 60 bytes, 1394 through 1453. Entry 97's 5 bytes begin at 1454.
        /// </summary>
        public static string StringEntry096()
        {
            return CachedStrings[96] ?? Decode(96, 1394, 60);
        }

        public static string StringEntry097()
        {
            return CachedStrings[97] ?? Decode(97, 1454, 5);
        }

        public static string StringEntry098()
        {
            return CachedStrings[98] ?? Decode(98, 1459, 2);
        }

        public static string StringEntry099()
        {
            return CachedStrings[99] ?? Decode(99, 1461, 11);
        }

        /// <summary>
        /// Entry 100 reads 44 bytes from 1472, which ends at 1515; 1472 + 44 = 1516 is entry 101's
        /// offset.
        /// </summary>
        public static string StringEntry100()
        {
            return CachedStrings[100] ?? Decode(100, 1472, 44);
        }

        public static string StringEntry101()
        {
            return CachedStrings[101] ?? Decode(101, 1516, 12);
        }

        public static string StringEntry102()
        {
            return CachedStrings[102] ?? Decode(102, 1528, 19);
        }

        public static string StringEntry103()
        {
            return CachedStrings[103] ?? Decode(103, 1547, 17);
        }

        /// <summary>
        /// Entries 104 to 107 are four consecutive one-byte spans at 1564, 1565, 1566 and 1567.
        /// Each has its own cache slot, so each is decoded separately on first use.
        /// </summary>
        public static string StringEntry104()
        {
            return CachedStrings[104] ?? Decode(104, 1564, 1);
        }

        public static string StringEntry105()
        {
            return CachedStrings[105] ?? Decode(105, 1565, 1);
        }

        public static string StringEntry106()
        {
            return CachedStrings[106] ?? Decode(106, 1566, 1);
        }

        public static string StringEntry107()
        {
            return CachedStrings[107] ?? Decode(107, 1567, 1);
        }

        /// <summary>
        /// Entry 108 starts at 1568, right after the four single bytes, and spans 48 bytes to 1615.
        /// </summary>
        public static string StringEntry108()
        {
            return CachedStrings[108] ?? Decode(108, 1568, 48);
        }

        public static string StringEntry109()
        {
            return CachedStrings[109] ?? Decode(109, 1616, 20);
        }

        public static string StringEntry110()
        {
            return CachedStrings[110] ?? Decode(110, 1636, 43);
        }

        public static string StringEntry111()
        {
            return CachedStrings[111] ?? Decode(111, 1679, 2);
        }

        public static string StringEntry112()
        {
            return CachedStrings[112] ?? Decode(112, 1681, 43);
        }

        /// <summary>
        /// Entry 113 covers 242 bytes, 1724 to 1965. This is one of the largest reads, and it
        /// happens once per slot, on the first call.
        /// </summary>
        public static string StringEntry113()
        {
            return CachedStrings[113] ?? Decode(113, 1724, 242);
        }

        /// <summary>
        /// Entry 114 starts at 1966 = 1724 + 242 and spans 80 bytes to 2045.
        /// </summary>
        public static string StringEntry114()
        {
            return CachedStrings[114] ?? Decode(114, 1966, 80);
        }

        /// <summary>
        /// Entry 115 reads 99 bytes from 2046 to 2144. Entry 116's 82 bytes begin at 2145.
        /// </summary>
        public static string StringEntry115()
        {
            return CachedStrings[115] ?? Decode(115, 2046, 99);
        }

        public static string StringEntry116()
        {
            return CachedStrings[116] ?? Decode(116, 2145, 82);
        }

        /// <summary>
        /// Entry 117 spans 142 bytes from 2227, ending at 2368. Entry 118's 62 bytes take 2369 to
        /// 2430.
        /// </summary>
        public static string StringEntry117()
        {
            return CachedStrings[117] ?? Decode(117, 2227, 142);
        }

        public static string StringEntry118()
        {
            return CachedStrings[118] ?? Decode(118, 2369, 62);
        }

        /// <summary>
        /// Entry 119 reads 324 bytes from 2431 to 2754, the second-longest span in the table.
        /// </summary>
        public static string StringEntry119()
        {
            return CachedStrings[119] ?? Decode(119, 2431, 324);
        }

        /// <summary>
        /// Entry 120's 4 bytes start at 2755, which is 2431 + 324, the end of entry 119.
        /// </summary>
        public static string StringEntry120()
        {
            return CachedStrings[120] ?? Decode(120, 2755, 4);
        }

        public static string StringEntry121()
        {
            return CachedStrings[121] ?? Decode(121, 2759, 26);
        }

        /// <summary>
        /// Entries 122 to 125 are short spans of 2, 2, 3 and 2 bytes at 2785, 2787, 2789 and 2792,
        /// ending together at 2794.
        /// </summary>
        public static string StringEntry122()
        {
            return CachedStrings[122] ?? Decode(122, 2785, 2);
        }

        public static string StringEntry123()
        {
            return CachedStrings[123] ?? Decode(123, 2787, 2);
        }

        public static string StringEntry124()
        {
            return CachedStrings[124] ?? Decode(124, 2789, 3);
        }

        public static string StringEntry125()
        {
            return CachedStrings[125] ?? Decode(125, 2792, 2);
        }

        public static string StringEntry126()
        {
            return CachedStrings[126] ?? Decode(126, 2794, 11);
        }

        public static string StringEntry127()
        {
            return CachedStrings[127] ?? Decode(127, 2805, 4);
        }

        public static string StringEntry128()
        {
            return CachedStrings[128] ?? Decode(128, 2809, 9);
        }

        public static string StringEntry129()
        {
            return CachedStrings[129] ?? Decode(129, 2818, 18);
        }

        public static string StringEntry130()
        {
            return CachedStrings[130] ?? Decode(130, 2836, 17);
        }

        public static string StringEntry131()
        {
            return CachedStrings[131] ?? Decode(131, 2853, 20);
        }

        public static string StringEntry132()
        {
            return CachedStrings[132] ?? Decode(132, 2873, 12);
        }

        public static string StringEntry133()
        {
            return CachedStrings[133] ?? Decode(133, 2885, 23);
        }

        public static string StringEntry134()
        {
            return CachedStrings[134] ?? Decode(134, 2908, 23);
        }

        public static string StringEntry135()
        {
            return CachedStrings[135] ?? Decode(135, 2931, 21);
        }

        public static string StringEntry136()
        {
            return CachedStrings[136] ?? Decode(136, 2952, 20);
        }

        public static string StringEntry137()
        {
            return CachedStrings[137] ?? Decode(137, 2972, 25);
        }

        public static string StringEntry138()
        {
            return CachedStrings[138] ?? Decode(138, 2997, 22);
        }

        /// <summary>
        /// Entry 139 covers 30 bytes from 3019 to 3048. Entry 140's 5 bytes follow at 3049.
        /// </summary>
        public static string StringEntry139()
        {
            return CachedStrings[139] ?? Decode(139, 3019, 30);
        }

        public static string StringEntry140()
        {
            return CachedStrings[140] ?? Decode(140, 3049, 5);
        }

        public static string StringEntry141()
        {
            return CachedStrings[141] ?? Decode(141, 3054, 16);
        }

        public static string StringEntry142()
        {
            return CachedStrings[142] ?? Decode(142, 3070, 42);
        }

        public static string StringEntry143()
        {
            return CachedStrings[143] ?? Decode(143, 3112, 27);
        }

        public static string StringEntry144()
        {
            return CachedStrings[144] ?? Decode(144, 3139, 33);
        }

        public static string StringEntry145()
        {
            return CachedStrings[145] ?? Decode(145, 3172, 8);
        }

        public static string StringEntry146()
        {
            return CachedStrings[146] ?? Decode(146, 3180, 9);
        }

        public static string StringEntry147()
        {
            return CachedStrings[147] ?? Decode(147, 3189, 15);
        }

        public static string StringEntry148()
        {
            return CachedStrings[148] ?? Decode(148, 3204, 11);
        }

        public static string StringEntry149()
        {
            return CachedStrings[149] ?? Decode(149, 3215, 13);
        }

        public static string StringEntry150()
        {
            return CachedStrings[150] ?? Decode(150, 3228, 13);
        }

        public static string StringEntry151()
        {
            return CachedStrings[151] ?? Decode(151, 3241, 14);
        }

        public static string StringEntry152()
        {
            return CachedStrings[152] ?? Decode(152, 3255, 15);
        }

        public static string StringEntry153()
        {
            return CachedStrings[153] ?? Decode(153, 3270, 9);
        }

        public static string StringEntry154()
        {
            return CachedStrings[154] ?? Decode(154, 3279, 13);
        }

        public static string StringEntry155()
        {
            return CachedStrings[155] ?? Decode(155, 3292, 22);
        }

        public static string StringEntry156()
        {
            return CachedStrings[156] ?? Decode(156, 3314, 11);
        }

        public static string StringEntry157()
        {
            return CachedStrings[157] ?? Decode(157, 3325, 16);
        }

        public static string StringEntry158()
        {
            return CachedStrings[158] ?? Decode(158, 3341, 15);
        }

        public static string StringEntry159()
        {
            return CachedStrings[159] ?? Decode(159, 3356, 22);
        }

        public static string StringEntry160()
        {
            return CachedStrings[160] ?? Decode(160, 3378, 16);
        }

        public static string StringEntry161()
        {
            return CachedStrings[161] ?? Decode(161, 3394, 33);
        }

        public static string StringEntry162()
        {
            return CachedStrings[162] ?? Decode(162, 3427, 25);
        }

        public static string StringEntry163()
        {
            return CachedStrings[163] ?? Decode(163, 3452, 7);
        }

        /// <summary>
        /// Entry 164 spans 69 bytes, 3459 to 3527; 3459 + 69 = 3528 is where entry 165 starts.
        /// </summary>
        public static string StringEntry164()
        {
            return CachedStrings[164] ?? Decode(164, 3459, 69);
        }

        public static string StringEntry165()
        {
            return CachedStrings[165] ?? Decode(165, 3528, 17);
        }

        public static string StringEntry166()
        {
            return CachedStrings[166] ?? Decode(166, 3545, 20);
        }

        public static string StringEntry167()
        {
            return CachedStrings[167] ?? Decode(167, 3565, 11);
        }

        public static string StringEntry168()
        {
            return CachedStrings[168] ?? Decode(168, 3576, 32);
        }

        /// <summary>
        /// Two bytes at 3608 and 3609, between entry 168, which ends at 3607, and entry 170, which
        /// starts at 3610.
        /// </summary>
        public static string StringEntry169()
        {
            return CachedStrings[169] ?? Decode(169, 3608, 2);
        }

        public static string StringEntry170()
        {
            return CachedStrings[170] ?? Decode(170, 3610, 34);
        }

        public static string StringEntry171()
        {
            return CachedStrings[171] ?? Decode(171, 3644, 26);
        }

        public static string StringEntry172()
        {
            return CachedStrings[172] ?? Decode(172, 3670, 16);
        }

        public static string StringEntry173()
        {
            return CachedStrings[173] ?? Decode(173, 3686, 23);
        }

        public static string StringEntry174()
        {
            return CachedStrings[174] ?? Decode(174, 3709, 28);
        }

        public static string StringEntry175()
        {
            return CachedStrings[175] ?? Decode(175, 3737, 18);
        }

        public static string StringEntry176()
        {
            return CachedStrings[176] ?? Decode(176, 3755, 13);
        }

        public static string StringEntry177()
        {
            return CachedStrings[177] ?? Decode(177, 3768, 18);
        }

        public static string StringEntry178()
        {
            return CachedStrings[178] ?? Decode(178, 3786, 25);
        }

        public static string StringEntry179()
        {
            return CachedStrings[179] ?? Decode(179, 3811, 33);
        }

        public static string StringEntry180()
        {
            return CachedStrings[180] ?? Decode(180, 3844, 43);
        }

        public static string StringEntry181()
        {
            return CachedStrings[181] ?? Decode(181, 3887, 21);
        }

        /// <summary>
        /// Entry 182 reads 70 bytes from 3908 to 3977, and entry 183 begins at 3978.
        /// </summary>
        public static string StringEntry182()
        {
            return CachedStrings[182] ?? Decode(182, 3908, 70);
        }

        public static string StringEntry183()
        {
            return CachedStrings[183] ?? Decode(183, 3978, 27);
        }

        public static string StringEntry184()
        {
            return CachedStrings[184] ?? Decode(184, 4005, 20);
        }

        public static string StringEntry185()
        {
            return CachedStrings[185] ?? Decode(185, 4025, 18);
        }

        public static string StringEntry186()
        {
            return CachedStrings[186] ?? Decode(186, 4043, 9);
        }

        public static string StringEntry187()
        {
            return CachedStrings[187] ?? Decode(187, 4052, 21);
        }

        /// <summary>
        /// Entry 188 covers 75 bytes, 4073 through 4147. Entry 189's 12 bytes follow at 4148.
        /// </summary>
        public static string StringEntry188()
        {
            return CachedStrings[188] ?? Decode(188, 4073, 75);
        }

        public static string StringEntry189()
        {
            return CachedStrings[189] ?? Decode(189, 4148, 12);
        }

        public static string StringEntry190()
        {
            return CachedStrings[190] ?? Decode(190, 4160, 7);
        }

        public static string StringEntry191()
        {
            return CachedStrings[191] ?? Decode(191, 4167, 23);
        }

        public static string StringEntry192()
        {
            return CachedStrings[192] ?? Decode(192, 4190, 11);
        }

        public static string StringEntry193()
        {
            return CachedStrings[193] ?? Decode(193, 4201, 6);
        }

        public static string StringEntry194()
        {
            return CachedStrings[194] ?? Decode(194, 4207, 22);
        }

        public static string StringEntry195()
        {
            return CachedStrings[195] ?? Decode(195, 4229, 13);
        }

        public static string StringEntry196()
        {
            return CachedStrings[196] ?? Decode(196, 4242, 9);
        }

        public static string StringEntry197()
        {
            return CachedStrings[197] ?? Decode(197, 4251, 27);
        }

        public static string StringEntry198()
        {
            return CachedStrings[198] ?? Decode(198, 4278, 12);
        }

        public static string StringEntry199()
        {
            return CachedStrings[199] ?? Decode(199, 4290, 7);
        }

        public static string StringEntry200()
        {
            return CachedStrings[200] ?? Decode(200, 4297, 23);
        }

        public static string StringEntry201()
        {
            return CachedStrings[201] ?? Decode(201, 4320, 31);
        }

        public static string StringEntry202()
        {
            return CachedStrings[202] ?? Decode(202, 4351, 25);
        }

        public static string StringEntry203()
        {
            return CachedStrings[203] ?? Decode(203, 4376, 31);
        }

        public static string StringEntry204()
        {
            return CachedStrings[204] ?? Decode(204, 4407, 35);
        }

        public static string StringEntry205()
        {
            return CachedStrings[205] ?? Decode(205, 4442, 19);
        }

        public static string StringEntry206()
        {
            return CachedStrings[206] ?? Decode(206, 4461, 11);
        }

        public static string StringEntry207()
        {
            return CachedStrings[207] ?? Decode(207, 4472, 20);
        }

        public static string StringEntry208()
        {
            return CachedStrings[208] ?? Decode(208, 4492, 16);
        }

        /// <summary>
        /// Entries 209, 210 and 211 read 3, 3 and 4 bytes at 4508, 4511 and 4514, ending at 4518,
        /// where entry 212 begins.
        /// </summary>
        public static string StringEntry209()
        {
            return CachedStrings[209] ?? Decode(209, 4508, 3);
        }

        public static string StringEntry210()
        {
            return CachedStrings[210] ?? Decode(210, 4511, 3);
        }

        public static string StringEntry211()
        {
            return CachedStrings[211] ?? Decode(211, 4514, 4);
        }

        public static string StringEntry212()
        {
            return CachedStrings[212] ?? Decode(212, 4518, 23);
        }

        public static string StringEntry213()
        {
            return CachedStrings[213] ?? Decode(213, 4541, 21);
        }

        public static string StringEntry214()
        {
            return CachedStrings[214] ?? Decode(214, 4562, 17);
        }

        public static string StringEntry215()
        {
            return CachedStrings[215] ?? Decode(215, 4579, 20);
        }

        public static string StringEntry216()
        {
            return CachedStrings[216] ?? Decode(216, 4599, 14);
        }

        public static string StringEntry217()
        {
            return CachedStrings[217] ?? Decode(217, 4613, 29);
        }

        /// <summary>
        /// Single byte at 4642. It sits between entry 217's 29 bytes from 4613 and entry 219's 27
        /// bytes from 4643.
        /// </summary>
        public static string StringEntry218()
        {
            return CachedStrings[218] ?? Decode(218, 4642, 1);
        }

        public static string StringEntry219()
        {
            return CachedStrings[219] ?? Decode(219, 4643, 27);
        }

        public static string StringEntry220()
        {
            return CachedStrings[220] ?? Decode(220, 4670, 25);
        }

        /// <summary>
        /// Entries 221, 222 and 224 are one byte each, at 4695, 4696 and 4700, and entry 223 is the
        /// 3-byte span between them at 4697 to 4699.
        /// </summary>
        public static string StringEntry221()
        {
            return CachedStrings[221] ?? Decode(221, 4695, 1);
        }

        public static string StringEntry222()
        {
            return CachedStrings[222] ?? Decode(222, 4696, 1);
        }

        /// <summary>
        /// Three bytes at 4697 to 4699, bounded by the single bytes of entries 222 and 224.
        /// </summary>
        public static string StringEntry223()
        {
            return CachedStrings[223] ?? Decode(223, 4697, 3);
        }

        public static string StringEntry224()
        {
            return CachedStrings[224] ?? Decode(224, 4700, 1);
        }

        public static string StringEntry225()
        {
            return CachedStrings[225] ?? Decode(225, 4701, 13);
        }

        /// <summary>
        /// Entry 226 is the longest span, 360 bytes from 4714 to 5073. Its first call does the
        /// largest single GetString read in the table.
        /// </summary>
        public static string StringEntry226()
        {
            return CachedStrings[226] ?? Decode(226, 4714, 360);
        }

        public static string StringEntry227()
        {
            return CachedStrings[227] ?? Decode(227, 5074, 17);
        }

        /// <summary>
        /// Entry 228 spans 71 bytes from 5091 to 5161; entry 229 then reads 47 bytes from 5162.
        /// </summary>
        public static string StringEntry228()
        {
            return CachedStrings[228] ?? Decode(228, 5091, 71);
        }

        public static string StringEntry229()
        {
            return CachedStrings[229] ?? Decode(229, 5162, 47);
        }

        public static string StringEntry230()
        {
            return CachedStrings[230] ?? Decode(230, 5209, 6);
        }

        public static string StringEntry231()
        {
            return CachedStrings[231] ?? Decode(231, 5215, 27);
        }

        /// <summary>
        /// Entry 232 covers 138 bytes, 5242 to 5379. Entry 233 starts at 5380 = 5242 + 138.
        /// </summary>
        public static string StringEntry232()
        {
            return CachedStrings[232] ?? Decode(232, 5242, 138);
        }

        public static string StringEntry233()
        {
            return CachedStrings[233] ?? Decode(233, 5380, 17);
        }

        public static string StringEntry234()
        {
            return CachedStrings[234] ?? Decode(234, 5397, 9);
        }

        public static string StringEntry235()
        {
            return CachedStrings[235] ?? Decode(235, 5406, 7);
        }

        public static string StringEntry236()
        {
            return CachedStrings[236] ?? Decode(236, 5413, 4);
        }

        public static string StringEntry237()
        {
            return CachedStrings[237] ?? Decode(237, 5417, 3);
        }

        public static string StringEntry238()
        {
            return CachedStrings[238] ?? Decode(238, 5420, 11);
        }

        public static string StringEntry239()
        {
            return CachedStrings[239] ?? Decode(239, 5431, 15);
        }

        public static string StringEntry240()
        {
            return CachedStrings[240] ?? Decode(240, 5446, 14);
        }

        public static string StringEntry241()
        {
            return CachedStrings[241] ?? Decode(241, 5460, 19);
        }

        public static string StringEntry242()
        {
            return CachedStrings[242] ?? Decode(242, 5479, 11);
        }

        public static string StringEntry243()
        {
            return CachedStrings[243] ?? Decode(243, 5490, 20);
        }

        public static string StringEntry244()
        {
            return CachedStrings[244] ?? Decode(244, 5510, 19);
        }

        public static string StringEntry245()
        {
            return CachedStrings[245] ?? Decode(245, 5529, 20);
        }

        /// <summary>
        /// Entry 246 reads 3 bytes at 5549, between two 19- and 20-byte spans.
        /// </summary>
        public static string StringEntry246()
        {
            return CachedStrings[246] ?? Decode(246, 5549, 3);
        }

        public static string StringEntry247()
        {
            return CachedStrings[247] ?? Decode(247, 5552, 19);
        }

        public static string StringEntry248()
        {
            return CachedStrings[248] ?? Decode(248, 5571, 22);
        }

        public static string StringEntry249()
        {
            return CachedStrings[249] ?? Decode(249, 5593, 2);
        }

        /// <summary>
        /// Entry 250 spans 40 bytes from 5595, ending at 5634. It is followed by short spans of 3,
        /// 3, 5, 7 and 1 bytes.
        /// </summary>
        public static string StringEntry250()
        {
            return CachedStrings[250] ?? Decode(250, 5595, 40);
        }

        public static string StringEntry251()
        {
            return CachedStrings[251] ?? Decode(251, 5635, 3);
        }

        public static string StringEntry252()
        {
            return CachedStrings[252] ?? Decode(252, 5638, 3);
        }

        public static string StringEntry253()
        {
            return CachedStrings[253] ?? Decode(253, 5641, 5);
        }

        public static string StringEntry254()
        {
            return CachedStrings[254] ?? Decode(254, 5646, 7);
        }

        /// <summary>
        /// Single byte at 5653. Entry 256 begins right after it at 5654.
        /// </summary>
        public static string StringEntry255()
        {
            return CachedStrings[255] ?? Decode(255, 5653, 1);
        }

        /// <summary>
        /// Entry 256 reads 50 bytes from 5654 to 5703, and entry 257 starts at 5704.
        /// </summary>
        public static string StringEntry256()
        {
            return CachedStrings[256] ?? Decode(256, 5654, 50);
        }

        public static string StringEntry257()
        {
            return CachedStrings[257] ?? Decode(257, 5704, 23);
        }

        public static string StringEntry258()
        {
            return CachedStrings[258] ?? Decode(258, 5727, 12);
        }

        public static string StringEntry259()
        {
            return CachedStrings[259] ?? Decode(259, 5739, 16);
        }

        public static string StringEntry260()
        {
            return CachedStrings[260] ?? Decode(260, 5755, 5);
        }

        public static string StringEntry261()
        {
            return CachedStrings[261] ?? Decode(261, 5760, 18);
        }

        public static string StringEntry262()
        {
            return CachedStrings[262] ?? Decode(262, 5778, 7);
        }

        /// <summary>
        /// One byte at 5785, the last single-byte entry; it ends at 5786, where entry 264 starts.
        /// </summary>
        public static string StringEntry263()
        {
            return CachedStrings[263] ?? Decode(263, 5785, 1);
        }

        /// <summary>
        /// Entry 264 spans 48 bytes, 5786 to 5833. Entry 265 begins at 5834.
        /// </summary>
        public static string StringEntry264()
        {
            return CachedStrings[264] ?? Decode(264, 5786, 48);
        }

        /// <summary>
        /// Entry 265 covers 60 bytes from 5834 to 5893, and 5834 + 60 = 5894 is the final entry's
        /// offset.
        /// </summary>
        public static string StringEntry265()
        {
            return CachedStrings[265] ?? Decode(265, 5834, 60);
        }

        /// <summary>
        /// Last entry: 68 bytes from 5894, ending at 5962, the highest position any accessor reads.
        /// A shorter EncodedBytes would make only the accessors whose spans pass its end throw, and
        /// the others would still work.
        /// </summary>
        public static string StringEntry266()
        {
            return CachedStrings[266] ?? Decode(266, 5894, 68);
        }
        /// <summary>
        /// Runs once, before the first access to any static member, so both fields are set before
        /// any accessor's null check or Decode call. Because the class declares this constructor
        /// explicitly, the runtime runs it at first use and not earlier. An exception thrown here
        /// would make every later use of the class fail with TypeInitializationException.
        /// </summary>
        static StringTable()
        {
            // 267 matches the accessors, entries 0 through 266. A smaller array would make the
            // higher-numbered accessors throw IndexOutOfRangeException on their first read, and a
            // larger one would leave slots that nothing uses.
            CachedStrings = new string[267];
            // Stored bytes, laid out in entry order with no separators or length prefixes, so an
            // entry's text can be found only through the offset and length its accessor passes.
            // They are not valid input for Decode until the loop below has run over them.
            EncodedBytes = new byte[]{254, 202, 218, 206, 203,
            219, 232, 196, 208, 235, 207, 214, 242, 200, 241, 214, 223, 149, 202, 205, 216, 254, 206, 222, 245, 250, 227,
            237, 212, 222, 218, 233, 207, 216, 218, 192, 220, 234, 235, 204, 241, 238, 174, 228, 254, 226, 199, 234, 247,
            246, 247, 247, 206, 237, 243, 250, 224, 242, 253, 215, 255, 251, 241, 230, 194, 147, 208, 223, 199, 172, 131,
            128, 143, 140, 142, 177, 148, 136, 131, 151, 155, 150, 175, 207, 202, 204, 206, 190, 157, 158, 157, 158, 152,
            167, 134, 154, 173, 185, 169, 164, 136, 166, 160, 168, 177, 134, 147, 147, 143, 149, 161, 162, 155, 168, 181,
            247, 187, 167, 185, 253, 188, 188, 164, 241, 176, 184, 161, 187, 78, 5, 10, 11, 14, 0, 92, 23, 102, 70, 83,
            74, 82, 72, 84, 5, 21, 72, 24, 22, 75, 122, 78, 79, 93, 65, 16, 67, 83, 80, 93, 70, 126, 110, 122, 96, 96, 104,
            44, 72, 81, 81, 73, 33, 101, 104, 105, 117, 117, 117, 125, 119, 106, 108, 89, 111, 96, 124, 98, 49, 100, 114,
            115, 124, 25, 31, 13, 27, 7, 1, 11, 77, 39, 48, 50, 40, 70, 4, 11, 8, 10, 20, 22, 28, 16, 11, 15, 71, 82, 93,
            20, 9, 16, 87, 92, 95, 99, 55, 98, 26, 35, 46, 62, 57, 7, 59, 48, 46, 52, 51, 33, 55, 122, 45, 106, 105, 108,
            107, 114, 108, 14, 7, 63, 62, 58, 21, 59, 45, 249, 198, 201, 219, 218, 234, 212, 221, 205, 209, 212, 196, 212,
            239, 193, 201, 202, 222, 202, 151, 206, 198, 200, 238, 223, 210, 194, 197, 243, 207, 196, 218, 248, 255, 237,
            251, 174, 233, 227, 255, 162, 194, 242, 226, 193, 206, 215, 165, 171, 171, 184, 187, 219, 231, 236, 242, 224,
            231, 176, 208, 250, 251, 180, 209, 139, 159, 137, 201, 170, 157, 133, 155, 135, 141, 192, 177, 135, 128, 129,
            150, 216, 219, 168, 128, 138, 151, 147, 147, 210, 150, 130, 131, 153, 133, 212, 221, 251, 226, 230, 140, 188,
            189, 163, 191, 145, 174, 161, 179, 178, 130, 188, 181, 181, 169, 172, 188, 172, 255, 149, 179, 187, 167, 185,
            176, 186, 190, 174, 180, 94, 66, 71, 71, 14, 106, 94, 95, 77, 81, 115, 68, 74, 66, 71, 81, 126, 90, 76, 88,
            122, 77, 85, 75, 87, 93, 96, 80, 81, 82, 103, 88, 107, 121, 124, 76, 118, 127, 99, 127, 118, 102, 114, 33, 96,
            104, 118, 37, 91, 105, 123, 94, 87, 76, 60, 44, 34, 51, 50, 84, 110, 103, 123, 103, 30, 75, 41, 5, 2, 79, 40,
            12, 22, 2, 64, 37, 20, 14, 18, 0, 20, 91, 40, 24, 25, 26, 15, 95, 82, 35, 9, 5, 30, 24, 26, 85, 47, 57, 58,
            38, 60, 111, 100, 127, 107, 109, 110, 6, 35, 52, 106, 22, 55, 58, 42, 45, 27, 39, 44, 50, 32, 39, 53, 35, 120,
            22, 39, 38, 207, 223, 219, 135, 239, 220, 223, 200, 214, 131, 206, 206, 210, 135, 194, 202, 207, 213, 220, 131,
            158, 159, 253, 207, 209, 147, 253, 208, 198, 246, 198, 214, 199, 234, 248, 200, 251, 251, 227, 173, 193, 226,
            228, 192, 243, 243, 235, 198, 219, 223, 181, 185, 223, 191, 188, 252, 178, 179, 196, 254, 182, 183, 224, 250,
            202, 203, 169, 154, 206, 207, 141, 158, 194, 195, 169, 135, 198, 199, 141, 131, 218, 219, 185, 151, 154, 223,
            220, 156, 156, 151, 208, 135, 196, 199, 198, 193, 228, 250, 232, 225, 183, 182, 181, 180, 239, 142, 141, 236,
            162, 163, 237, 136, 179, 184, 170, 182, 173, 176, 186, 169, 242, 128, 177, 191, 165, 247, 135, 176, 88, 66, 78,
            12, 118, 29, 103, 72, 91, 117, 65, 77, 83, 66, 99, 108, 105, 27, 125, 65, 78, 90, 78, 73, 18, 96, 95, 93, 67,
            67, 93, 90, 100, 120, 91, 108, 122, 123, 101, 99, 101, 112, 121, 120, 108, 111, 103, 106, 84, 125, 40, 113, 119,
            85, 88, 87, 122, 89, 105, 64, 43, 42, 109, 108, 0, 3, 12, 6, 32, 9, 92, 5, 11, 41, 36, 43, 14, 45, 29, 52, 71,
            70, 22, 59, 42, 52, 29, 52, 60, 33, 73, 24, 46, 47, 44, 26, 4, 45, 121, 46, 25, 11, 5, 35, 54, 38, 50, 47, 39,
            43, 100, 32, 40, 41, 55, 43, 126, 110, 108, 108, 17, 60, 61, 33, 63, 59, 49, 39, 252, 206, 218, 218, 199, 192,
            194, 219, 207, 208, 195, 206, 212, 203, 205, 199, 148, 223, 212, 213, 237, 198, 207, 201, 215, 222, 158, 242,
            217, 197, 209, 155, 238, 231, 228, 202, 225, 250, 224, 233, 162, 237, 239, 245, 166, 228, 235, 232, 234, 242,
            244, 252, 219, 231, 236, 242, 224, 231, 197, 229, 255, 251, 253, 225, 131, 142, 155, 160, 131, 159, 128, 136,
            143, 134, 142, 149, 135, 147, 141, 138, 148, 168, 140, 139, 186, 135, 154, 169, 138, 135, 181, 159, 149, 184,
            150, 159, 141, 174, 188, 139, 160, 171, 191, 155, 166, 147, 178, 174, 165, 162, 183, 182, 150, 162, 170, 180,
            191, 175, 230, 253, 254, 243, 165, 191, 191, 163, 167, 239, 10, 78, 91, 91, 71, 7, 0, 13, 113, 90, 83, 117, 71,
            69, 103, 74, 84, 79, 74, 86, 82, 12, 14, 127, 64, 92, 71, 66, 83, 117, 64, 91, 72, 121, 103, 126, 125, 106, 44,
            107, 109, 113, 32, 83, 99, 96, 42, 37, 92, 114, 116, 124, 82, 112, 123, 116, 124, 93, 113, 124, 115, 67, 86, 89,
            5, 12, 1, 7, 32, 14, 1, 8, 46, 1, 12, 45, 9, 0, 13, 11, 90, 53, 25, 20, 27, 69, 63, 18, 31, 3, 5, 5, 19, 5, 58,
            20, 39, 46, 28, 11, 13, 32, 33, 61, 55, 55, 37, 51, 8, 38, 41, 32, 22, 57, 52, 26, 49, 50, 44, 40, 38, 54, 34,
            113, 24, 54, 57, 48, 144, 253, 205, 219, 221, 198, 195, 195, 238, 193, 204, 242, 203, 198, 214, 209, 255, 195,
            200, 214, 204, 203, 217, 207, 146, 229, 213, 195, 197, 222, 219, 219, 176, 221, 237, 251, 253, 230, 227, 227,
            214, 193, 195, 237, 233, 244, 225, 199, 238, 245, 219, 245, 241, 236, 249, 201, 251, 231, 252, 244, 218, 245,
            248, 214, 134, 130, 139, 130, 206, 128, 130, 205, 222, 166, 141, 128, 143, 139, 196, 183, 159, 156, 145, 138,
            138, 141, 157, 137, 155, 156, 158, 209, 164, 146, 133, 128, 175, 184, 188, 247, 238, 187, 163, 237, 173, 179,
            165, 175, 230, 190, 171, 176, 168, 251, 188, 188, 184, 190, 169, 177, 166, 243, 181, 188, 183, 190, 184, 245,
            75, 91, 88, 69, 71, 76, 77, 89, 75, 76, 78, 1, 73, 85, 4, 70, 86, 82, 91, 82, 30, 3, 126, 79, 93, 68, 67, 84,
            22, 81, 91, 71, 42, 89, 109, 110, 103, 124, 120, 127, 99, 119, 105, 110, 104, 39, 66, 108, 118, 126, 38, 57,
            119, 121, 60, 100, 125, 102, 48, 112, 122, 101, 113, 116, 14, 18, 72, 1, 15, 25, 9, 77, 3, 67, 18, 4, 1, 14,
            23, 17, 8, 26, 12, 16, 17, 17, 92, 27, 27, 31, 21, 95, 51, 26, 21, 28, 38, 9, 60, 39, 13, 32, 60, 52, 109, 6,
            45, 32, 47, 43, 100, 23, 63, 60, 118, 121, 12, 58, 45, 40, 55, 32, 36, 20, 46, 39, 61, 39, 203, 223, 193, 198,
            192, 251, 238, 232, 218, 211, 201, 211, 199, 211, 205, 202, 212, 247, 218, 213, 236, 218, 219, 212, 193, 199,
            194, 208, 194, 222, 219, 219, 170, 206, 240, 249, 231, 253, 233, 254, 184, 209, 229, 230, 239, 244, 240, 247,
            251, 239, 241, 246, 240, 217, 243, 239, 255, 192, 253, 240, 228, 227, 209, 237, 154, 132, 154, 157, 139, 157,
            204, 191, 135, 132, 137, 146, 146, 149, 133, 145, 147, 148, 150, 170, 147, 158, 142, 137, 183, 139, 128, 158,
            132, 131, 145, 135, 234, 153, 173, 174, 167, 188, 184, 191, 163, 183, 169, 174, 168, 231, 141, 171, 188, 180,
            139, 180, 191, 173, 168, 152, 170, 163, 191, 163, 162, 178, 166, 245, 67, 88, 8, 91, 75, 72, 69, 94, 86, 70,
            82, 68, 66, 7, 66, 74, 72, 27, 76, 81, 91, 31, 90, 82, 94, 95, 95, 70, 95, 89, 83, 21, 105, 100, 102, 111, 103,
            104, 121, 127, 99, 119, 105, 110, 104, 61, 106, 96, 108, 126, 106, 57, 54, 63, 120, 124, 107, 96, 48, 125, 115,
            113, 96, 60, 62, 14, 16, 29, 78, 41, 5, 1, 7, 16, 64, 73, 76, 73, 16, 29, 14, 82, 4, 83, 80, 11, 4, 9, 14, 50,
            28, 29, 86, 49, 29, 25, 47, 56, 104, 97, 100, 97, 102, 100, 62, 105, 110, 107, 15, 41, 50, 36, 54, 50, 60, 121,
            56, 54, 48, 56, 113, 112, 115, 29, 31, 20, 17, 27, 249, 238, 247, 250, 250, 238, 254, 249, 129, 128, 131, 130,
            133, 132, 232, 236, 249, 254, 246, 234, 251, 224, 249, 243, 246, 144, 147, 146, 187, 189, 189, 139, 195, 229,
            254, 232, 226, 230, 232, 173, 240, 230, 231, 232, 245, 243, 246, 228, 238, 242, 247, 247, 190, 249, 245, 241,
            247, 179, 255, 227, 182, 251, 253, 246, 143, 133, 155, 140, 206, 135, 141, 158, 194, 134, 152, 145, 143, 149,
            129, 129, 168, 158, 159, 144, 141, 139, 142, 156, 134, 154, 159, 159, 214, 167, 134, 154, 168, 167, 173, 164,
            227, 226, 225, 224, 226, 144, 141, 128, 148, 147, 228, 128, 130, 139, 151, 139, 138, 154, 142, 253, 158, 154,
            147, 148, 152, 132, 145, 245, 120, 110, 121, 124, 107, 124, 120, 13, 15, 14, 13, 44, 44, 42, 46, 40, 48, 54,
            50, 52, 52, 18, 17, 16, 31, 30, 29, 28, 27, 26, 20, 112, 68, 79, 40, 69, 71, 76, 73, 67, 81, 70, 32, 83, 67,
            86, 81, 64, 73, 79, 56, 52, 51, 50, 49, 48, 63, 62, 61, 60, 66, 127, 113, 53, 24, 14, 15, 0, 29, 27, 30, 12,
            22, 10, 15, 15, 70, 21, 1, 20, 15, 30, 11, 13, 94, 22, 18, 27, 29, 1, 29, 16, 2, 30, 27, 27, 106, 35, 41, 58,
            110, 45, 41, 40, 44, 99, 35, 46, 54, 46, 33, 33, 122, 47, 55, 121, 42, 55, 57, 125, 49, 63, 57, 33, 52, 56,
            53, 39, 206, 133, 136, 249, 194, 202, 205, 222, 199, 131, 208, 192, 213, 211, 193, 133, 211, 207, 152, 208,
            208, 159, 221, 211, 146, 214, 221, 208, 223, 219, 148, 212, 228, 239, 168, 250, 235, 225, 232, 173, 235, 247,
            160, 245, 233, 167, 247, 240, 234, 235, 247, 235, 234, 223, 219, 212, 193, 214, 232, 225, 243, 229, 224, 198,
            133, 135, 157, 157, 135, 128, 130, 158, 204, 128, 143, 140, 198, 134, 136, 138, 148, 156, 216, 142, 151, 139,
            148, 221, 139, 156, 133, 131, 214, 152, 134, 145, 175, 185, 232, 167, 187, 162, 174, 168, 176, 237, 205, 203,
            203, 205, 128, 170, 250, 162, 183, 172, 254, 168, 189, 179, 166, 243, 164, 190, 246, 163, 166, 172, 10, 95, 71,
            9, 65, 95, 73, 67, 2, 90, 79, 84, 84, 7, 65, 72, 91, 82, 84, 25, 95, 79, 76, 81, 91, 80, 81, 69, 95, 88, 90,
            21, 107, 126, 124, 102, 99, 110, 120, 100, 97, 98, 108, 109, 127, 56, 105, 100, 115, 119, 108, 118, 36, 108,
            105, 109, 98, 124, 98, 101, 86, 80, 93, 70, 47, 19, 24, 12, 28, 27, 63, 2, 14, 22, 20, 8, 9, 9, 23, 75, 25,
            20, 21, 70, 13, 10, 30, 23, 23, 16, 4, 76, 37, 26, 21, 7, 62, 14, 48, 57, 33, 61, 56, 40, 48, 102, 114, 113,
            20, 34, 35, 44, 41, 47, 42, 56, 42, 54, 51, 51, 116, 49, 63, 53, 47, 106, 89, 95, 128, 129, 130, 137, 231,
            226, 252, 226, 240, 247, 225, 239, 242, 157, 132, 245, 214, 222, 217, 202, 219, 159, 217, 211, 198, 214, 194,
            145, 207, 216, 193, 199, 170, 228, 250, 237, 235, 253, 172, 227, 247, 238, 226, 228, 244, 167, 229, 235, 254,
            187, 249, 247, 231, 191, 253, 249, 246, 250, 228, 248, 249, 249, 245, 249, 202, 130, 134, 143, 129, 157, 129,
            140, 150, 138, 143, 143, 198, 134, 134, 138, 140, 158, 216, 141, 150, 150, 143, 221, 158, 154, 158, 148, 216,
            250, 254, 248, 192, 159, 160, 172, 238, 169, 163, 161, 174, 172, 183, 168, 168, 160, 228, 160, 168, 169, 183,
            171, 254, 176, 191, 190, 167, 161, 162, 180, 178, 247, 163, 189, 67, 71, 77, 9, 90, 93, 85, 68, 76, 68, 0, 85,
            73, 7, 75, 85, 95, 85, 24, 64, 81, 74, 78, 29, 86, 86, 86, 80, 67, 91, 64, 21, 111, 102, 105, 96, 98, 47, 109,
            125, 114, 111, 105, 98, 103, 115, 109, 106, 116, 33, 56, 20, 20, 18, 22, 77, 126, 118, 113, 98, 115, 55, 121,
            116, 4, 30, 9, 5, 2, 22, 76, 29, 3, 16, 20, 4, 70, 19, 12, 0, 90, 18, 22, 31, 17, 13, 17, 28, 6, 26, 31, 31,
            86, 20, 27, 5, 35, 46, 44, 105, 58, 32, 108, 57, 42, 38, 96, 34, 42, 46, 52, 39, 53, 58, 42, 61, 126, 62, 50,
            57, 114, 54, 61, 48, 63, 59, 116, 60, 222, 139, 220, 198, 142, 220, 217, 221, 210, 204, 210, 213, 230, 224,
            237, 246, 255, 195, 200, 220, 204, 203, 239, 210, 222, 198, 196, 216, 217, 217, 199, 155, 233, 228, 229, 169,
            239, 227, 227, 227, 229, 163, 247, 232, 242, 239, 164, 252, 245, 238, 234, 185, 241, 237, 248, 248, 224, 179,
            254, 228, 251, 245, 241, 231, 196, 184, 135, 143, 154, 152, 141, 159, 135, 191, 167, 168, 181, 199, 161, 157,
            138, 158, 138, 141, 222, 172, 147, 145, 135, 135, 153, 158, 152, 132, 168, 166, 167, 170, 186, 189, 139, 183,
            188, 162, 176, 183, 165, 179, 129, 245, 152, 151, 191, 188, 177, 170, 170, 173, 189, 169, 187, 188, 190, 146,
            185, 179, 177, 225, 114, 89, 69, 123, 100, 125, 95, 24, 118, 85, 108, 118, 19, 117, 119, 79, 66, 89, 113, 93,
            119, 109, 104, 69, 85, 1, 106, 118, 2, 118, 119, 1, 115, 125, 79, 111, 111, 100, 127, 59, 111, 79, 121, 99,
            50, 73, 99, 42, 98, 48, 76, 95, 127, 73, 120, 36, 64, 118, 70, 93, 119, 123, 78, 37, 46, 6, 33, 38, 37, 61,
            41, 5, 37, 13, 53, 2, 9, 49, 43, 84, 2, 30, 32, 51, 53, 12, 79, 77, 38, 26, 40, 60, 58, 33, 56, 13, 123, 45,
            29, 19, 0, 123, 62, 53, 53, 49, 52, 23, 28, 5, 114, 118, 9, 54, 61, 24, 23, 21, 50, 42, 59, 53, 1, 5, 98, 59,
            31, 61, 237, 193, 223, 230, 228, 249, 239, 153, 216, 217, 146, 197, 232, 147, 213, 151, 209, 227, 241, 223,
            139, 246, 235, 133, 230, 255, 230, 247, 199, 249, 135, 204, 230, 241, 203, 216, 197, 193, 180, 187, 251, 229,
            243, 210, 190, 222, 211, 177, 253, 200, 213, 220, 169, 231, 239, 244, 249, 229, 196, 243, 220, 174, 166, 237,
            168, 184, 191, 171, 140, 222, 219, 217, 139, 133, 148, 183, 208, 169, 130, 214, 168, 129, 187, 175, 202, 178,
            191, 154, 192, 129, 189, 146, 135, 173, 199, 140, 163, 147, 184, 145, 132, 246, 154, 249, 165, 181, 144, 167,
            167, 164, 172, 252, 152, 161, 142, 143, 149, 171, 170, 242, 150, 228, 132, 133, 180, 179, 231, 191, 65, 90, 97,
            123, 116, 26, 75, 85, 69, 123, 115, 117, 30, 31, 116, 28, 87, 8, 96, 97, 78, 6, 120, 14, 96, 24, 106, 121, 125,
            117, 103, 13, 88, 110, 65, 91, 87, 99, 35, 62, 67, 117, 67, 89, 95, 81, 93, 111, 98, 121, 41, 82, 41, 93, 77,
            44, 120, 97, 104, 116, 76, 38, 68, 36, 13, 63, 56, 58, 38, 46, 93, 33, 11, 0, 5, 15, 21, 14, 10, 2, 90, 11,
            10, 22, 28, 19, 25, 16, 82, 23, 21, 5, 19, 20, 0, 16, 46, 23, 20, 21, 30, 19, 25, 102, 26, 119, 28, 5, 62, 33,
            18, 32, 40, 40, 49, 54, 48, 11, 14, 8, 23, 15, 25, 34, 20, 62, 58, 52, 216, 210, 244, 249, 193, 198, 194, 217,
            237, 214, 212, 209, 211, 211, 226, 202, 200, 214, 217, 205, 226, 243, 213, 211, 215, 252, 197, 197, 198, 194,
            192, 243, 229, 249, 229, 232, 250, 211, 220, 226, 238, 250, 231, 238, 232, 200, 241, 241, 234, 238, 236, 223,
            241, 237, 241, 252, 230, 207, 220, 240, 244, 242, 248, 208, 132, 140, 129, 135, 139, 179, 173, 153, 150, 134,
            141, 145, 146, 179, 139, 182, 148, 154, 136, 190, 140, 150, 152, 145, 155, 157, 149, 130, 170, 182, 144, 159,
            191, 184, 188, 156, 190, 188, 165, 169, 167, 135, 175, 182, 168, 139, 165, 167, 191, 183, 171, 133, 141, 182,
            177, 173, 190, 182, 156, 184, 184, 178, 135, 172, 71, 73, 71, 69, 93, 105, 69, 85, 126, 118, 83, 68, 118, 70,
            84, 64, 72, 120, 87, 86, 76, 91, 85, 83, 83, 71, 85, 66, 106, 103, 85, 69, 111, 121, 75, 102, 97, 125, 104, 100,
            108, 98, 116, 100, 117, 78, 106, 76, 116, 120, 112, 124, 109, 67, 81, 124, 98, 80, 127, 126, 100, 115, 125,
            123, 11, 31, 13, 26, 35, 14, 28, 35, 3, 14, 5, 36, 53, 53, 45, 69, 52, 20, 10, 13, 22, 83, 57, 46, 32, 58, 80,
            62, 2, 31, 17, 7, 106, 13, 39, 39, 58, 111, 125, 127, 113, 2, 34, 46, 51, 51, 100, 99, 124, 123, 10, 60, 57,
            54, 47, 41, 32, 50, 36, 56, 57, 57, 0, 61, 203, 197, 195, 137, 215, 192, 217, 141, 196, 204, 210, 129, 212, 194,
            195, 204, 201, 207, 221, 203, 215, 209, 219, 157, 159, 147, 211, 221, 223, 212, 223, 149, 236, 228, 250, 169,
            231, 225, 234, 226, 209, 238, 225, 243, 242, 194, 252, 245, 245, 233, 236, 252, 236, 191, 250, 242, 224, 179,
            209, 227, 245, 208, 221, 198, 202, 218, 216, 170, 129, 159, 149, 159, 139, 132, 136, 149, 198, 37, 77, 197, 189,
            178, 171, 217, 187, 135, 140, 152, 128, 135, 208, 162, 153, 155, 129, 129, 163, 164, 166, 186, 130, 160, 171,
            162, 236, 179, 174, 166, 153, 160, 182, 170, 175, 171, 154, 182, 166, 128, 176, 178, 181, 188, 128, 184, 181,
            163, 161, 167, 79, 105, 71, 81, 113, 74, 65, 76, 75, 79, 108, 64, 68, 66, 72, 64, 87, 90, 81, 85, 30, 76, 73,
            77, 66, 92, 66, 69, 105, 64, 81, 87, 121, 98, 124, 108, 66, 110, 110, 104, 110, 100, 111, 33, 114, 104, 36,
            114, 127, 121, 56, 106, 119, 107, 121, 66, 113, 124, 96, 104, 100, 126, 115, 125, 30, 39, 9, 11, 11, 3, 47, 2,
            18, 26, 18, 8, 1, 15, 16, 58, 12, 30, 10, 10, 23, 16, 18, 49, 19, 17, 21, 29, 32, 18, 6, 6, 35, 36, 38, 105,
            47, 33, 40, 109, 0, 54, 41, 45, 34, 103, 0, 36, 46, 62, 7, 45, 55, 43, 48, 56, 30, 50, 50, 52, 58, 22, 36, 37,
            198, 194, 203, 200, 218, 198, 195, 195, 130, 237, 193, 204, 195, 248, 214, 192, 221, 210, 203, 205, 219, 205,
            254, 200, 198, 199, 223, 223, 245, 219, 221, 214, 225, 171, 192, 236, 252, 234, 172, 217, 237, 163, 210, 228,
            225, 238, 247, 241, 255, 233, 217, 251, 241, 234, 232, 205, 243, 244, 245, 210, 249, 249, 224, 231, 133, 135,
            128, 157, 154, 159, 214, 194, 205, 148, 151, 150, 200, 160, 173, 182, 191, 131, 136, 156, 140, 139, 175, 146,
            158, 134, 132, 152, 153, 153, 135, 219, 169, 164, 165, 157, 166, 174, 162, 166, 226, 186, 175, 180, 230, 161,
            171, 183, 250, 169, 189, 190, 183, 172, 168, 184, 160, 186, 190, 182, 133, 162, 183, 182, 79, 88, 91, 68, 79,
            70, 64, 89, 77, 25, 83, 84, 86, 87, 75, 87, 78, 123, 127, 112, 109, 122, 68, 77, 87, 65, 68, 98, 89, 91, 65,
            65, 99, 100, 102, 122, 32, 108, 99, 96, 61, 80, 117, 99, 108, 98, 103, 113, 39, 72, 117, 120, 108, 107, 89,
            101, 98, 124, 98, 101, 115, 101, 49, 39, 90, 56, 29, 25, 30, 0, 30, 25, 33, 12, 15, 19, 2, 14, 10, 4, 14, 30,
            88, 42, 7, 12, 8, 24, 31, 32, 31, 23, 2, 0, 21, 7, 47, 23, 13, 26, 28, 6, 16, 12, 48, 32, 7, 8, 21, 21, 33,
            36, 54, 13, 61, 43, 45, 54, 51, 51, 5, 28, 7, 103, 98, 100, 102, 27, 197, 207, 205, 245, 253, 192, 202, 217,
            213, 194, 210, 196, 250, 226, 247, 247, 243, 231, 249, 203, 221, 248, 245, 238, 131, 131, 255, 196, 194, 199,
            193, 193, 170, 200, 231, 230, 252, 235, 229, 227, 227, 247, 229, 161, 213, 254, 247, 241, 255, 246, 184, 248,
            240, 251, 188, 200, 252, 250, 228, 226, 201, 250, 245, 229, 169, 132, 135, 155, 138, 134, 130, 140, 150, 134,
            147, 179, 135, 131, 141, 138, 184, 142, 140, 141, 145, 145, 177, 156, 130, 211, 179, 158, 153, 133, 144, 156,
            164, 170, 188, 172, 189, 245, 147, 160, 163, 179, 131, 174, 169, 181, 160, 172, 180, 186, 172, 188, 173, 156,
            179, 176, 176, 188, 146, 190, 174, 136, 164, 180, 90, 78, 90, 106, 65, 64, 94, 73, 75, 77, 65, 85, 67, 84, 118,
            68, 94, 82, 87, 123, 75, 75, 72, 82, 92, 99, 81, 65, 83, 69, 20, 118, 101, 100, 122, 109, 103, 97, 109, 121,
            103, 112, 58, 116, 104, 110, 112, 118, 32, 59, 81, 119, 125, 119, 121, 110, 103, 125, 121, 101, 101, 45, 52,
            88, 3, 7, 4, 0, 3, 10, 24, 8, 16, 16, 63, 17, 7, 23, 1, 23, 57, 20, 23, 11, 26, 22, 18, 28, 6, 22, 3, 50, 25,
            26, 22, 26, 8, 36, 48, 22, 43, 55, 60, 34, 48, 55, 1, 45, 42, 3, 37, 49, 59, 31, 42, 48, 40, 58, 50, 13, 51,
            52, 53, 34, 21, 63, 49, 54, 193, 233, 199, 209, 235, 215, 220, 194, 208, 215, 128, 224, 202, 203, 132, 225,
            219, 207, 217, 153, 250, 205, 213, 203, 215, 221, 144, 225, 215, 208, 209, 198, 170, 163, 237, 241, 254, 234,
            254, 228, 239, 230, 238, 245, 231, 235, 173, 218, 236, 254, 234, 234, 247, 240, 242, 208, 251, 224, 253, 240,
            226, 244, 252, 217, 139, 137, 141, 133, 185, 142, 158, 131, 139, 141, 135, 219, 198, 145, 129, 151, 137, 146,
            151, 151, 222, 146, 149, 142, 159, 146, 132, 146, 158, 215, 217, 213, 191, 187, 172, 168, 186, 170, 236, 158,
            175, 162, 178, 181, 131, 191, 180, 170, 168, 175, 189, 171, 240, 155, 132, 155, 242, 186, 182, 241, 190, 182,
            162, 188, 68, 76, 8, 64, 93, 92, 89, 72, 81, 13, 99, 78, 73, 85, 64, 76, 84, 90, 76, 92, 109, 70, 79, 73, 87,
            94, 96, 80, 81, 82, 119, 90, 100, 127, 122, 102, 98, 73, 99, 127, 111, 98, 116, 33, 103, 105, 96, 37, 73, 98,
            117, 123, 113, 115, 115, 122, 107, 76, 99, 104, 123, 117, 123, 121, 5, 12, 17, 46, 28, 0, 25, 29, 32, 12, 24,
            50, 31, 10, 6, 10, 22, 20, 31, 0, 33, 12, 21, 16, 2, 31, 21, 61, 31, 25, 17, 38, 51, 38, 42, 38, 34, 60, 10,
            36, 58, 17, 37, 49, 42, 38, 39, 32, 122, 8, 49, 52, 46, 51, 57, 125, 30, 58, 62, 52, 118, 4, 45, 56, 200, 196,
            196, 218, 142, 135, 207, 197, 199, 192, 203, 129, 207, 193, 132, 201, 211, 213, 221, 153, 210, 222, 197, 216,
            192, 155, 195, 152, 150, 217, 219, 193, 170, 238, 240, 249, 225, 253, 248, 232, 230, 163, 227, 238, 244, 245,
            225, 230, 238, 247, 225, 176, 193, 239, 243, 244, 252, 231, 227, 221, 247, 245, 241, 249, 186, 132, 129, 135,
            154, 156, 214, 178, 146, 140, 137, 143, 146, 180, 157, 136, 152, 148, 148, 150, 153, 134, 191, 146, 159, 145,
            159, 179, 153, 143, 171, 153, 163, 165, 173, 186, 130, 174, 174, 168, 174, 143, 169, 175, 163, 180, 254, 154,
            182, 178, 182, 188, 141, 166, 177, 191, 189, 191, 191, 182, 175, 148, 187, 184, 72, 68, 106, 70, 86, 112, 92,
            66, 78, 90, 71, 78, 72, 107, 69, 71, 95, 87, 104, 86, 82, 70, 91, 82, 92, 64, 10, 110, 70, 88, 88, 76, 109,
            100, 102, 70, 123, 123, 124, 120, 118, 69, 111, 115, 107, 102, 112, 70, 117, 118, 122, 91, 113, 103, 67, 113,
            115, 113, 117, 125, 101, 91, 117, 119, 15, 7, 36, 8, 12, 10, 0, 30, 88, 60, 12, 0, 4, 2, 8, 12, 20, 28, 61,
            23, 25, 22, 18, 24, 49, 28, 29, 19, 25, 53, 27, 13, 21, 42, 44, 35, 59, 60, 56, 24, 50, 48, 41, 37, 35, 3, 43,
            50, 52, 23, 57, 59, 59, 51, 47, 30, 58, 54, 51, 58, 20, 56, 44, 20, 206, 193, 221, 218, 218, 143, 249, 221, 209,
            202, 196, 196, 134, 227, 203, 210, 212, 155, 244, 216, 220, 218, 208, 206, 237, 210, 196, 197, 211, 218, 196,
            193, 222, 228, 219, 231, 239, 255, 193, 236, 242, 197, 242, 224, 235, 226, 195, 247, 243, 255, 244, 240, 240,
            250, 239, 206, 252, 242, 224, 177, 248, 248, 250, 184, 152, 132, 156, 136, 154, 138, 136, 205, 175, 130, 144,
            167, 148, 134, 137, 128, 218, 156, 138, 144, 154, 147, 149, 147, 151, 128, 175, 151, 159, 155, 145, 179, 165,
            185, 165, 168, 186, 136, 190, 162, 183, 179, 130, 174, 190, 129, 173, 169, 191, 251, 158, 182, 172, 178, 189,
            169, 141, 178, 165, 165, 185, 148, 181, 177, 124, 78, 90, 90, 71, 64, 66, 97, 67, 65, 69, 77, 103, 82, 80, 74,
            121, 122, 124, 25, 104, 90, 78, 78, 91, 92, 94, 11, 100, 6, 6, 103, 59, 63, 58, 57, 62, 63, 83, 108, 119, 119,
            111, 66, 103, 99, 82, 96, 104, 104, 113, 118, 112, 92, 115, 112, 112, 124, 82, 126, 110, 72, 118, 124, 4, 10,
            26, 16, 33, 26, 24, 29, 23, 23, 35, 9, 3, 4, 15, 39, 21, 3, 58, 16, 16, 30, 14, 4, 82, 55, 40, 55, 86, 17, 27,
            7, 39, 42, 60, 22, 60, 42, 63, 40, 54, 7, 37, 39, 39, 50, 40, 49, 41, 25, 45, 45, 42, 48, 50, 15, 55, 32, 53,
            37, 118, 19, 49, 51, 203, 222, 196, 221, 221, 233, 195, 223, 207, 194, 212, 224, 200, 195, 247, 220, 215, 217,
            215, 213, 209, 216, 197, 237, 211, 212, 213, 242, 217, 217, 192, 199, 229, 231, 162, 220, 224, 228, 226, 226,
            245, 237, 160, 201, 233, 245, 237, 255, 245, 245, 236, 248, 242, 222, 240, 244, 245, 253, 253, 244, 248, 227,
            193, 251, 129, 133, 135, 158, 128, 207, 186, 136, 144, 151, 137, 130, 135, 139, 165, 137, 147, 156, 150, 148,
            155, 145, 136, 209, 194, 159, 132, 174, 169, 171, 200, 203, 229, 244, 234, 243, 245, 229, 176, 225, 255, 228,
            147, 172, 167, 181, 176, 128, 162, 171, 183, 171, 170, 186, 174, 253, 187, 160, 240, 178, 163, 165, 166, 176,
            68, 95, 68, 80, 14, 93, 89, 67, 76, 74, 78, 70, 6, 78, 74, 5, 126, 94, 85, 86, 30, 114, 83, 89, 87, 31, 16,
            70, 94, 94, 87, 93, 42, 98, 102, 125, 124, 96, 104, 120, 97, 102, 115, 33, 114, 111, 97, 37, 124, 116, 116,
            117, 113, 104, 117, 115, 117, 51, 124, 120, 123, 126, 96, 116, 30, 2, 7, 7, 29, 85, 102, 103, 66, 67, 77, 65,
            50, 15, 1, 69, 25, 9, 29, 24, 10, 26, 24, 93, 20, 26, 28, 20, 86, 30, 7, 85, 44, 36, 58, 105, 43, 57, 45, 33,
            55, 34, 52, 40, 41, 41, 100, 53, 47, 41, 40, 54, 45, 58, 47, 125, 61, 61, 60, 40, 92, 119, 116, 120, 138, 248,
            199, 196, 203, 143, 195, 203, 130, 215, 200, 196, 134, 203, 197, 199, 223, 215, 203, 153, 211, 222, 197, 157,
            208, 214, 144, 195, 211, 199, 216, 212, 233, 238, 236, 169, 249, 230, 248, 229, 162, 231, 229, 236, 233, 167,
            233, 224, 233, 232, 249, 254, 251, 236, 150, 189, 178, 190, 176, 182, 210, 242, 249, 250, 202, 166, 135, 141,
            139, 200, 204, 153, 135, 155, 148, 193, 145, 142, 136, 137, 218, 153, 157, 217, 159, 155, 152, 152, 150, 211,
            132, 158, 214, 146, 149, 150, 162, 235, 165, 168, 190, 239, 173, 163, 166, 227, 172, 160, 191, 168, 177, 177,
            208, 209, 140, 182, 254, 186, 178, 183, 189, 170, 240, 165, 190, 178, 244, 160, 68, 89, 77, 90, 90, 93, 69, 78,
            86, 70, 68, 1, 80, 66, 86, 86, 83, 84, 86, 25, 81, 89, 28, 110, 95, 82, 66, 69, 115, 79, 68, 90, 120, 127, 109,
            123, 46, 127, 96, 104, 99, 112, 101, 33, 116, 98, 99, 108, 105, 111, 125, 107, 62, 126, 104, 61, 101, 100, 103,
            63, 81, 94, 71, 80, 18, 27, 13, 27, 26, 60, 3, 1, 23, 23, 9, 14, 8, 20, 74, 6, 21, 22, 60, 28, 19, 16, 92, 48,
            29, 23, 21, 81, 33, 22, 6, 27, 35, 37, 47, 26, 33, 41, 56, 58, 35, 49, 37, 29, 1, 14, 23, 101, 31, 35, 40, 60,
            44, 43, 124, 14, 61, 63, 37, 37, 63, 56, 58, 38, 246, 248, 197, 200, 220, 219, 233, 213, 210, 204, 210, 213,
            195, 213, 227, 151, 230, 247, 217, 202, 202, 250, 196, 205, 219, 193, 209, 197, 223, 216, 218, 226, 235, 249,
            230, 224, 224, 232, 200, 236, 246, 230, 217, 238, 243, 245, 164, 214, 247, 250, 234, 237, 219, 231, 236, 242,
            224, 231, 245, 227, 182, 229, 241, 242, 131, 152, 156, 155, 143, 155, 133, 130, 140, 195, 151, 136, 138, 139,
            196, 128, 130, 139, 145, 139, 155, 223, 149, 147, 210, 211, 148, 144, 143, 132, 218, 185, 163, 168, 173, 167,
            189, 170, 236, 136, 186, 179, 169, 179, 167, 179, 173, 170, 180, 251, 138, 188, 179, 182, 178, 185, 183, 161,
            159, 191, 179, 247, 187, 167, 10, 70, 71, 91, 75, 15, 72, 76, 86, 66, 70, 83, 71, 74, 65, 86, 26, 83, 89, 79,
            91, 31, 27, 72, 92, 88, 94, 94, 65, 89, 19, 21, 103, 106, 120, 41, 123, 97, 101, 121, 113, 35, 119, 105, 111,
            100, 108, 37, 119, 122, 97, 57, 125, 126, 105, 110, 119, 51, 99, 126, 123, 114, 52, 102, 19, 6, 10, 6, 2, 28,
            67, 1, 3, 1, 5, 13, 21, 72, 8, 12, 20, 30, 11, 89, 10, 16, 92, 21, 19, 5, 21, 81, 31, 25, 23, 26, 56, 57, 45,
            42, 58, 111, 63, 36, 56, 38, 96, 40, 40, 103, 48, 45, 63, 123, 61, 33, 46, 48, 46, 41, 55, 55, 112, 53, 57, 52,
            33, 56, 207, 197, 220, 135, 251, 193, 199, 195, 205, 212, 206, 129, 203, 198, 212, 133, 207, 213, 209, 205, 205,
            250, 196, 205, 221, 193, 196, 216, 216, 208, 148, 157, 250, 234, 239, 236, 174, 175, 227, 235, 162, 173, 174,
            175, 214, 230, 227, 224, 186, 217, 247, 235, 250, 250, 238, 209, 243, 234, 255, 228, 226, 183, 209, 249, 143,
            134, 141, 135, 154, 156, 169, 149, 146, 140, 146, 149, 131, 149, 196, 160, 136, 137, 151, 139, 187, 135, 140,
            146, 128, 135, 208, 146, 151, 153, 151, 144, 166, 167, 173, 173, 224, 225, 226, 132, 172, 165, 175, 179, 171,
            166, 176, 172, 181, 181, 248, 155, 191, 188, 183, 186, 160, 188, 165, 191, 178, 247, 145, 185, 79, 70, 77, 71,
            90, 92, 12, 97, 77, 64, 65, 85, 73, 85, 4, 119, 95, 88, 76, 88, 80, 88, 80, 88, 65, 19, 118, 94, 68, 82, 83,
            71, 101, 126, 102, 109, 46, 74, 96, 104, 111, 102, 110, 117, 117, 39, 41, 37, 86, 122, 122, 124, 114, 108, 60,
            124, 124, 119, 48, 86, 100, 118, 100, 125, 3, 8, 27, 73, 67, 79, 32, 12, 0, 6, 12, 18, 70, 6, 10, 1, 90, 60,
            10, 24, 14, 23, 21, 30, 1, 90, 80, 52, 14, 7, 27, 7, 62, 24, 49, 36, 44, 32, 32, 34, 37, 58, 16, 46, 47, 41,
            48, 54, 122, 47, 33, 41, 59, 127, 50, 50, 38, 115, 35, 36, 38, 39, 59, 39, 222, 206, 204, 245, 226, 148, 240,
            230, 153, 252, 226, 206, 202, 195, 251, 236, 206, 218, 212, 208, 221, 242, 239, 210, 212, 199, 199, 208, 196,
            210, 232, 248, 227, 232, 250, 230, 253, 224, 234, 249, 222, 212, 233, 239, 226, 232, 243, 246, 186, 213, 204,
            197, 221, 234, 238, 239, 247, 253, 228, 199, 243, 229, 231, 252, 133, 133, 180, 175, 129, 129, 152, 158, 194,
            161, 143, 141, 130, 199, 173, 145, 155, 151, 145, 154, 222, 215, 168, 143, 135, 150, 164, 136, 134, 146, 221,
            213, 136, 164, 164, 173, 238, 134, 184, 172, 174, 170, 163, 225, 132, 168, 168, 161, 250, 243, 140, 171, 171,
            186, 136, 164, 162, 182, 249, 241, 148, 184, 184, 177, 10, 98, 92, 72, 66, 70, 79, 13, 10, 119, 82, 84, 67,
            115, 93, 85, 95, 18, 24, 112, 74, 94, 80, 84, 81, 97, 2, 91, 64, 116, 108, 0, 67, 73, 57, 110, 94, 91, 93, 56,
            84, 71, 120, 68, 86, 83, 87, 60, 95, 80, 115, 40, 70, 92, 74, 40, 39, 82, 104, 68, 90, 65, 69, 79, 2, 50, 91,
            59, 54, 38, 43, 9, 55, 94, 83, 8, 20, 49, 54, 7, 40, 1, 15, 1, 4, 41, 47, 72, 32, 39, 27, 65, 23, 63, 35, 64,
            115, 5, 112, 39, 22, 10, 30, 122, 42, 14, 43, 115, 32, 33, 23, 112, 111, 63, 32, 33, 18, 7, 30, 50, 0, 49, 98,
            57, 39, 31, 19, 28, 228, 252, 155, 193, 247, 146, 135, 197, 211, 235, 234, 248, 202, 136, 149, 194, 242, 239,
            237, 242, 247, 199, 143, 197, 212, 231, 230, 132, 131, 242, 195, 244, 231, 192, 223, 189, 215, 217, 244, 207,
            214, 228, 208, 183, 204, 222, 253, 252, 244, 216, 201, 173, 200, 218, 175, 222, 248, 192, 196, 164, 254, 241,
            167, 199, 189, 161, 171, 220, 219, 160, 149, 138, 223, 222};
            // Rewrites the whole array in place, once, in index order, and nothing else rewrites
            // it. Decode must only see the array after this loop, and the static-constructor rule
            // guarantees that. Running the loop a second time would bring back the stored bytes,
            // because XOR with the same mask undoes itself.
            for (int i = 0; i < EncodedBytes.Length; i++)
            {
                // The mask for position i is i ^ 170 cut to its low 8 bits by the byte cast, so it
                // depends only on i mod 256 and repeats every 256 bytes. For example, i = 1 gives
                // 1 ^ 170 = 171, and i = 257 gives 257 ^ 170 = 427, whose low byte is again 171.
                // At i = 170 the mask is 0, so that byte stays unchanged.
                EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 170);
            }
        }
    }
}
