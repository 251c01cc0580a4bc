using System;
using System.ComponentModel;

public static class Util {
	/// <summary>
	/// True with a chance of percent in a hundred, e.g. SetPercent(10) for a 10% item drop.
	/// </summary>
	public static bool SetPercent(int percent){
		return UnityEngine.Random.Range(0, 100) < percent;
	}

	/// <summary>
	/// The [Description] text of an enum value, such as a key's default name in KeysDefault.
	/// </summary>
	public static string ToDescriptionString(Enum value){
		DescriptionAttribute[] attributes = (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
		return attributes.Length > 0 ? attributes[0].Description : value.ToString();
	}
}
