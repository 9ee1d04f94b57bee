namespace UltraWave_Suite.Persistency.Model
{
	/// <summary>
	/// The persistency model tagging measurements with a specific marker narrative
	/// </summary>
	public class Narrative : DatabaseItem
    {
		#region frequent used constants and classes

		/// <summary>
		/// identifier of the narrative
		/// </summary>
		public int? m_id { get; set; }

        /// <summary>
        /// message to identify narrative   
        /// </summary>
        public string m_message { get; set; }


		/// <summary>
		/// narrative object contains the persistency type "Narrative"
		/// </summary>
		public static string className => "Narrative";
        #endregion 


        /// <summary>
        /// converts the object to a printable string
        /// </summary>
        public override string ToString()
		{
            // Own fields come first, followed by the DatabaseItem part of the text.
            return $"id {m_id}, message {m_message}, {base.ToString()}";

        }
        /// <summary>
        /// creates an instance of narrative
        /// </summary>
        public Narrative()
        {

        }

        /// <summary>
        /// creates an instance of Narrative by coping narrative values
        /// </summary>
        /// <param name="narrative">narrative  template</param>
        public Narrative(Narrative narrative) : base(narrative)
        {
            // The base fields are copied first through base(narrative). The message string is
            // shared, which is harmless because strings are immutable.
            m_id = narrative.m_id;
            m_message = narrative.m_message;

        }

    }
}
