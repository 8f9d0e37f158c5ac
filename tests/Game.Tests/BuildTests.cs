/*
 * Checks utility code through direct static calls. MathEvaluator must apply {0} placeholders,
 * X1-style power arguments, bracketed one-letter functions, precedence, left-to-right order and
 * signs, and it must read dot decimals under a comma culture. The crypto value wrappers must
 * return what was set, also after ReassignValue. The packet_string table must map keys both ways.
 * No test shares state, except that the culture test changes CurrentCulture and restores it in a
 * finally block.
 */
using System;
using Utility;
using Xunit;

public class BuildTests
{
	[Fact]
	public void MathEvaluatorEvaluatesPlaceholdersPowersAndFunctions()
	{
		Assert.Equal(7.0, MathEvaluator.Evaluate("({0}*2)+1", 3f), 6);
		// The arguments bind in order as X1=2, X2=3 and X3=4, so 2 + 3 × 4 = 14 shows that
		// multiplication binds tighter.
		Assert.Equal(14.0, MathEvaluator.EvaluatePower("X1+X2*X3", 2f, 3f, 4f), 6);
		Assert.Equal(2.5, MathEvaluator.Evaluate("R(2.5)+A(0-0.5)"), 6);
		Assert.Equal(5.0, MathEvaluator.Evaluate("C(1.2)+F(2.9)+1"), 6);
		Assert.Equal(14.0, MathEvaluator.Evaluate("2*(3+4)"), 6);
		Assert.Equal(5.0, MathEvaluator.Evaluate("5"), 6);
	}

	[Fact]
	public void MathEvaluatorKeepsPrecedenceOrderAndSigns()
	{
		// Left-to-right order: 10 - 4 + 2 is 8, not 4, and 8 / 4 / 2 is 1, not 4.
		Assert.Equal(8.0, MathEvaluator.Evaluate("10-4+2"), 6);
		Assert.Equal(1.0, MathEvaluator.Evaluate("8/4/2"), 6);
		Assert.Equal(13.0, MathEvaluator.Evaluate("2*3+8-1"), 6);
		Assert.Equal(-5.0, MathEvaluator.Evaluate("({0}*2)+1", -3f), 6);
		Assert.Equal(-6.0, MathEvaluator.EvaluatePower("X1*X2", 2f, -3f), 6);
		Assert.Equal(-1.0, MathEvaluator.Evaluate("-(2.5)+1.5"), 6);
	}

	[Fact]
	public void MathEvaluatorReadsDotNumbersInAnyCulture()
	{
		var old = System.Globalization.CultureInfo.CurrentCulture;
		// de-DE writes decimals with a comma, so these calls show that dot numbers and float
		// arguments do not depend on the current culture.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try
		{
			Assert.Equal(1.75, MathEvaluator.EvaluatePower("X1+X2", 0.5f, 1.25f), 6);
			Assert.Equal(2.0, MathEvaluator.Evaluate("{0}+0.5", 1.5f), 6);
			Assert.Equal(1.5, MathEvaluator.Evaluate("1.5", 0f), 6);
		}
		finally { System.Globalization.CultureInfo.CurrentCulture = old; }
	}

	[Fact]
	public void MathEvaluatorRejectsFunctionLetterWithoutBracket()
	{
		Assert.ThrowsAny<Exception>(() => MathEvaluator.Evaluate("R2"));
	}

	[Fact]
	public void CryptoValuesReadBackWhatWasSet()
	{
		var f = new CryptoFloat("t", 3.25f);
		Assert.True(f.IsVaild);
		Assert.Equal(3.25f, f.value);
		// Reads the private encryptedValue field by reflection to show that the raw bits of 3.25
		// are not stored as they are.
		Assert.NotEqual(BitConverter.SingleToInt32Bits(3.25f), f.GetType().GetField("encryptedValue", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f));
		f.value = -12.5f;
		Assert.Equal(-12.5f, f.value);
		f.ReassignValue();
		Assert.Equal(-12.5f, f.value);

		var s = new CryptoFloatWithString("s");
		s.value = 7.5f;
		Assert.Equal(7.5f, s.value);
		s.ReassignValue();
		Assert.Equal(7.5f, s.value);

		var big = new CryptoBigFloatWithString("b");
		big.value = 1234.5f;
		Assert.Equal(1234.5f, big.value);
		// 1234.5 is kept as the whole part "1234" and the decimal part "5".
		Assert.Equal("1234", big.realString);
		Assert.Equal("5", big.realDecimal);
		big.ReassignValue();
		Assert.Equal(1234.5f, big.value);

		var d = new CryptoBigDoubleWithString("d");
		d.value = 123456789012.25;
		Assert.Equal(123456789012.25, d.value);
	}

	[Fact]
	public void PacketStringTableMapsKeysBothWays()
	{
		packet_string.InitString();
		// Calling InitString twice must leave the table working.
		packet_string.InitString();
		Assert.Equal("summon_point", packet_string.packetstring[packet_string.summon_point]);
		Assert.Equal(packet_string.summon_point, packet_string.GetPacketStringKey("summon_point"));
		Assert.Equal("array_constellation_3", packet_string.packetstring[string.Format(packet_string.array_constellation_, 3)]);
		// An unknown key comes back unchanged.
		Assert.Equal("no_such_field", packet_string.GetPacketStringKey("no_such_field"));
	}
}
