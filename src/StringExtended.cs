/*
 * Extension methods that convert strings to and from Base64 through ASCII bytes. Characters
 * outside ASCII become '?' when encoded.
 */
using UnityEngine;

using System.Text;
using System;

public static class StringExtended  {

	public static string EncodeTo64(this string toEncode){
		byte[] toEncodeAsBytes = System.Text.ASCIIEncoding.ASCII.GetBytes(toEncode);
		string returnValue = Convert.ToBase64String(toEncodeAsBytes);
		return returnValue;
	}

	public static string DecodeFrom64(this string encodedData){
		// Input that is not valid Base64 throws FormatException.
		byte[] encodedDataAsBytes = System.Convert.FromBase64String(encodedData);
		string returnValue = System.Text.ASCIIEncoding.ASCII.GetString(encodedDataAsBytes);
		return returnValue;
	}
}
