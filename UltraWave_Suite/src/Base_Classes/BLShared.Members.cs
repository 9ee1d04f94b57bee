namespace UltraWave_Suite.Base_Classes
{
    public static partial class BLShared
    {
        /// <summary>
        /// Database versions at which the category detail columns changed: p48 splits filter and
        /// mixer into mk1 and mk2 columns, p52 adds sensivity, volume and the grease columns.
        /// </summary>
        public static class ProgramVersions
        {
            public const UASVersions p48 = UASVersions.Update_CategoryDetails_Columns_2014December12;
            public const UASVersions p52 = UASVersions.Add_LubeCheckerPro_Management_2016May24;
        }

        /// <summary>
        /// Reserved like the rescue database name: no user database may take it.
        /// </summary>
        public static string DemoDatabaseName { get { return "DEMO"; } }
    }
}
