using JsonFx.Json;
using UnityEngine;
using System;
using Random = System.Random;


/// <summary>
/// Stores a float only in scrambled form in encryptedValue with per-instance keys; Tag is passed
/// along to the read routine.
/// </summary>
public class CryptoFloat  
{
    protected string Tag;
	
	protected int key;
	protected int key2;
	protected int key1;
	protected int key3;
	protected int encryptedValue;
	protected int key4 ;
	public float realValue;
	protected int key5; 
	protected Random rand = new Random(Guid.NewGuid().GetHashCode());
	
	
	public CryptoFloat(string InTag, float InVal = 0)
	{
		Tag = InTag;
		// Keys are random in [KEY_MIN, KEY_MAX), so each instance scrambles the same value
		// differently.
		key2 = rand.Next(Utility.ScrambledValue.KEY_MIN, Utility.ScrambledValue.KEY_MAX);
		key3 = rand.Next(Utility.ScrambledValue.KEY_MIN, Utility.ScrambledValue.KEY_MAX);
		key4=  rand.Next(Utility.ScrambledValue.KEY_MIN, Utility.ScrambledValue.KEY_MAX);
        value = InVal;
    }
	

	/// <summary>
	/// True only when the stored scrambled form is positive.
	/// </summary>
	public bool  IsVaild
	{
		get
		{
			return encryptedValue > 0;
		}
	}
	
    public virtual float value
    {
        get { return Utility.ScrambledValue.GetFloat(ref rand,ref key,ref key1,ref key3,ref key5,ref encryptedValue,ref realValue, Tag); }

        set { Utility.ScrambledValue.SetFloat(ref rand, ref key, ref key1, ref key3, ref key5, ref encryptedValue, ref realValue, ref value); }
    }
	
	
	/// <summary>
	/// Reads the value and writes it back through the setter so it is scrambled again.
	/// </summary>
	public virtual void ReassignValue()
	{
		value = value;
	}
}
