namespace UltraWave_Suite.ReadingsMatrix.Model
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class IndicatorMatrixStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal IndicatorMatrixStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UltraWave_Suite.ReadingsMatrix.Model.IndicatorMatrixStrings", typeof(IndicatorMatrixStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AccCF_txt {
            get {
                return ResourceManager.GetString("AccCF_txt", resourceCulture);
            }
        }
        
        internal static string AccPeak_txt {
            get {
                return ResourceManager.GetString("AccPeak_txt", resourceCulture);
            }
        }
        
        internal static string AccRMS_txt {
            get {
                return ResourceManager.GetString("AccRMS_txt", resourceCulture);
            }
        }
        
        internal static string DryTemp_txt {
            get {
                return ResourceManager.GetString("DryTemp_txt", resourceCulture);
            }
        }
        
        internal static string GreaseQty_txt {
            get {
                return ResourceManager.GetString("GreaseQty_txt", resourceCulture);
            }
        }
        
        internal static string MFL_txt {
            get {
                return ResourceManager.GetString("MFL_txt", resourceCulture);
            }
        }
        
        internal static string RelativeHumidity_txt {
            get {
                return ResourceManager.GetString("RelativeHumidity_txt", resourceCulture);
            }
        }
        
        internal static string RPM_txt {
            get {
                return ResourceManager.GetString("RPM_txt", resourceCulture);
            }
        }
        
        internal static string Temp_txt {
            get {
                return ResourceManager.GetString("Temp_txt", resourceCulture);
            }
        }
        
        internal static string USCF_txt {
            get {
                return ResourceManager.GetString("USCF_txt", resourceCulture);
            }
        }
        
        internal static string USMaxRMS_txt {
            get {
                return ResourceManager.GetString("USMaxRMS_txt", resourceCulture);
            }
        }
        
        internal static string USPeak_txt {
            get {
                return ResourceManager.GetString("USPeak_txt", resourceCulture);
            }
        }
        
        internal static string USRMS_txt {
            get {
                return ResourceManager.GetString("USRMS_txt", resourceCulture);
            }
        }
        
        internal static string VelRMS_txt {
            get {
                return ResourceManager.GetString("VelRMS_txt", resourceCulture);
            }
        }
    }
}
