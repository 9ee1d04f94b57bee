/*
 * Holds an FFT point row with nullable ID, number and lines, each null until set.
 */
using System;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Views.FFT
{
	public class FFTPointView
	{
		private System.Nullable<int> _PointID;

		private System.Nullable<int> _PointNumber;

		private System.Nullable<int> _PointLines;

		public FFTPointView()
		{
		}

		public System.Nullable<int> PointID
		{
			get { return _PointID; }
			set { _PointID = value; }
		}

		public System.Nullable<int> PointNumber
		{
			get { return _PointNumber; }
			set { _PointNumber = value; }
		}

		public System.Nullable<int> PointLines
		{
			get { return _PointLines; }
			set { _PointLines = value; }
		}
	}
}
