/*
 * Holds equipment and board data as plain get/set properties with no logic or checks, so each
 * value is whatever the filling code assigns. Unset numbers read 0, unset strings read null, and
 * an unset LifetimeWarrantyStatus reads the value 0.
 */
using System;
using GARRALIA.SharedClasses.Enums;

namespace GARRALIA.SharedClasses
{
    /// <summary>
    /// Equipment and board details shared by own devices, third-party devices and boards looked up
    /// on the extranet.
    /// </summary>
    public class EquipmentInfo
    {
        #region Properties

        public long p_EquipmentNr { get; set; }
        public int p_ExtranetEquipmentId { get; set; }
        public int p_ExtranetAssignedCompanyId { get; set; }
        public long p_PcbId { get; set; }
        public string p_PcbSerialId { get; set; }
        public int p_PcbNr { get; set; }
        public int p_PcbIssue { get; set; }
        public int p_BatchNr { get; set; }
        public int p_BatchYear { get; set; }
        public int p_BatchMonth { get; set; }
        public string p_PcbComment { get; set; }
        public int p_FirmwareVersionNo { get; set; }
        public string p_EquipmentComment { get; set; }
        public string p_PoNo { get; set; }
        public int p_GARRALIAPoNo { get; set; }
        public bool p_Demo { get; set; }
        public LifetimeWarrantyStatus p_LifeTimeWarrantyStatus { get; set; }
        /// <summary>
        /// DateTime is a value type, so an unset calibration date reads DateTime.MinValue rather
        /// than null, and code cannot tell "unset" from that date.
        /// </summary>
        public DateTime p_CalibratedOn { get; set; }
        public DateTime p_CalibrationDueDate { get; set; }

        #endregion
    }
}
