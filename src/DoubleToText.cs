using System;

/// <summary>
/// Turns gold, costs, damage and HP into label text. Whole numbers below one million are written
/// in full with group separators; larger ones are shortened to three digits and a suffix (M, B, T,
/// then aa, ab, ...) so they fit a short label.
/// </summary>
public static class DoubleToText
{
	static readonly string[] Suffix = { "M", "B", "T" };

	public static string CheckNumber(double number)
	{
		if (double.IsNaN(number) || double.IsInfinity(number) || Math.Abs(number) < 1000000) {
			return string.Format("{0:#,###0}", number);
		}
		// Each step of a thousand is one suffix: 1e6 is M, 1e12 is T, 1e15 is aa.
		int thousands = (int)Math.Floor(Math.Log10(Math.Abs(number)) / 3);
		double shown = number / Math.Pow(1000, thousands);
		// Rounding can carry to 1000.00, which belongs to the next suffix.
		if (Math.Abs(Math.Round(shown, 2)) >= 1000) {
			thousands++;
			shown /= 1000;
		}
		string suffix;
		if (thousands - 2 < Suffix.Length) {
			suffix = Suffix[thousands - 2];
		} else {
			int n = thousands - 2 - Suffix.Length;
			suffix = "" + (char)('a' + n / 26) + (char)('a' + n % 26);
		}
		return string.Format("{0:0.00}", shown) + suffix;
	}
}
