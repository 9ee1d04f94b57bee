namespace UltraWave_Suite {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class MainStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MainStrings() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UltraWave_Suite.MainStrings", typeof(MainStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string crystalReport_caption {
            get {
                return ResourceManager.GetString("crystalReport_caption", resourceCulture);
            }
        }
        
        internal static string crystalReport_msg {
            get {
                return ResourceManager.GetString("crystalReport_msg", resourceCulture);
            }
        }

        internal static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        internal static string String2 {
            get {
                return ResourceManager.GetString("String2", resourceCulture);
            }
        }
        
        internal static string String3 {
            get {
                return ResourceManager.GetString("String3", resourceCulture);
            }
        }
        
        internal static string String4 {
            get {
                return ResourceManager.GetString("String4", resourceCulture);
            }
        }
        
        internal static string String5 {
            get {
                return ResourceManager.GetString("String5", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_BitsPerSample {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_BitsPerSample", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_CrestFactor {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_CrestFactor", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_InstrumentLCDateTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_InstrumentLCDateTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_InstrumentSerial {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_InstrumentSerial", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_IsMannual {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_IsMannual", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_LengthInSeconds {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_LengthInSeconds", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_MeasuredPrimeValue {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_MeasuredPrimeValue", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_MeasuredRealPeak {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_MeasuredRealPeak", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_MeasurementDate {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_MeasurementDate", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_MeasurementTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_MeasurementTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_MixerFrequency {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_MixerFrequency", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_NoOfSamples {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_NoOfSamples", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_OperatorName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_OperatorName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_ResonantFrequency {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_ResonantFrequency", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_SampleRate {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_SampleRate", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_SensorLCDateTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_SensorLCDateTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_SensorName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_SensorName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_SensorSerial {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_SensorSerial", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_SoftID {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_SoftID", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_Speed {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_Speed", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_WaveFileName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_AcceleroDynamicMeasureViewList_WaveFileName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullAcceleroViewList_AlarmIcon {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullAcceleroViewList_AlarmIcon", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullAcceleroViewList_AlarmLevelName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullAcceleroViewList_AlarmLevelName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullAcceleroViewList_CrestFactor {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullAcceleroViewList_CrestFactor", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullAcceleroViewList_InstrumentLCDateTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullAcceleroViewList_InstrumentLCDateTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullAcceleroViewList_InstrumentSerial {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullAcceleroViewList_InstrumentSerial", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullAcceleroViewList_IsMannual {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullAcceleroViewList_IsMannual", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullAcceleroViewList_MeasuredPrimeValue {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullAcceleroViewList_MeasuredPrimeValue", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullAcceleroViewList_MeasuredRealPeak {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullAcceleroViewList_MeasuredRealPeak", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullAcceleroViewList_MeasurementDate {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullAcceleroViewList_MeasurementDate", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullAcceleroViewList_MeasurementTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullAcceleroViewList_MeasurementTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullAcceleroViewList_MixerFrequency {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullAcceleroViewList_MixerFrequency", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullAcceleroViewList_OperatorName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullAcceleroViewList_OperatorName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullAcceleroViewList_Recordtime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullAcceleroViewList_Recordtime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullAcceleroViewList_ResonantFrequency {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullAcceleroViewList_ResonantFrequency", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullAcceleroViewList_SensorLCDateTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullAcceleroViewList_SensorLCDateTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullAcceleroViewList_SensorName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullAcceleroViewList_SensorName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullAcceleroViewList_SensorSerial {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullAcceleroViewList_SensorSerial", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullAcceleroViewList_SoftID {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullAcceleroViewList_SoftID", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullAcceleroViewList_Speed {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullAcceleroViewList_Speed", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullHumidityViewList_AlarmIcon {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullHumidityViewList_AlarmIcon", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullHumidityViewList_AlarmLevelName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullHumidityViewList_AlarmLevelName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullHumidityViewList_DewPointValue {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullHumidityViewList_DewPointValue", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullHumidityViewList_InstrumentLCDateTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullHumidityViewList_InstrumentLCDateTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullHumidityViewList_InstrumentSerial {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullHumidityViewList_InstrumentSerial", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullHumidityViewList_IsMannual {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullHumidityViewList_IsMannual", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullHumidityViewList_MeasuredPrimeValue {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullHumidityViewList_MeasuredPrimeValue", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullHumidityViewList_MeasuredRelativeHumidityValue {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullHumidityViewList_MeasuredRelativeHumidityValue", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullHumidityViewList_MeasurementDate {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullHumidityViewList_MeasurementDate", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullHumidityViewList_MeasurementTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullHumidityViewList_MeasurementTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullHumidityViewList_OperatorName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullHumidityViewList_OperatorName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullHumidityViewList_SensorLCDateTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullHumidityViewList_SensorLCDateTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullHumidityViewList_SensorName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullHumidityViewList_SensorName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullHumidityViewList_SensorSerial {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullHumidityViewList_SensorSerial", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullHumidityViewList_SoftID {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullHumidityViewList_SoftID", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullMeasureViewList_AlarmIcon {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullMeasureViewList_AlarmIcon", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullMeasureViewList_AlarmLevelName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullMeasureViewList_AlarmLevelName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullMeasureViewList_CrestFactor {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullMeasureViewList_CrestFactor", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullMeasureViewList_InstrumentLCDateTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullMeasureViewList_InstrumentLCDateTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullMeasureViewList_InstrumentSerial {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullMeasureViewList_InstrumentSerial", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullMeasureViewList_IsMannual {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullMeasureViewList_IsMannual", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullMeasureViewList_MeasuredPeak {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullMeasureViewList_MeasuredPeak", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullMeasureViewList_MeasuredPrimeValue {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullMeasureViewList_MeasuredPrimeValue", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullMeasureViewList_MeasuredRealPeak {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullMeasureViewList_MeasuredRealPeak", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullMeasureViewList_MeasurementDate {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullMeasureViewList_MeasurementDate", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullMeasureViewList_MeasurementTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullMeasureViewList_MeasurementTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullMeasureViewList_MixerFrequency {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullMeasureViewList_MixerFrequency", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullMeasureViewList_OperatorName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullMeasureViewList_OperatorName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullMeasureViewList_Recordtime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullMeasureViewList_Recordtime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullMeasureViewList_ResonantFrequency {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullMeasureViewList_ResonantFrequency", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullMeasureViewList_SensorLCDateTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullMeasureViewList_SensorLCDateTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullMeasureViewList_SensorName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullMeasureViewList_SensorName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullMeasureViewList_SensorSerial {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullMeasureViewList_SensorSerial", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_BasicFullMeasureViewList_SoftID {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_BasicFullMeasureViewList_SoftID", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_ExtMeasureViewList_BitsPerSample {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_ExtMeasureViewList_BitsPerSample", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_ExtMeasureViewList_CrestFactor {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_ExtMeasureViewList_CrestFactor", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_ExtMeasureViewList_InstrumentLCDateTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_ExtMeasureViewList_InstrumentLCDateTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_ExtMeasureViewList_InstrumentSerial {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_ExtMeasureViewList_InstrumentSerial", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_ExtMeasureViewList_IsMannual {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_ExtMeasureViewList_IsMannual", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_ExtMeasureViewList_LengthInSeconds {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_ExtMeasureViewList_LengthInSeconds", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_ExtMeasureViewList_MeasuredPeak {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_ExtMeasureViewList_MeasuredPeak", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_ExtMeasureViewList_MeasuredPrimeValue {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_ExtMeasureViewList_MeasuredPrimeValue", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_ExtMeasureViewList_MeasuredRealPeak {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_ExtMeasureViewList_MeasuredRealPeak", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_ExtMeasureViewList_MeasurementDate {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_ExtMeasureViewList_MeasurementDate", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_ExtMeasureViewList_MeasurementTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_ExtMeasureViewList_MeasurementTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_ExtMeasureViewList_MixerFrequency {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_ExtMeasureViewList_MixerFrequency", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_ExtMeasureViewList_NoOfSamples {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_ExtMeasureViewList_NoOfSamples", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_ExtMeasureViewList_OperatorName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_ExtMeasureViewList_OperatorName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_ExtMeasureViewList_ResonantFrequency {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_ExtMeasureViewList_ResonantFrequency", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_ExtMeasureViewList_SampleRate {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_ExtMeasureViewList_SampleRate", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_ExtMeasureViewList_SensorLCDateTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_ExtMeasureViewList_SensorLCDateTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_ExtMeasureViewList_SensorName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_ExtMeasureViewList_SensorName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_ExtMeasureViewList_SensorSerial {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_ExtMeasureViewList_SensorSerial", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_ExtMeasureViewList_SoftID {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_ExtMeasureViewList_SoftID", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_ExtMeasureViewList_WaveFileName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_ExtMeasureViewList_WaveFileName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_AlarmIcon {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_AlarmIcon", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_AlarmLevelName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_AlarmLevelName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_CrestFactor {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_CrestFactor", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_GreaseQty {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_GreaseQty", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_GreaseType {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_GreaseType", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_InstrumentLCDateTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_InstrumentLCDateTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_InstrumentSerial {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_InstrumentSerial", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_IsMannual {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_IsMannual", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_LubeAlarmIcon {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_LubeAlarmIcon", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_LubeAlarmLevelName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_LubeAlarmLevelName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_MeasuredPeak {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_MeasuredPeak", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_MeasuredPrimeValue {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_MeasuredPrimeValue", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_MeasuredRealPeak {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_MeasuredRealPeak", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_MeasurementDate {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_MeasurementDate", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_MeasurementTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_MeasurementTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_MixerFrequency {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_MixerFrequency", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_NbGreaseShot {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_NbGreaseShot", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_OperatorName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_OperatorName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_Recordtime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_Recordtime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_ResonantFrequency {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_ResonantFrequency", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_SensorLCDateTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_SensorLCDateTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_SensorName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_SensorName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_SensorSerial {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_SensorSerial", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_SoftID {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_LubeStaticFullMeasureViewList_SoftID", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_MeasureViewList_CategoryName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_MeasureViewList_CategoryName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_MFLFullViewList_AlarmIcon {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_MFLFullViewList_AlarmIcon", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_MFLFullViewList_AlarmLevelName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_MFLFullViewList_AlarmLevelName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_MFLFullViewList_InstrumentLCDateTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_MFLFullViewList_InstrumentLCDateTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_MFLFullViewList_InstrumentSerial {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_MFLFullViewList_InstrumentSerial", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_MFLFullViewList_IsMannual {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_MFLFullViewList_IsMannual", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_MFLFullViewList_MeasuredPrimeValue {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_MFLFullViewList_MeasuredPrimeValue", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_MFLFullViewList_MeasurementDate {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_MFLFullViewList_MeasurementDate", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_MFLFullViewList_MeasurementTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_MFLFullViewList_MeasurementTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_MFLFullViewList_OperatorName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_MFLFullViewList_OperatorName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_MFLFullViewList_SensorLCDateTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_MFLFullViewList_SensorLCDateTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_MFLFullViewList_SensorName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_MFLFullViewList_SensorName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_MFLFullViewList_SensorSerial {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_MFLFullViewList_SensorSerial", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_MFLFullViewList_SoftID {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_MFLFullViewList_SoftID", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_RPMFullViewList_AlarmIcon {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_RPMFullViewList_AlarmIcon", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_RPMFullViewList_AlarmLevelName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_RPMFullViewList_AlarmLevelName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_RPMFullViewList_InstrumentLCDateTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_RPMFullViewList_InstrumentLCDateTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_RPMFullViewList_InstrumentSerial {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_RPMFullViewList_InstrumentSerial", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_RPMFullViewList_IsMannual {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_RPMFullViewList_IsMannual", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_RPMFullViewList_MeasuredPrimeValue {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_RPMFullViewList_MeasuredPrimeValue", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_RPMFullViewList_MeasurementDate {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_RPMFullViewList_MeasurementDate", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_RPMFullViewList_MeasurementTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_RPMFullViewList_MeasurementTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_RPMFullViewList_OperatorName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_RPMFullViewList_OperatorName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_RPMFullViewList_SensorLCDateTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_RPMFullViewList_SensorLCDateTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_RPMFullViewList_SensorName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_RPMFullViewList_SensorName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_RPMFullViewList_SensorSerial {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_RPMFullViewList_SensorSerial", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_RPMFullViewList_SoftID {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_RPMFullViewList_SoftID", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_TemperatureFullViewList_AlarmIcon {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_TemperatureFullViewList_AlarmIcon", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_TemperatureFullViewList_AlarmLevelName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_TemperatureFullViewList_AlarmLevelName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_TemperatureFullViewList_Emissivity {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_TemperatureFullViewList_Emissivity", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_TemperatureFullViewList_InstrumentLCDateTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_TemperatureFullViewList_InstrumentLCDateTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_TemperatureFullViewList_InstrumentSerial {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_TemperatureFullViewList_InstrumentSerial", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_TemperatureFullViewList_IsMannual {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_TemperatureFullViewList_IsMannual", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_TemperatureFullViewList_MeasuredPrimeValue {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_TemperatureFullViewList_MeasuredPrimeValue", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_TemperatureFullViewList_MeasurementDate {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_TemperatureFullViewList_MeasurementDate", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_TemperatureFullViewList_MeasurementTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_TemperatureFullViewList_MeasurementTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_TemperatureFullViewList_OperatorName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_TemperatureFullViewList_OperatorName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_TemperatureFullViewList_SensorLCDateTime {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_TemperatureFullViewList_SensorLCDateTime", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_TemperatureFullViewList_SensorName {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_TemperatureFullViewList_SensorName", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_TemperatureFullViewList_SensorSerial {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_TemperatureFullViewList_SensorSerial", resourceCulture);
            }
        }
        
        internal static string ugMeasurementList_ColHdr_TemperatureFullViewList_SoftID {
            get {
                return ResourceManager.GetString("ugMeasurementList_ColHdr_TemperatureFullViewList_SoftID", resourceCulture);
            }
        }
        
        internal static string z_alerttooltip {
            get {
                return ResourceManager.GetString("z_alerttooltip", resourceCulture);
            }
        }
        
        internal static string z_capcheckforupdateconfirmation {
            get {
                return ResourceManager.GetString("z_capcheckforupdateconfirmation", resourceCulture);
            }
        }
        
        internal static string z_capcomplete {
            get {
                return ResourceManager.GetString("z_capcomplete", resourceCulture);
            }
        }
        
        internal static string z_capconfchglan {
            get {
                return ResourceManager.GetString("z_capconfchglan", resourceCulture);
            }
        }
        
        internal static string z_capdeletemeasure {
            get {
                return ResourceManager.GetString("z_capdeletemeasure", resourceCulture);
            }
        }
        
        internal static string z_capdemodatadone {
            get {
                return ResourceManager.GetString("z_capdemodatadone", resourceCulture);
            }
        }
        
        internal static string z_capdetachalarms {
            get {
                return ResourceManager.GetString("z_capdetachalarms", resourceCulture);
            }
        }
        
        internal static string z_capduplicatemeasure {
            get {
                return ResourceManager.GetString("z_capduplicatemeasure", resourceCulture);
            }
        }
        
        internal static string z_caperrreadingwave {
            get {
                return ResourceManager.GetString("z_caperrreadingwave", resourceCulture);
            }
        }
        
        internal static string z_capfirmwareerr {
            get {
                return ResourceManager.GetString("z_capfirmwareerr", resourceCulture);
            }
        }
        
        internal static string z_capinvalidpaste {
            get {
                return ResourceManager.GetString("z_capinvalidpaste", resourceCulture);
            }
        }
        
        internal static string z_capinvalidpastelevels {
            get {
                return ResourceManager.GetString("z_capinvalidpastelevels", resourceCulture);
            }
        }
        
        internal static string z_capinvlddragdrop {
            get {
                return ResourceManager.GetString("z_capinvlddragdrop", resourceCulture);
            }
        }
        
        internal static string z_capmainerror {
            get {
                return ResourceManager.GetString("z_capmainerror", resourceCulture);
            }
        }
        
        internal static string z_capMissingGreaseGun {
            get {
                return ResourceManager.GetString("z_capMissingGreaseGun", resourceCulture);
            }
        }
        
        internal static string z_capMissingLubricant {
            get {
                return ResourceManager.GetString("z_capMissingLubricant", resourceCulture);
            }
        }
        
        internal static string z_capnoattachwave {
            get {
                return ResourceManager.GetString("z_capnoattachwave", resourceCulture);
            }
        }
        
        internal static string z_capnoitemforsurvey {
            get {
                return ResourceManager.GetString("z_capnoitemforsurvey", resourceCulture);
            }
        }
        
        internal static string z_capnomeasures {
            get {
                return ResourceManager.GetString("z_capnomeasures", resourceCulture);
            }
        }
        
        internal static string z_capnomeasureselect {
            get {
                return ResourceManager.GetString("z_capnomeasureselect", resourceCulture);
            }
        }
        
        internal static string z_capreqdeveloplicense {
            get {
                return ResourceManager.GetString("z_capreqdeveloplicense", resourceCulture);
            }
        }
        
        internal static string z_caprestoredemodata {
            get {
                return ResourceManager.GetString("z_caprestoredemodata", resourceCulture);
            }
        }
        
        internal static string z_caprestrictedsensors {
            get {
                return ResourceManager.GetString("z_caprestrictedsensors", resourceCulture);
            }
        }
        
        internal static string z_capwarning {
            get {
                return ResourceManager.GetString("z_capwarning", resourceCulture);
            }
        }
        
        internal static string z_capwaveexport {
            get {
                return ResourceManager.GetString("z_capwaveexport", resourceCulture);
            }
        }
        
        internal static string z_dangertooltip {
            get {
                return ResourceManager.GetString("z_dangertooltip", resourceCulture);
            }
        }
        
        internal static string z_mnutxtnewitem {
            get {
                return ResourceManager.GetString("z_mnutxtnewitem", resourceCulture);
            }
        }
        
        internal static string z_msgcheckfordatabaseupdateconfirmation {
            get {
                return ResourceManager.GetString("z_msgcheckfordatabaseupdateconfirmation", resourceCulture);
            }
        }
        
        internal static string z_msgcheckforupdateconfirmation {
            get {
                return ResourceManager.GetString("z_msgcheckforupdateconfirmation", resourceCulture);
            }
        }
        
        internal static string z_msgconfchglan {
            get {
                return ResourceManager.GetString("z_msgconfchglan", resourceCulture);
            }
        }
        
        internal static string z_msgdatabaseserverupdate {
            get {
                return ResourceManager.GetString("z_msgdatabaseserverupdate", resourceCulture);
            }
        }
        
        internal static string z_msgdeletemeasure {
            get {
                return ResourceManager.GetString("z_msgdeletemeasure", resourceCulture);
            }
        }
        
        internal static string z_msgdemodatadone {
            get {
                return ResourceManager.GetString("z_msgdemodatadone", resourceCulture);
            }
        }
        
        internal static string z_msgdetachalarms {
            get {
                return ResourceManager.GetString("z_msgdetachalarms", resourceCulture);
            }
        }
        
        internal static string z_msgduplicatemeasure {
            get {
                return ResourceManager.GetString("z_msgduplicatemeasure", resourceCulture);
            }
        }
        
        internal static string z_msgerr270upload {
            get {
                return ResourceManager.GetString("z_msgerr270upload", resourceCulture);
            }
        }
        
        internal static string z_msgerrfirmwareupload {
            get {
                return ResourceManager.GetString("z_msgerrfirmwareupload", resourceCulture);
            }
        }
        
        internal static string z_msgerrreadingwave {
            get {
                return ResourceManager.GetString("z_msgerrreadingwave", resourceCulture);
            }
        }
        
        internal static string z_msgerruasupdate {
            get {
                return ResourceManager.GetString("z_msgerruasupdate", resourceCulture);
            }
        }
        
        internal static string z_msgfirmwareerr {
            get {
                return ResourceManager.GetString("z_msgfirmwareerr", resourceCulture);
            }
        }
        
        internal static string z_msgfullbackup {
            get {
                return ResourceManager.GetString("z_msgfullbackup", resourceCulture);
            }
        }
        
        internal static string z_msginvaliddragdrop {
            get {
                return ResourceManager.GetString("z_msginvaliddragdrop", resourceCulture);
            }
        }
        
        internal static string z_msginvalidpaste {
            get {
                return ResourceManager.GetString("z_msginvalidpaste", resourceCulture);
            }
        }
        
        internal static string z_msginvalidpastelevels {
            get {
                return ResourceManager.GetString("z_msginvalidpastelevels", resourceCulture);
            }
        }
        
        internal static string z_msginvlddragdropdifftype {
            get {
                return ResourceManager.GetString("z_msginvlddragdropdifftype", resourceCulture);
            }
        }
        
        internal static string z_msginvlddragdropsamenode {
            get {
                return ResourceManager.GetString("z_msginvlddragdropsamenode", resourceCulture);
            }
        }
        
        internal static string z_msginvlddragdropwrongnode {
            get {
                return ResourceManager.GetString("z_msginvlddragdropwrongnode", resourceCulture);
            }
        }
        
        internal static string z_msginvlddrgadropids {
            get {
                return ResourceManager.GetString("z_msginvlddrgadropids", resourceCulture);
            }
        }
        
        internal static string z_msginvldmeasurenodedrgadrop {
            get {
                return ResourceManager.GetString("z_msginvldmeasurenodedrgadrop", resourceCulture);
            }
        }
        
        internal static string z_msgmainerror {
            get {
                return ResourceManager.GetString("z_msgmainerror", resourceCulture);
            }
        }
        
        internal static string z_msgmeasurebackup {
            get {
                return ResourceManager.GetString("z_msgmeasurebackup", resourceCulture);
            }
        }
        
        internal static string z_msgMissingGreaseGun {
            get {
                return ResourceManager.GetString("z_msgMissingGreaseGun", resourceCulture);
            }
        }
        
        internal static string z_msgMissingGreaseGunNewSurvey {
            get {
                return ResourceManager.GetString("z_msgMissingGreaseGunNewSurvey", resourceCulture);
            }
        }
        
        internal static string z_msgMissingLubricant {
            get {
                return ResourceManager.GetString("z_msgMissingLubricant", resourceCulture);
            }
        }
        
        internal static string z_msgMissingLubricantNewSurvey {
            get {
                return ResourceManager.GetString("z_msgMissingLubricantNewSurvey", resourceCulture);
            }
        }
        
        internal static string z_msgnoattachwave {
            get {
                return ResourceManager.GetString("z_msgnoattachwave", resourceCulture);
            }
        }
        
        internal static string z_msgnodevice {
            get {
                return ResourceManager.GetString("z_msgnodevice", resourceCulture);
            }
        }
        
        internal static string z_msgnoitemforsurvey {
            get {
                return ResourceManager.GetString("z_msgnoitemforsurvey", resourceCulture);
            }
        }
        
        internal static string z_msgnomeasures {
            get {
                return ResourceManager.GetString("z_msgnomeasures", resourceCulture);
            }
        }
        
        internal static string z_msgnomeasureselect {
            get {
                return ResourceManager.GetString("z_msgnomeasureselect", resourceCulture);
            }
        }
        
        internal static string z_msgnoupdateavailable {
            get {
                return ResourceManager.GetString("z_msgnoupdateavailable", resourceCulture);
            }
        }
        
        internal static string z_msgonlymeasure {
            get {
                return ResourceManager.GetString("z_msgonlymeasure", resourceCulture);
            }
        }
        
        internal static string z_msgreqdeveloplicense {
            get {
                return ResourceManager.GetString("z_msgreqdeveloplicense", resourceCulture);
            }
        }
        
        internal static string z_msgrestoredemodata {
            get {
                return ResourceManager.GetString("z_msgrestoredemodata", resourceCulture);
            }
        }
        
        internal static string z_msgrestorefull {
            get {
                return ResourceManager.GetString("z_msgrestorefull", resourceCulture);
            }
        }
        
        internal static string z_msgrestoremeasure {
            get {
                return ResourceManager.GetString("z_msgrestoremeasure", resourceCulture);
            }
        }
        
        internal static string z_msgrestrictedsenors {
            get {
                return ResourceManager.GetString("z_msgrestrictedsenors", resourceCulture);
            }
        }
        
        internal static string z_msgsplashapplayout {
            get {
                return ResourceManager.GetString("z_msgsplashapplayout", resourceCulture);
            }
        }
        
        internal static string z_msgsplashloaddefault {
            get {
                return ResourceManager.GetString("z_msgsplashloaddefault", resourceCulture);
            }
        }
        
        internal static string z_msgsplashloadinterface {
            get {
                return ResourceManager.GetString("z_msgsplashloadinterface", resourceCulture);
            }
        }
        
        internal static string z_msgsplashloadlayout {
            get {
                return ResourceManager.GetString("z_msgsplashloadlayout", resourceCulture);
            }
        }
        
        internal static string z_msgsplashnewversion {
            get {
                return ResourceManager.GetString("z_msgsplashnewversion", resourceCulture);
            }
        }
        
        internal static string z_msgtreebackup {
            get {
                return ResourceManager.GetString("z_msgtreebackup", resourceCulture);
            }
        }
        
        internal static string z_msgtreerestore {
            get {
                return ResourceManager.GetString("z_msgtreerestore", resourceCulture);
            }
        }
        
        internal static string z_msgwaveexport {
            get {
                return ResourceManager.GetString("z_msgwaveexport", resourceCulture);
            }
        }
        
        internal static string z_tooltipfullmode {
            get {
                return ResourceManager.GetString("z_tooltipfullmode", resourceCulture);
            }
        }
        
        internal static string z_tooltipsdt170mode {
            get {
                return ResourceManager.GetString("z_tooltipsdt170mode", resourceCulture);
            }
        }
        
        internal static string z_txtdbserver {
            get {
                return ResourceManager.GetString("z_txtdbserver", resourceCulture);
            }
        }
        
        internal static string z_txtquickview {
            get {
                return ResourceManager.GetString("z_txtquickview", resourceCulture);
            }
        }
        
        internal static string z_uploadkeytxt {
            get {
                return ResourceManager.GetString("z_uploadkeytxt", resourceCulture);
            }
        }
        
        internal static string z_warningtooltip {
            get {
                return ResourceManager.GetString("z_warningtooltip", resourceCulture);
            }
        }
    }
}
