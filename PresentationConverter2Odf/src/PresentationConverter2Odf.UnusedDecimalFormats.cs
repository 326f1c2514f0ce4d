/*
 * Registers XSLT decimal formatters with an XmlQueryRuntime on demand, one for each global-value
 * slot from 440 through 526, and caches the double each registration returns in that slot. Every
 * accessor follows the same path. It asks the runtime whether its slot is already computed, and
 * only if it is not, registers a formatter and stores the result. It then reads the slot back and
 * unboxes it as a double. The runtime passed in is the only shared state, so the first call on a
 * given runtime does the registration and later calls on that same runtime only read the cache.
 * All 87 accessors pass the same infinity text, NaN text and symbol characters, and differ only in
 * slot number and in the picture, which is "#.###", "#.##" or "#".
 */
#pragma warning disable 1591

using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;
using System.CodeDom.Compiler;
using System.Xml.Schema;
using System.Runtime.CompilerServices;


public static partial class PresentationConverter2Odf {

    // Begin global variable declarations.
    private static double yr(XmlQueryRuntime w) {
        // The computed check makes registration lazy and one-time per runtime. Without it, every
        // call would register another formatter and overwrite slot 440 with a fresh result.
        if ((w.IsGlobalComputed(440) == false)) {
            // RegisterDecimalFormatter returns a double, and the object cast boxes it because the
            // runtime stores globals as object. The picture "#.###" allows up to three fraction
            // digits and forces no integer digit, so 1.23456 would format as 1.235 and 0.5 as .5.
            w.SetGlobalValue(440, (object)w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        // This unbox to double works because the branch above stored a boxed double. Any other
        // type in slot 440 would throw InvalidCastException here.
        return (double)w.GetGlobalValue(440);
    }
    
    private static double ys(XmlQueryRuntime w) {
        // Slot 441 gets the same arguments as slot 440, yet it is registered separately. Identical
        // pictures are not merged, so each slot keeps its own result.
        if ((w.IsGlobalComputed(441) == false)) {
            // The arguments are identical to those of the previous accessor, which puts a second
            // "#.###" formatter in its own slot.
            w.SetGlobalValue(441, (object)w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(441);
    }
    
    private static double yt(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(442) == false)) {
            // This is the third consecutive "#.###" registration, in slot 442, with the same
            // infinity, NaN and symbol strings as the two before it.
            w.SetGlobalValue(442, (object)w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(442);
    }
    
    private static double yu(XmlQueryRuntime w) {
        // Slot 443 starts a long run of "#.##" pictures, which keep at most two fraction digits.
        // For example, 3.14159 would format as 3.14, and 2.5 as 2.5 with no padded zero.
        if ((w.IsGlobalComputed(443) == false)) {
            w.SetGlobalValue(443, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        // As in every accessor, the value read here is whatever the first call on this runtime
        // stored. Repeated calls return that same double without registering again.
        return (double)w.GetGlobalValue(443);
    }
    
    private static double yv(XmlQueryRuntime w) {
        // Slot 444 uses "#.##" as well. Only the slot number tells it apart from its neighbours.
        if ((w.IsGlobalComputed(444) == false)) {
            w.SetGlobalValue(444, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(444);
    }
    
    private static double yw(XmlQueryRuntime w) {
        // The check-then-set on slot 445 is not guarded against concurrent callers. Two threads
        // sharing one runtime could both see the slot as uncomputed and both register.
        if ((w.IsGlobalComputed(445) == false)) {
            w.SetGlobalValue(445, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(445);
    }
    
    private static double yx(XmlQueryRuntime w) {
        // Slot 446 repeats the two-decimal picture. The symbol string ".,%‰0#;-" is passed
        // unchanged in every accessor.
        if ((w.IsGlobalComputed(446) == false)) {
            w.SetGlobalValue(446, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(446);
    }
    
    private static double yy(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(447) == false)) {
            w.SetGlobalValue(447, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(447);
    }
    
    private static double yz(XmlQueryRuntime w) {
        // Slot 448 again uses "#.##". The infinity and NaN texts are passed explicitly rather than
        // left empty.
        if ((w.IsGlobalComputed(448) == false)) {
            w.SetGlobalValue(448, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(448);
    }
    
    private static double za(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(449) == false)) {
            w.SetGlobalValue(449, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(449);
    }
    
    private static double zb(XmlQueryRuntime w) {
        // Slot 450 continues the "#.##" run. Each method hard-codes its slot number in all three
        // runtime calls, so changing one number alone would split the check, the store and the
        // read across different slots.
        if ((w.IsGlobalComputed(450) == false)) {
            w.SetGlobalValue(450, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(450);
    }
    
    private static double zc(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(451) == false)) {
            w.SetGlobalValue(451, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(451);
    }
    
    private static double zd(XmlQueryRuntime w) {
        // Slot 452 has the same shape. IsGlobalComputed is consulted before SetGlobalValue so that
        // an existing cached value is never replaced.
        if ((w.IsGlobalComputed(452) == false)) {
            w.SetGlobalValue(452, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(452);
    }
    
    private static double ze(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(453) == false)) {
            w.SetGlobalValue(453, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(453);
    }
    
    private static double zf(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(454) == false)) {
            w.SetGlobalValue(454, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(454);
    }
    
    private static double zg(XmlQueryRuntime w) {
        // Slot 455 continues the two-decimal run that began at slot 443.
        if ((w.IsGlobalComputed(455) == false)) {
            w.SetGlobalValue(455, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(455);
    }
    
    private static double zh(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(456) == false)) {
            w.SetGlobalValue(456, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(456);
    }
    
    private static double zi(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(457) == false)) {
            w.SetGlobalValue(457, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(457);
    }
    
    private static double zj(XmlQueryRuntime w) {
        // Slot 458 still uses "#.##". Slots 443 through 472 all use this picture.
        if ((w.IsGlobalComputed(458) == false)) {
            w.SetGlobalValue(458, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(458);
    }
    
    private static double zk(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(459) == false)) {
            w.SetGlobalValue(459, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(459);
    }
    
    private static double zl(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(460) == false)) {
            w.SetGlobalValue(460, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(460);
    }
    
    private static double zm(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(461) == false)) {
            w.SetGlobalValue(461, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(461);
    }
    
    private static double zn(XmlQueryRuntime w) {
        // Slot 462 uses "#.##". The return type double matches the value RegisterDecimalFormatter
        // hands back, so no conversion is needed beyond boxing and unboxing.
        if ((w.IsGlobalComputed(462) == false)) {
            w.SetGlobalValue(462, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(462);
    }
    
    private static double zo(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(463) == false)) {
            w.SetGlobalValue(463, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(463);
    }
    
    private static double zp(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(464) == false)) {
            w.SetGlobalValue(464, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(464);
    }
    
    private static double zq(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(465) == false)) {
            w.SetGlobalValue(465, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(465);
    }
    
    private static double zr(XmlQueryRuntime w) {
        // Slot 466 uses the two-decimal picture again, with the same lazy check.
        if ((w.IsGlobalComputed(466) == false)) {
            w.SetGlobalValue(466, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(466);
    }
    
    private static double zs(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(467) == false)) {
            w.SetGlobalValue(467, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(467);
    }
    
    private static double zt(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(468) == false)) {
            w.SetGlobalValue(468, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(468);
    }
    
    private static double zu(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(469) == false)) {
            w.SetGlobalValue(469, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(469);
    }
    
    private static double zv(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(470) == false)) {
            w.SetGlobalValue(470, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(470);
    }
    
    private static double zw(XmlQueryRuntime w) {
        // Slot 471 is the second-to-last in the first "#.##" run, which ends at slot 472.
        if ((w.IsGlobalComputed(471) == false)) {
            w.SetGlobalValue(471, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(471);
    }
    
    private static double zx(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(472) == false)) {
            w.SetGlobalValue(472, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(472);
    }
    
    private static double zy(XmlQueryRuntime w) {
        // Slot 473 uses the picture "#", which has no decimal point and keeps no fraction digits,
        // so 2.7 would format as 3. From here on, groups mostly start with a "#" slot followed by
        // a "#.###" slot.
        if ((w.IsGlobalComputed(473) == false)) {
            w.SetGlobalValue(473, (object)w.XsltFunctions.RegisterDecimalFormatter("#", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(473);
    }
    
    private static double zz(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(474) == false)) {
            // Slot 474 returns to three fraction digits, following the integer-only slot before
            // it. This completes the first "#", then "#.###" pair.
            w.SetGlobalValue(474, (object)w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(474);
    }
    
    private static double aaa(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(475) == false)) {
            // Slots 475 to 477 use "#.##" before the next integer-only slot.
            w.SetGlobalValue(475, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(475);
    }
    
    private static double aab(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(476) == false)) {
            w.SetGlobalValue(476, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(476);
    }
    
    private static double aac(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(477) == false)) {
            w.SetGlobalValue(477, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(477);
    }
    
    private static double aad(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(478) == false)) {
            // Slot 478 is integer-only again and starts the next group: "#" here, "#.###" in slot
            // 479, then "#.##" through slot 484.
            w.SetGlobalValue(478, (object)w.XsltFunctions.RegisterDecimalFormatter("#", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(478);
    }
    
    private static double aae(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(479) == false)) {
            // The three-decimal picture in slot 479 would show 0.1254 as .125, since "#" before
            // the point forces no leading zero.
            w.SetGlobalValue(479, (object)w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(479);
    }
    
    private static double aaf(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(480) == false)) {
            w.SetGlobalValue(480, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(480);
    }
    
    private static double aag(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(481) == false)) {
            // Slot 481 sits in the middle of a five-slot "#.##" run, slots 480 to 484.
            w.SetGlobalValue(481, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(481);
    }
    
    private static double aah(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(482) == false)) {
            w.SetGlobalValue(482, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(482);
    }
    
    private static double aai(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(483) == false)) {
            w.SetGlobalValue(483, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(483);
    }
    
    private static double aaj(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(484) == false)) {
            w.SetGlobalValue(484, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(484);
    }
    
    private static double aak(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(485) == false)) {
            // Slot 485 begins another group with the integer-only picture "#". Slot 486 uses
            // "#.###", and slots 487 to 491 use "#.##".
            w.SetGlobalValue(485, (object)w.XsltFunctions.RegisterDecimalFormatter("#", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(485);
    }
    
    private static double aal(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(486) == false)) {
            // Slot 486 registers the three-decimal picture, completing the "#", then "#.###" pair
            // of this group.
            w.SetGlobalValue(486, (object)w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(486);
    }
    
    private static double aam(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(487) == false)) {
            w.SetGlobalValue(487, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(487);
    }
    
    private static double aan(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(488) == false)) {
            w.SetGlobalValue(488, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(488);
    }
    
    private static double aao(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(489) == false)) {
            // Slot 489 continues the "#.##" stretch of the current group.
            w.SetGlobalValue(489, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(489);
    }
    
    private static double aap(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(490) == false)) {
            w.SetGlobalValue(490, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(490);
    }
    
    private static double aaq(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(491) == false)) {
            w.SetGlobalValue(491, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(491);
    }
    
    private static double aar(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(492) == false)) {
            // Slot 492 starts the next group with "#". Slot 493 uses "#.###", and slots 494 to 498
            // use "#.##".
            w.SetGlobalValue(492, (object)w.XsltFunctions.RegisterDecimalFormatter("#", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(492);
    }
    
    private static double aas(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(493) == false)) {
            // Slot 493 is the three-decimal member of the current group.
            w.SetGlobalValue(493, (object)w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(493);
    }
    
    private static double aat(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(494) == false)) {
            w.SetGlobalValue(494, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(494);
    }
    
    private static double aau(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(495) == false)) {
            w.SetGlobalValue(495, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(495);
    }
    
    private static double aav(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(496) == false)) {
            // Slot 496 uses "#.##", following the same cached-read pattern.
            w.SetGlobalValue(496, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(496);
    }
    
    private static double aaw(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(497) == false)) {
            w.SetGlobalValue(497, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(497);
    }
    
    private static double aax(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(498) == false)) {
            w.SetGlobalValue(498, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(498);
    }
    
    private static double aay(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(499) == false)) {
            // Slot 499 opens another group with the integer-only picture. Slot 500 uses "#.###",
            // and slots 501 to 505 use "#.##".
            w.SetGlobalValue(499, (object)w.XsltFunctions.RegisterDecimalFormatter("#", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(499);
    }
    
    private static double aaz(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(500) == false)) {
            // The three-decimal picture again, in slot 500.
            w.SetGlobalValue(500, (object)w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(500);
    }
    
    private static double aba(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(501) == false)) {
            w.SetGlobalValue(501, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(501);
    }
    
    private static double abb(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(502) == false)) {
            w.SetGlobalValue(502, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(502);
    }
    
    private static double abc(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(503) == false)) {
            // Slot 503 is part of the two-decimal run from slot 501 to slot 505.
            w.SetGlobalValue(503, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(503);
    }
    
    private static double abd(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(504) == false)) {
            w.SetGlobalValue(504, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(504);
    }
    
    private static double abe(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(505) == false)) {
            w.SetGlobalValue(505, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(505);
    }
    
    private static double abf(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(506) == false)) {
            // Slot 506 starts the longest group. After "#" here and "#.###" in slot 507, the group
            // continues with "#.##" in slots 508 to 512, "#.###" in slots 513 to 515, and "#.##"
            // in slots 516 to 520.
            w.SetGlobalValue(506, (object)w.XsltFunctions.RegisterDecimalFormatter("#", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(506);
    }
    
    private static double abg(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(507) == false)) {
            // Slot 507 uses three fraction digits, directly after the integer-only slot.
            w.SetGlobalValue(507, (object)w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(507);
    }
    
    private static double abh(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(508) == false)) {
            w.SetGlobalValue(508, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(508);
    }
    
    private static double abi(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(509) == false)) {
            w.SetGlobalValue(509, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(509);
    }
    
    private static double abj(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(510) == false)) {
            // Slot 510 continues the two-decimal run that ends at slot 512.
            w.SetGlobalValue(510, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(510);
    }
    
    private static double abk(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(511) == false)) {
            w.SetGlobalValue(511, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(511);
    }
    
    private static double abl(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(512) == false)) {
            w.SetGlobalValue(512, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(512);
    }
    
    private static double abm(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(513) == false)) {
            // Slot 513 begins three consecutive "#.###" registrations, slots 513 to 515, inside
            // the same group.
            w.SetGlobalValue(513, (object)w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(513);
    }
    
    private static double abn(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(514) == false)) {
            w.SetGlobalValue(514, (object)w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(514);
    }
    
    private static double abo(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(515) == false)) {
            // Slot 515 is the last of the three-decimal run. The picture drops back to "#.##" in
            // the next slot.
            w.SetGlobalValue(515, (object)w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(515);
    }
    
    private static double abp(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(516) == false)) {
            w.SetGlobalValue(516, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(516);
    }
    
    private static double abq(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(517) == false)) {
            w.SetGlobalValue(517, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(517);
    }
    
    private static double abr(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(518) == false)) {
            // Slot 518 is inside the two-decimal run from slot 516 to slot 520.
            w.SetGlobalValue(518, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(518);
    }
    
    private static double abs(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(519) == false)) {
            w.SetGlobalValue(519, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(519);
    }
    
    private static double abt(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(520) == false)) {
            w.SetGlobalValue(520, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(520);
    }
    
    private static double abu(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(521) == false)) {
            // Slot 521 begins the final group with "#". Slot 522 uses "#.###", and slots 523 to
            // 526 use "#.##".
            w.SetGlobalValue(521, (object)w.XsltFunctions.RegisterDecimalFormatter("#", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(521);
    }
    
    private static double abv(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(522) == false)) {
            // Slot 522 registers the final three-decimal formatter.
            w.SetGlobalValue(522, (object)w.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(522);
    }
    
    private static double abw(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(523) == false)) {
            w.SetGlobalValue(523, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(523);
    }
    
    private static double abx(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(524) == false)) {
            w.SetGlobalValue(524, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(524);
    }
    
    private static double aby(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(525) == false)) {
            // Slot 525 is the second-to-last "#.##" registration.
            w.SetGlobalValue(525, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)w.GetGlobalValue(525);
    }
    
    private static double abz(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(526) == false)) {
            // Slot 526 is the highest slot used here. Its value is cached and read back like every
            // other slot from 440 upward.
            w.SetGlobalValue(526, (object)w.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        // Like the other accessors, this method returns the cached double for its slot, which the
        // runtime keeps for as long as that runtime instance lives.
        return (double)w.GetGlobalValue(526);
    }
}

#pragma warning restore 1591
