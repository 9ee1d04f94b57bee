/*
 * Defines numeric identifiers for devices, boards, sensors, prefixes and device families, some
 * numbered by position and some by explicit value. Enums numbered by position take their values
 * from member order, so inserting or reordering a member renumbers every member after it. The same
 * name can carry different numbers in different enums, and the same number can mean different
 * things in different enums. Converting between these enums must therefore go by name or an
 * explicit mapping, not by a cast.
 */
using GARRALIA.SharedClasses.Helpers;

namespace GARRALIA.SharedClasses.Enums
{
    /// <summary>
    /// Values follow declaration order from 0: GARRALIA270 is 0, GARRALIA340 is 9, LUBEChecker 11
    /// and AQUASCAT340 35. A stored number keeps its meaning only while no member is inserted
    /// before it.
    /// </summary>
    public enum DeviceType
    {
        GARRALIA270,
        BLOK,
        GARRALIA200,
        KMUS,
        GARRALIA270MK2,
        BLOKMK2,
        GARRALIA200MK2,
        KMUSMK2,
        /// <summary>
        /// Undefined sits in the middle, so it is 8 and not a default. default(DeviceType) is
        /// GARRALIA270.
        /// </summary>
        Undefined,
        GARRALIA340,
        SDTLUBExpert,

        #region MK2 QBox
        LUBEChecker,
        LEAKChecker,
        TIGHTChecker,
        TRAPChecker,
        TKSU10,
        TSONIC1,
        TSONIC9,
        HATCHecker,
        ULTRAChecker,
        RAPsodyBox,
        LEAKCheckerASML,
        TSONIC1ASML,
        TLGU10,
        #endregion

        SONAVU,
        VIGILANT,

        LUBExpertOnGuard,
        CRY2620,
        CRY2623,
        CRY2624,
        CRY8124,
        CRY8125,
        CRY2623M,
        LEAKCheckerDORDANOR,
        TSONIC1DORDANOR,
        AQUASCAT340
    }

    /// <summary>
    /// Explicit values are not in declaration order (BLOKATEX is 4, BLOK 5). The CONMONSense
    /// entries do not line up with SensorType: RSC001 is 16 here but 1 there, and RSC101 is 27 here
    /// but 10 there, so no fixed offset converts one to the other.
    /// </summary>
    public enum PcbType
    {
        UNKNOWN = 0,
        GARRALIA270 = 1,
        GARRALIA270ATEX = 2,
        BLOK = 5,
        BLOKATEX = 4,
        GARRALIA200MK2 = 6,
        GARRALIA200MK2ATEX = 7,
        GARRALIA270MK2 = 8,
        GARRALIA270MK2ATEX = 9,
        GARRALIA340 = 10,
        GARRALIA340ATEX = 11,
        TSONIC1 = 12,
        TSONIC9 = 13,
        CHECKER = 14,
        RAPSODYBOX = 15,

        CONMONSenseRSC001 = 16,
        CONMONSenseRSC002 = 17,
        CONMONSenseRSC003 = 18,
        CONMONSenseRSV001 = 19,
        CONMONSenseRSV002 = 20,
        CONMONSenseRSV003 = 21,
        CONMONSenseRSV011 = 22,
        CONMONSenseRSV012 = 23,
        CONMONSenseRSV013 = 24,

        SONAVU = 25,
        VIGILANT = 26,

        CONMONSenseRSC101 = 27,
        CONMONSenseRSC102 = 28,
        CONMONSenseRSC103 = 29,
        CONMONSenseRSV101 = 30,
        CONMONSenseRSV102 = 31,
        CONMONSenseRSV103 = 32,
        CONMONSenseRSV111 = 33,
        CONMONSenseRSV112 = 34,
        CONMONSenseRSV113 = 35,
        CONMONSenseRSIE001 = 36,
        CONMONSenseRSIE002 = 37,
        CONMONSenseRSIE003 = 38,
        CONMONSenseRSBT001 = 39,
        CONMONSenseRSBT002 = 40,
        CONMONSenseRSBT003 = 41,
        LUBExpertOnGuard = 42
    }

    /// <summary>
    /// Values are explicit and fall in several ranges. Every member ending in A sits one above its
    /// base name except GARRALIA270A: KMUS is 274 and KMUSA 275, but GARRALIA270 is 270 and
    /// GARRALIA270A is 273.
    /// </summary>
    public enum DevicePrefix
    {
        UNKNOWN = 0,
        GARRALIA270 = 270,
        GARRALIA270A = 273,
        KMUS = 274,
        KMUSA = 275,

        BLOK = 502,
        BLOKA = 503,
        GARRALIA200 = 504,
        GARRALIA200A = 505,

        GARRALIA270MK2 = 280,
        GARRALIA270MK2A = 281,
        KMUSMK2 = 282,
        KMUSMK2A = 283,

        BLOKMK2 = 527,
        BLOKMK2A = 528,
        GARRALIA200MK2 = 529,
        GARRALIA200MK2A = 530,
        SDTLUBExpert = 531,

        GARRALIA340 = 284,

        LUBEChecker = 549,
        LEAKChecker = 550,
        TIGHTChecker = 551,
        TRAPChecker = 552,
        TKSU10 = 554,
        TSONIC1 = 543,
        TSONIC9 = 545,
        HATCHecker = 555,
        ULTRAChecker = 557,
        RapsodyBox = 430,
        LEAKCheckerASML = 562,
        TSONIC1ASML = 563,
        TLGU10 = 556,
        LEAKCheckerDORDANOR = 564,
        TSONIC1DORDANOR = 565
    }

    /// <summary>
    /// UNKNOWN is 0 and so the default; the numbered models run from 1 to 24 in declaration order,
    /// with the generic entry last at 25.
    /// </summary>
    public enum SensorType
    {
        UNKNOWN = 0,
        CONMONSenseRSC001 = 1,
        CONMONSenseRSC002 = 2,
        CONMONSenseRSC003 = 3,
        CONMONSenseRSV001 = 4,
        CONMONSenseRSV002 = 5,
        CONMONSenseRSV003 = 6,
        CONMONSenseRSV011 = 7,
        CONMONSenseRSV012 = 8,
        CONMONSenseRSV013 = 9,

        CONMONSenseRSC101 = 10,
        CONMONSenseRSC102 = 11,
        CONMONSenseRSC103 = 12,
        CONMONSenseRSV101 = 13,
        CONMONSenseRSV102 = 14,
        CONMONSenseRSV103 = 15,
        CONMONSenseRSV111 = 16,
        CONMONSenseRSV112 = 17,
        CONMONSenseRSV113 = 18,
        CONMONSenseRSIE001 = 19,
        CONMONSenseRSIE002 = 20,
        CONMONSenseRSIE003 = 21,
        CONMONSenseRSBT001 = 22,
        CONMONSenseRSBT002 = 23,
        CONMONSenseRSBT003 = 24,
        CONMONSense = 25, // Generic
    }

    /// <summary>
    /// Has no zero member, so default(SensorPrefix) has no name. Its numbers overlap DevicePrefix:
    /// 564 is CONMONSenseRSV011 here but LEAKCheckerDORDANOR there, and 565 is CONMONSenseRSC002
    /// here but TSONIC1DORDANOR there. A bare prefix number only has a meaning together with the
    /// enum it is read as.
    /// </summary>
    public enum SensorPrefix
    {
        CONMONSenseRSC001 = 561,
        CONMONSenseRSC002 = 565,
        CONMONSenseRSC003 = 566,
        CONMONSenseRSV001 = 569,
        CONMONSenseRSV002 = 570,
        CONMONSenseRSV003 = 571,
        CONMONSenseRSV011 = 564,
        CONMONSenseRSV012 = 567,
        CONMONSenseRSV013 = 568,

        CONMONSenseRSC101 = 573,
        CONMONSenseRSC102 = 574,
        CONMONSenseRSC103 = 575,
        CONMONSenseRSV101 = 576,
        CONMONSenseRSV102 = 577,
        CONMONSenseRSV103 = 578,
        CONMONSenseRSV111 = 579,
        CONMONSenseRSV112 = 580,
        CONMONSenseRSV113 = 581,
        CONMONSenseRSIE001 = 582,
        CONMONSenseRSIE002 = 583,
        CONMONSenseRSIE003 = 584,
        CONMONSenseRSBT001 = 585,
        CONMONSenseRSBT002 = 586,
        CONMONSenseRSBT003 = 587
    }

    /// <summary>
    /// Several names share one value, e.g. GARRALIA200MK2, BLOKMK2 and LUBEXPERT are all 525. A
    /// numeric prefix therefore cannot tell those boards apart, and ToString() or a switch on the
    /// value gives only one of the names.
    /// </summary>
    public enum PcbPrefix
    {
        GARRALIA270 = 271,
        GARRALIA270_ATEX = 272,
        GARRALIA270MK2 = 276,
        GARRALIA270MK2_ATEX = 277,

        /// <summary>
        /// The same sharing holds for 501, 507, 508 and 526, each naming both a GARRALIA200 and a
        /// BLOK variant.
        /// </summary>
        GARRALIA200_ATEX = 501,
        BLOK_ATEX = 501,
        GARRALIA200_PSEUDO_NOT_ATEX = 507,
        BLOK_PSEUDO_NOT_ATEX = 507,
        GARRALIA200 = 508,
        BLOK = 508,
        GARRALIA200MK2 = 525,
        BLOKMK2 = 525,
        LUBEXPERT = 525,
        GARRALIA200MK2_ATEX = 526,
        BLOKMK2_ATEX = 526
    }

    /// <summary>
    /// Its single member is 0, so default(GARRALIA340DeviceMode) is TANKTEST_MODE.
    /// </summary>
    public enum GARRALIA340DeviceMode
    {
        TANKTEST_MODE
    }

    /// <summary>
    /// Values run 0 to 4 in declaration order; GARRALIA200 is 0 and therefore the default.
    /// </summary>
    public enum GARRALIA2xxDeviceType
    {
        GARRALIA200,
        GARRALIA270,
        GARRALIA_LUBE_EXPERT,
        GARRALIA2xx_MK1,
        GARRALIA2xx_MK2
    }

    /// <summary>
    /// NoDevice (0) and NONE (13) are separate values, so a check for one does not match the other;
    /// GARRALIA270MK1 is 14.
    /// </summary>
    public enum DeviceFamilyType
    {
        NoDevice,
        GARRALIA2xx,
        GARRALIA340,
        RAPSODYBOX,
        CHECKER,
        TSONIC1,
        TSONIC9,

        SONAVU,
        VIGILANT,

        SINUTEST,
        CONMONSense,
        LUBExpertOnGuard,
        CRYSOUND,

        NONE,
        GARRALIA270MK1
    }
}
