/*
 * Holds one band's compensation settings (name, RMS zero and gain, under/over levels and eight
 * gain bytes) as public fields, with a one-line text dump for display or logging.
 */
using System;

namespace UltraWave_Suite.GARRALIA170
{
	public class GARRALIA170BandCompensation
	{
		public string	Name;
		public int		BandNr;
		public byte		RmsZero;
		public byte		RmsGain;
		public int		LevelUnder;
		public int		LevelOver;
		public byte		Gain10;
		public byte		Gain20;
		public byte		Gain30;
		public byte		Gain40;
		public byte		Gain50;
		public byte		Gain60;
		public byte		Gain70;
		public byte		Gain80;

		/// <summary>
		/// Builds the text by appending "Field: value, " pieces in a fixed order, with no separator
		/// after the last gain, e.g. "GARRALIA170BandCompensation: Name: A, RmsZero: 3, ...".
		/// </summary>
		public override string ToString()
		{
			string str = "";
			str = str + String.Format("GARRALIA170BandCompensation: ");
			str = str + String.Format("Name: {0}, ", Name);
			str = str + String.Format("RmsZero: {0}, ", RmsZero);
			str = str + String.Format("RmsGain: {0}, ", RmsGain);
			str = str + String.Format("LevelUnder: {0}, ", LevelUnder);
			str = str + String.Format("LevelOver: {0}, ", LevelOver);
			str = str + String.Format("Gain10: {0}, ", Gain10);
			str = str + String.Format("Gain20: {0}, ", Gain20);
			str = str + String.Format("Gain30: {0}, ", Gain30);
			str = str + String.Format("Gain40: {0}, ", Gain40);
			str = str + String.Format("Gain50: {0}, ", Gain50);
			str = str + String.Format("Gain60: {0}, ", Gain60);
			str = str + String.Format("Gain70: {0}, ", Gain70);
			str = str + String.Format("Gain80: {0}", Gain80);

			return(str);
		}
	}
}
