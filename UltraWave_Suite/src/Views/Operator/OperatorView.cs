/*
 * Holds an operator's nullable ID, name and active flag for display.
 */
using System;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Views.Operator
{
	public class OperatorView
	{
		private System.Nullable<int> _OperatorID;

		public OperatorView()
		{
		}

		public System.Nullable<int> OperatorID
		{
			get { return _OperatorID; }
			set { _OperatorID = value; }
		}

		private string _OperatorName = string.Empty;

		public string OperatorName
		{
			get { return _OperatorName; }
			set { _OperatorName = value; }
		}

		/// <summary>
		/// A new operator view counts as active until a caller sets the flag to false.
		/// </summary>
		private bool _OperatorActive = true;

		public bool OperatorActive
		{
			get { return _OperatorActive; }
			set { _OperatorActive = value; }
		}

	}
}
