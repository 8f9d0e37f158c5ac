/*
 * These helpers hide a float or double behind an XOR with two keys and a bit rotation. The Set
 * methods turn the value's IEEE bits into a scrambled int, or a long for doubles, plus fresh keys,
 * and the Get methods undo the same steps with those keys. The caller owns every field and passes
 * it by ref, and key3 is read here but never changed, so it must stay the same between a Set and
 * its Get.
 */
using System;

namespace Utility
{
	/// <summary>
	/// Keeps the Crypto* values in memory only in scrambled form: each Set draws fresh keys and stores the
	/// scrambled bits (the sign bit of the scrambled int goes to key5, so a set value is always positive);
	/// each Get restores the value from them and refreshes the plain copies that ReassignValue writes back.
	/// </summary>
	public static class ScrambledValue
	{
		/// <summary>
		/// Bounds for rand.Next. The upper bound is exclusive, so keys run 125368 to 988151, small
		/// enough that key5's shift left by one stays positive.
		/// </summary>
		public const int KEY_MIN = 125368;
		public const int KEY_MAX = 988152;

		/// <summary>
		/// key1 comes out 1 to 30. The loop redraws keys whenever the low 31 bits come out 0,
		/// because Restore reads 0 as never set.
		/// </summary>
		static void Scramble(ref Random rand, ref int key, ref int key1, ref int key3, ref int key5, ref int encryptedValue, int bits)
		{
			do
			{
				key = rand.Next(KEY_MIN, KEY_MAX);
				key1 = rand.Next(1, 31);
				// Rotates left by key1. Example: XOR result 0x80000001 with key1 1 gives
				// 0x00000003, so encryptedValue is 3 and key5's low bit is 0.
				int x = (int)(((uint)(bits ^ key ^ key3) << key1) | ((uint)(bits ^ key ^ key3) >> (32 - key1)));
				encryptedValue = x & 0x7FFFFFFF;
				key5 = (rand.Next(KEY_MIN, KEY_MAX) << 1) | (int)((uint)x >> 31);
			}
			while (encryptedValue == 0);
		}

		static int Restore(int key, int key1, int key3, int key5, int encryptedValue)
		{
			// All-zero fields restore to bits 0, which is 0f.
			if (encryptedValue == 0)
				return 0;
			uint x = (uint)encryptedValue | ((uint)(key5 & 1) << 31);
			// Rotates back right by key1, then XORs off both keys. With the example, 3 becomes
			// 0x80000001 again.
			return (int)((x >> key1) | (x << (32 - key1))) ^ key ^ key3;
		}

		public static void SetFloat(ref Random rand, ref int key, ref int key1, ref int key3, ref int key5, ref int encryptedValue, ref float realValue, ref float value)
		{
			Scramble(ref rand, ref key, ref key1, ref key3, ref key5, ref encryptedValue, BitConverter.SingleToInt32Bits(value));
		}

		public static float GetFloat(ref Random rand, ref int key, ref int key1, ref int key3, ref int key5, ref int encryptedValue, ref float realValue, string Tag)
		{
			realValue = BitConverter.Int32BitsToSingle(Restore(key, key1, key3, key5, encryptedValue));
			return realValue;
		}

		public static void SetFloatString(ref Random rand, ref int key, ref int key1, ref int key3, ref int key5, ref int encryptedValue, ref string realString, string Tag, ref float value)
		{
			Scramble(ref rand, ref key, ref key1, ref key3, ref key5, ref encryptedValue, BitConverter.SingleToInt32Bits(value));
		}

		public static float GetFloatString(ref Random rand, ref int key, ref int key1, ref int key3, ref int key5, ref int encryptedValue, ref string realString, string Tag)
		{
			float value = BitConverter.Int32BitsToSingle(Restore(key, key1, key3, key5, encryptedValue));
			// Uses the current culture, unlike SplitDecimal.
			realString = value.ToString();
			return value;
		}

		public static void SetBigFloat(ref Random rand, ref int key, ref int key1, ref int key3, ref int key5, ref int encryptedValue, ref string realString, ref string realDecimal, string Tag, ref float value)
		{
			Scramble(ref rand, ref key, ref key1, ref key3, ref key5, ref encryptedValue, BitConverter.SingleToInt32Bits(value));
		}

		public static float GetBigFloat(ref Random rand, ref int key, ref int key1, ref int key3, ref int key5, ref int encryptedValue, ref string realString, ref string realDecimal, string Tag)
		{
			float value = BitConverter.Int32BitsToSingle(Restore(key, key1, key3, key5, encryptedValue));
			SplitDecimal(value, ref realString, ref realDecimal);
			return value;
		}

		public static void SetBigDouble(ref Random rand, ref int key, ref int key1, ref int key3, ref int key5, ref long encryptedValue2, ref string realString, ref string realDecimal, string Tag, ref double value)
		{
			// key1 comes out 1 to 62. The mask puts key in the high 32 bits and key3 in the low
			// 32. Neither key5 nor a zero retry is used, so encryptedValue2 may be 0.
			key = rand.Next(KEY_MIN, KEY_MAX);
			key1 = rand.Next(1, 63);
			ulong x = (ulong)(BitConverter.DoubleToInt64Bits(value) ^ (((long)key << 32) | (uint)key3));
			encryptedValue2 = (long)((x << key1) | (x >> (64 - key1)));
		}

		public static double GetBigDouble(ref Random rand, ref int key, ref int key1, ref int key3, ref int key5, ref long encryptedValue2, ref string realString, ref string realDecimal, string Tag)
		{
			// key1 is 0 only before the first SetBigDouble, since Set never draws 0.
			if (key1 == 0)
				return 0;
			ulong x = (ulong)encryptedValue2;
			double value = BitConverter.Int64BitsToDouble((long)((x >> key1) | (x << (64 - key1))) ^ (((long)key << 32) | (uint)key3));
			SplitDecimal(value, ref realString, ref realDecimal);
			return value;
		}

		static void SplitDecimal(double value, ref string realString, ref string realDecimal)
		{
			// Round-trip invariant text is split at the dot. For example, 1234.5 gives "1234" and
			// "5", 42 gives "42" and "0", and 1E+20, which has no dot, gives "1E+20" and "0".
			string s = value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
			int dot = s.IndexOf('.');
			realString = dot < 0 ? s : s.Substring(0, dot);
			realDecimal = dot < 0 ? "0" : s.Substring(dot + 1);
		}
	}
}
