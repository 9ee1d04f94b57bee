namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
    public partial class FrequencyDomainPanel
    {
        /// <summary>
        /// Which spectrum the panel shows. The value (GetHashCode) is stored with the peak
        /// comments, so None and VibrationVelocity keep the numbers of
        /// DomainGraphBusinessLogic.SpecialFFTFunction.
        /// </summary>
        public enum SpecialFFTFunction
        {
            None = 0,
            VibrationVelocity = 1,
            Acceleration = 2,
            VibrationAcceleration = 3
        }
    }
}
