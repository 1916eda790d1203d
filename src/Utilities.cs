/*
 * Shared static values and an MD5 helper that hashes a string after appending randomString.
 */
using UnityEngine;
using System.Text;
using System.Security.Cryptography;

public class Utilities {
	// Verification fields
	public static string moneyVerifyField = "2sQtVhi5L4";
	public static string carListStrVerifyField = "lX6Me0eLTV";
	public static string playerCarVerifyField = "Uhkqe1jhJi";
	public static int randomNumber = 822601;
	public static string randomString = "SALT_PLACEHOLDER";

	// A string hashing function
	public static string Md5Sum (string strToEncrypt) {
		// The appended randomString means equal inputs always hash the same only while it stays
		// unchanged.
		strToEncrypt = strToEncrypt + randomString + string.Empty;
		UTF8Encoding ue = new UTF8Encoding();
		byte[] bytes = ue.GetBytes (strToEncrypt);

		// hash bytes
		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		byte[] hashBytes = md5.ComputeHash (bytes);

		// Convert the hashed bytes to a string (base 16)
		string hashString = string.Empty;
		for (int i = 0; i < hashBytes.Length; i++) {
			// Each byte becomes two lowercase hex digits, so 10 becomes "0a" and 255 "ff".
			hashString += System.Convert.ToString (hashBytes[i], 16).PadLeft (2, '0');
		}
		
		// MD5 gives 16 bytes, so the result is 32 hex characters.
		return hashString.PadLeft (32, '0');
	}
}
