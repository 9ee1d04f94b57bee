/*
 * Turns a schema code into display text by splitting it at its first underscore and swapping the
 * two parts, or returns a code without an underscore unchanged; the getter recomputes this on
 * every read.
 */
using System;
using Npgsql;
using UltraWave_Suite.Base_Classes.License;

namespace UltraWave_Suite.SystemConfig
{
    public class Schema
    {
        private string _Code = string.Empty;
        private string _Text = string.Empty;

        public string SchemaCode
        {
            get { return _Code; }
            set { _Code = value; }
        }

        public string SchemaText
        {
            get { return GetSchemaText(); }
            set { _Text = value; }
        }

        private string GetSchemaText()
        {
            string SchemaText = string.Empty;

            if (SchemaCode.IndexOf("_") >= 0)
            {
                // Despite its name, this is the text after the first underscore, so "A_B_C" gives
                // "B_C" here, "A" below and the result "B_C(A)".
                string Prefix = SchemaCode.Substring(SchemaCode.IndexOf("_") + 1);

                string Suffix = SchemaCode.Substring(0, SchemaCode.IndexOf("_"));

                // The comparison ignores case, so "X_Default" also takes this branch.
                if (Prefix.ToLower() == "default")
                {
                    // Only a leading part equal to the licensed serial number maps to the fixed
                    // name; for example, "X_Sales" skips this branch and yields "Sales(X)".
                    if (Suffix == LicenseLogic.p_SerialNumber)
                        SchemaText = "mydatafolder";
                    else
                        SchemaText = "datafolder(" + Suffix + ")";
                }
                else
                    SchemaText = Prefix + "(" + Suffix + ")";
            }
            else
                SchemaText = SchemaCode;

            return SchemaText;
        }
    }
}
