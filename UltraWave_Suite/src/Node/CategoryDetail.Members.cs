namespace UltraWave_Suite.Node {
    /// <summary>
    /// Lubrication settings of the category, kept in the grease columns of
    /// tbl_mast_categorydetail. Null marks a setting that has not been given.
    /// </summary>
    public partial class CategoryDetail {
        public int? GreaseId { get; set; }
        public int? MaxGreaseQty { get; set; }
        public int? MaxGreaseShot { get; set; }
        public bool DelayActivated { get; set; }
        public int? GreaseQtyBeforeStart { get; set; }
        public int? NbShotBeforeStart { get; set; }
        public int? GreaseGunId { get; set; }
    }
}
