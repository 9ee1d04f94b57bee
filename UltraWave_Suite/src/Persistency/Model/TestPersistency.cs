namespace UltraWave_Suite.Persistency.Model
{
	/// <summary>
	/// The test persistency is used to test user functions with persistency
	/// </summary>
	public class TestPersistency : DatabaseItem
	{
		#region frequent used constants and classes

		/// <summary>
		/// test value integer
		/// </summary>
		public int? m_someInteger { get; set; }
		/// <summary>
		/// test value float
		/// </summary>
		public float? m_someFloat { get; set; }
		/// <summary>
		/// test value string
		/// </summary>
		public string m_someString { get; set; }


		/// <summary>
		/// test persistency object contains the persistency type "TestPersistency"
		/// </summary>
		public static string className => "TestPersistency";
		#endregion


		/// <summary>
		/// converts the object to a printable string
		/// </summary>
		public override string ToString()
		{
			// Null numbers print as empty text. The className value matches
			// typeof(TestPersistency).Name, the key its mapper is registered under, so either can
			// be passed to Get.
			return $"someInteger {m_someInteger}, someFloat {m_someFloat}, someString {m_someString}, {base.ToString()}";
		}
		/// <summary>
		/// creates an instance of test persistency
		/// </summary>
		public TestPersistency()
		{

		}

	}
}
