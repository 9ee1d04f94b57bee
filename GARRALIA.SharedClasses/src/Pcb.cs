/*
 * A plain data record for one circuit board. All fields are public and unchecked, and m_pcbId is
 * nullable so that an absent id can be told apart from 0.
 */
using GARRALIA.SharedClasses.Enums;
using System;

namespace GARRALIA.SharedClasses
{
    public class Pcb
    {
        #region Public Fields

        public PcbType m_pcbType;
        public int m_id;
        public int m_userId;
        public int m_issue;
        public long m_equipNr;
        public int m_pcbNr;
        public long? m_pcbId;
        public string m_pcbSerialId;
        public int m_batchNr;
        public int m_batchMonth;
        public int m_batchYear;
        public DateTime m_datetime;
        public Boolean m_active;
        public string m_comment;

        #endregion Public Fields
    }
}
