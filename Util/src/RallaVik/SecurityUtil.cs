/*
 * Derives a Base64 string from a password by hashing a fixed prefix plus the password's UTF-16
 * bytes with SHA-256, then rehashing the result IterationCount more times.
 */
namespace RallaVik {
using System;
using System.Security.Cryptography;

public class SecurityUtil {
	const int IterationCount = 1272;

	public static char[] Encrypt(char[] password) {

		HashAlgorithm algorithm = SHA256.Create();
		byte[] passwordBytes = ToByteArray(password);
		byte[] hash = algorithm.ComputeHash(passwordBytes);
		// Clears the plain password bytes once they have been hashed.
		Array.Clear(passwordBytes, 0, passwordBytes.Length);

		for (int i = 0; i < IterationCount; i++) {
			hash = algorithm.ComputeHash(hash);
		}

		return Convert.ToBase64String(hash).ToCharArray();
	}

	private static byte[] ToByteArray(char[] c) {
		byte[] salt = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
		byte[] b = new byte[c.Length*2 + salt.Length];
		salt.CopyTo (b, 0);
		int offset = salt.Length;
		for (int i = 0; i < c.Length; i++) {
			// Each char becomes two bytes, high byte first.
			b [offset++] = (byte) ((c [i] & 0xFF00) >> 8);
			b [offset++] = (byte) (c[i] & 0xFF);
		}
		return b;
	}
}
}
