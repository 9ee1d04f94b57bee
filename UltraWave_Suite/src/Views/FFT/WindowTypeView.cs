/*
 * Holds a window-type entry with a nullable ID, a code and a name. The code and name start as
 * empty strings.
 */
using System;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Views.FFT
{
	public class WindowTypeView
	{
		private System.Nullable<int> _WindowTypeID;

		public WindowTypeView()
		{
		}
		
		public System.Nullable<int> WindowTypeID
		{
			get { return _WindowTypeID; }
			set { _WindowTypeID = value; }
		}


		private string _WindowTypeCode = string.Empty;

		public string WindowTypeCode
		{
			get { return _WindowTypeCode; }
			set { _WindowTypeCode = value; }
		}

		private string _WindowTypeName = string.Empty;

		public string WindowTypeName
		{
			get { return _WindowTypeName; }
			set { _WindowTypeName = value; }
		}
	}
}
