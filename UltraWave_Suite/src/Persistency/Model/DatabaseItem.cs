using System;

namespace UltraWave_Suite.Persistency.Model
{
	/// <summary>
	/// base class of database items
	/// </summary>
	public class DatabaseItem
	{
        /// <summary>
        /// The unique identifier of database item
        /// </summary>
        public Guid m_guid { get; set; }
		/// <summary>
		/// indicates if database item can be used 
		/// a "delete" operation sets "isActive" to false so that item is unusable 
		/// </summary>
        public bool? m_isActive { get; set; }


		/// <summary>
		/// creates an instance of database item
		/// </summary>
		public DatabaseItem()
		{

		}


		/// <summary>
		/// creates an instance of database item by coping database item values
		/// </summary>
		/// <param name="item">database item template</param>
		public DatabaseItem(DatabaseItem item)
		{
			// Copies the identity and the active flag by value; a null template throws
			// NullReferenceException.
			m_guid = item.m_guid;
			m_isActive = item.m_isActive;
		}


		/// <summary>
		/// converts the object to a printable string
		/// </summary>
		public override string ToString()
		{
			// A null m_isActive prints as empty text, not as false.
			return $"guid {m_guid}, isActive {m_isActive}";
		}
    }
}
