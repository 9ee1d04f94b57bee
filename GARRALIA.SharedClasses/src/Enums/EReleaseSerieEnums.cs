/*
 * Numbers software products, update image kinds, log levels, frequency bands, warranty states and
 * extranet roles and groups. Enums with explicit values keep their numbers if members move; the
 * others are numbered by position from 0.
 */
namespace GARRALIA.SharedClasses.Enums
{
    /// <summary>
    /// Values are explicit with gaps, e.g. 2, 3, 6 and 9, so casting one of those gives an unnamed
    /// value rather than UNKNOWN.
    /// </summary>
    public enum SoftwareId
    {
        UNKNOWN = 0,

        UAS = 1,

        UPDATER = 4,

        DATADUMP = 5,

        SHERLOG = 7,

        TANKTESTREP = 8,

        UAS2 = 10,

        UASLITE = 11,

        DEVICECONTROLLER = 12,

        UAS4 = 13,

        UAS3 = 17,

        RAPSODYBOX = 29
    }

    /// <summary>
    /// Numbered by position: the two 38k4Hz bands are 0 and 1, so BandNkHz is N/10 + 2. For
    /// example, Band0kHz is 2, Band100kHz is 12 and Band200kHz is 22. The contact-sensor bands
    /// follow at 23 to 25, and BanddBA is 26.
    /// </summary>
    public enum GARRALIA170Band
    {
        BandInternal38k4Hz,

        BandExternal38k4Hz,

        Band0kHz,

        Band10kHz,

        Band20kHz,

        Band30kHz,

        Band40kHz,

        Band50kHz,

        Band60kHz,

        Band70kHz,

        Band80kHz,

        Band90kHz,

        Band100kHz,

        Band110kHz,

        Band120kHz,

        Band130kHz,

        Band140kHz,

        Band150kHz,

        Band160kHz,

        Band170kHz,

        Band180kHz,

        Band190kHz,

        Band200kHz,

        BandContactSensor0kHzSlowMec,

        BandContactSensor0kHzMec,

        BandContactSensor38k4Hz,

        BanddBA
    }

    /// <summary>
    /// Position gives Info 0 up to DATAFILE 7, and Verbose (4) sits above Error (3), so comparing
    /// values does not rank severity.
    /// </summary>
    public enum LogLevel
    {
        Info,

        Prompt,

        Warning,

        Error,

        Verbose,

        Success,

        OTHER,

        DATAFILE
    }

    public enum UpdateImageType
    {
        SOFTWARE,

        KERNEL,

        FPGA,

        FIRMWARE,

        WEBSERVICE,

        UBOOT,

        PROG,

        LIB,

        TAR,

        DB,

        SDTUP,

        UNKNOWN,

        GARRALIA340Image
    }

    public enum SoftwareCode
    {
        CALIB,

        DATADUMP,

        UAS,

        UPDATE,

        VIRTUAL,

        DEVICE2XX,

        SHERLOG,

        TANKTESTREP,

        TOOLMANAGEMENT,

        UAS2,

        UASLITE,

        RAPSODYBOX,

        GARRALIA340MAINBOARDTEST,

        UAS3,

        CONMONSENSETOOL,

        STATIONSUITE,

        LUBEXPERTONGUARDTOOL
    }

    public enum LifetimeWarrantyStatus
    {
        LW_UNDEFINED = 1,

        LW_12M = 2,

        LW_14M = 3,

        LW_18M = 4,

        LW_OUT = 5
    }

    public enum ExtranetCompanyRole
    {
        GARRALIA = 1,

        Dealer = 2,

        Agent = 3,

        Customer = 4
    }

    public enum ExtranetUserGroup
    {
        garralia_admin = 1,

        garralia_repair = 2,

        garralia_backoffice = 3,

        dealer_admin = 4,

        dealer_backoffice = 5,

        agent_admin = 6,

        agent_backoffice = 7,

        agent_calibration = 8,

        customer = 99
    }

    /// <summary>
    /// Code in this namespace resolves Environment to this enum rather than System.Environment, and
    /// code importing both namespaces must qualify the name.
    /// </summary>
    public enum Environment
    {
        PROD,

        TEST,

        DEV,

        dnd
    }
}
