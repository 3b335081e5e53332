/*
 * Holds an AES key, IV, mode and padding, and builds AesTransform encryptors or decryptors from
 * them. The Key and IV setters check lengths and keep the caller's array reference. Dispose
 * therefore zeroes those same arrays.
 */
using System;

internal class SymmetricCipher : IDisposable
{
	private byte[] key;

	private byte[] iv;

	private int keySize;

	private SettingMode mode;

	private SwitchState padding;

	public byte[] Key
	{
		get
		{
			return key;
		}
		set
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
			// Allowed key lengths are 16, 24 or 32 bytes only.
			if (value.Length != 16 && value.Length != 24 && value.Length != 32)
			{
				throw new ArgumentException("Key must be 16, 24, or 32 bytes for AES-128, AES-192, or AES-256");
			}
			key = value;
			// Stored in bits; for example, a 32-byte key gives 256.
			keySize = value.Length * 8;
		}
	}

	public byte[] IV
	{
		get
		{
			return iv;
		}
		set
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
			if (value.Length != 16)
			{
				throw new ArgumentException("IV must be 16 bytes for AES");
			}
			iv = value;
		}
	}

	public int KeySize => keySize;

	public SettingMode Mode
	{
		get
		{
			return mode;
		}
		set
		{
			mode = value;
		}
	}

	public SwitchState Padding
	{
		get
		{
			return padding;
		}
		set
		{
			padding = value;
		}
	}

	public static SymmetricCipher Create()
	{
		return new SymmetricCipher();
	}

	public IBlockTransform CreateEncryptor()
	{
		// Uses the stored key and IV, which stay null until their setters are called.
		return CreateEncryptor(key, iv);
	}

	public IBlockTransform CreateEncryptor(byte[] key, byte[] iv)
	{
		// The fourth argument is false here and true in CreateDecryptor; that flag alone separates
		// encrypting from decrypting.
		return new AesTransform(key, iv, false, mode, padding);
	}

	public IBlockTransform CreateDecryptor()
	{
		return CreateDecryptor(key, iv);
	}

	public IBlockTransform CreateDecryptor(byte[] key, byte[] iv)
	{
		return new AesTransform(key, iv, true, mode, padding);
	}

	public void Dispose()
	{
		if (key != null)
		{
			Array.Clear(key, 0, key.Length);
		}
		if (iv != null)
		{
			Array.Clear(iv, 0, iv.Length);
		}
	}
}
