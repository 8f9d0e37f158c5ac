/*
 * Subclasses of CryptoFloat that route the value through the string-based get/set helpers of
 * Utility.ScrambledValue, passing their own string fields instead of realValue. The base
 * constructor's value assignment goes to the override in the float subclasses but to the base
 * float setter in CryptoBigDoubleWithString.
 */
using System;
using UnityEngine;
using Random = System.Random;

public class CryptoBigFloatWithString :  CryptoFloat
{
	
	public string realString;

    public string realDecimal;
	
	public CryptoBigFloatWithString( string InTag) : base(InTag) { }
	
	public override float value
	{
		get {return Utility.ScrambledValue.GetBigFloat(ref rand,ref key,ref key1,ref key3,ref key5,ref encryptedValue,ref realString,ref realDecimal, Tag);}

        set { Utility.ScrambledValue.SetBigFloat(ref rand, ref key, ref key1, ref key3, ref key5, ref encryptedValue, ref realString,ref realDecimal, Tag, ref value); }
    }
}

public class CryptoBigDoubleWithString : CryptoFloat
{

    public string realString;

    public string realDecimal;

    private long encryptedValue2;

    public CryptoBigDoubleWithString(string InTag)
        : base(InTag)
    {
    }

    /// <summary>
    /// This double property keeps its scrambled state in the long field encryptedValue2, not in the
    /// base int encryptedValue, while sharing the base keys and random generator.
    /// </summary>
    public double value
    {
        get { return Utility.ScrambledValue.GetBigDouble(ref rand, ref key, ref key1, ref key3, ref key5, ref encryptedValue2, ref realString, ref realDecimal, Tag); }

        set { Utility.ScrambledValue.SetBigDouble(ref rand, ref key, ref key1, ref key3, ref key5, ref encryptedValue2, ref realString, ref realDecimal, Tag, ref value); }
    }
}

public class CryptoFloatWithString :  CryptoFloat
{
	
	public string realString;
	
	public CryptoFloatWithString( string InTag) : base(InTag) { }
	
	public override float value
	{
		get {return Utility.ScrambledValue.GetFloatString( ref rand,ref key,ref key1,ref key3,ref key5,ref encryptedValue,ref realString, Tag);}

        set { Utility.ScrambledValue.SetFloatString(ref rand, ref key, ref key1, ref key3, ref key5, ref encryptedValue, ref realString, Tag, ref value); }
	}
	
	
	/// <summary>
	/// Parses realString and writes the result back through the override setter, so float.Parse
	/// throws if realString is null or not a number in the current culture.
	/// </summary>
	public override void ReassignValue()
	{
		value = float.Parse(realString);
	}
}
