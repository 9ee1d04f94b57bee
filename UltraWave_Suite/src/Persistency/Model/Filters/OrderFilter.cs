namespace UltraWave_Suite.Persistency.Model.Filters
{
    /// <summary>
    /// provides order by information for a persistency object list
    /// </summary>
    public class OrderFilter
    {
        /// <summary>
        /// Set only in the constructor, so a filter's order never changes after creation.
        /// </summary>
        private OrderBy m_orderBy;
        /// <summary>
        /// ascending/descending ordered collection defines the following order
        /// </summary>
        public OrderBy p_order_By { get { return m_orderBy; } }



        /// <summary>
        /// constructor of order filter
        /// </summary>
        /// <param name="orderBy">indicates if list is ordered ascending/descending</param>
        public OrderFilter(OrderBy orderBy)
        {
            m_orderBy = orderBy;
        }

		/// <summary>
		/// converts the object to a printable string
		/// </summary>
		public override string ToString()
		{
            // Prints the OrderBy value through its own ToString.
            return $"orderBy {m_orderBy}";


		}
    }
}
