/*
 * A list of verification records with one combined conformity check. IsConform walks the records
 * in order and checks each against a standard or audio tolerance, chosen by its m_standardBand
 * flag. A record at input level 10 that fails gets a second try with the matching 10db tolerance,
 * and a pass on that try is logged as a warning instead of an error. After the first failure the
 * remaining records are skipped. A range check on an optional VGND value follows. Both texts are
 * reset at the start of each call.
 */
using System.Collections.Generic;

namespace GARRALIA.SharedClasses
{
    public class VerificationDataCollection : List<VerificationData>
    {
        private string m_ConformValidationError;
        private string m_ConformValidationWarning;

        /// <summary>
        /// Determines whether all verification data points are within the tolerances.
        /// </summary>
        /// <param name="_Tolerance">The tolerance.</param>
        public bool IsConform(float _Tolerance, int specificChannel, float? _VGND_0db, float _Tolerance10db, float _ToleranceAudio, float _ToleranceAudio10db)
        {
            bool isConform = true;
            this.ConformValidationError = string.Empty;
            this.ConformValidationWarning = string.Empty;
            foreach (var verificationData in this)
            {
                // Once a record fails, isConform stays false and this guard skips every later
                // record, so the error text names only that first failure.
                if (isConform)
                {
                    // An exact float comparison, so only a level stored as exactly 10 gets the
                    // second try.
                    if (verificationData.m_inputLevel == 10)
                    {
                        isConform = verificationData.IsConform(verificationData.m_standardBand ? _Tolerance : _ToleranceAudio);
                        if (!isConform)
                        {
                            // When this retry passes, the record still holds the message from the
                            // first attempt, because a passing IsConform does not clear it; the
                            // warning therefore quotes the original out-of-range reading.
                            isConform = verificationData.IsConform(verificationData.m_standardBand ? _Tolerance10db : _ToleranceAudio10db);
                            if (!isConform)
                                this.ConformValidationError += verificationData.ConformValidationError + " ";
                            else
                                this.ConformValidationWarning += verificationData.ConformValidationError + " Verification retry OK with tolerance of " + (verificationData.m_standardBand ? _Tolerance10db : _ToleranceAudio10db)+"db";
                        }
                    }
                    else
                    {
                        isConform = verificationData.IsConform(verificationData.m_standardBand ? _Tolerance : _ToleranceAudio);
                        if (!isConform)
                            this.ConformValidationError += verificationData.ConformValidationError + " ";
                    }
                }
            }

            // A null _VGND_0db passes: null != -1 is true, but null < 30 and null > 55 are both
            // false under lifted comparison. A value of -1 also skips the check. Otherwise 30 to
            // 55 inclusive passes, so 29.5 fails. This check runs even after a record has failed
            // and appends to the same error text.
            if (_VGND_0db != -1 && (_VGND_0db < 30 || _VGND_0db > 55))
            {
                isConform = false;
                this.ConformValidationError += string.Format("VGND_0db of {0} is outside the accepted range ({1}-{2}).", _VGND_0db, 30, 55);
            }

            return isConform;
        }

        public string ConformValidationError
        {
            get { return m_ConformValidationError; }
            set { m_ConformValidationError = value; }
        }
        public string ConformValidationWarning
        {
            get { return m_ConformValidationWarning; }
            set { m_ConformValidationWarning = value; }
        }

    }
}
