/*
 * Keeps values in hashtables keyed by int id and never in their plain form: floats and ints are
 * stored shifted by a fixed offset, strings are AES-encrypted and Base64-encoded unless enabled is
 * false. Each Set method stores and returns its argument; each Get method reverses the transform
 * and returns 0 or the empty string for a missing id. Keys come from Setup, which Encrypt and
 * Decrypt call on first use, and the Rijndael object and its transforms are built once and then
 * reused. Update, fed frame time by the caller, swaps each table for a freshly built copy every
 * two seconds while enabled.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class EncryptedData
{
    private float updateTime;
    private string k1 = string.Empty, k2 = string.Empty;
    private Rijndael aes;
    private ICryptoTransform aesEncryptor, aesDecryptor;
    /// <summary>
    /// Added on store and subtracted on read; SetFloat and GetFloat wrap around explicitly with
    /// unchecked.
    /// </summary>
    private int weakEncryption = 770613;
    /// <summary>
    /// Affects strings and Update only; floats and ints are offset either way. A string must be
    /// read under the same setting it was stored with, since GetString returns the stored text as
    /// is when disabled and decrypts it when enabled.
    /// </summary>
    public bool enabled = true;
    private Hashtable hashFloats = new Hashtable();
    private Hashtable hashInts = new Hashtable();
    private Hashtable hashStrings = new Hashtable();

    public EncryptedData() { }

    public void Setup()
    {
        // The lengths matter: RandomString yields only ASCII characters, so ASCII encoding gives
        // 16 bytes for the IV, matching Rijndael's default 128-bit block, and 32 bytes for a
        // 256-bit key. Calling Setup again once aes exists changes these fields but not the key
        // and IV aes already holds.
        this.k1 = this.RandomString(16);
        this.k2 = this.RandomString(32);
    }

    private string RandomString(int size)
    {
        StringBuilder builder = new StringBuilder();
        byte[] randomBytes = new byte[Math.Max(size, 0)];
        new RNGCryptoServiceProvider().GetBytes(randomBytes);
        char ch;
        for (int i = 0; i < size; i++)
        {
            // Masking with 0x7F keeps each character in 0-127, so it encodes to exactly one ASCII
            // byte.
            ch = Convert.ToChar(randomBytes[i] & 0x7F);
            builder.Append(ch);
        }
        return builder.ToString();
    }

    public void Update(float deltaTime)
    {
        if (!enabled) return;
        updateTime += deltaTime;

        // Once more than two seconds have built up, every table is rebuilt entry by entry into a
        // new Hashtable and the old one is dropped; subtracting 2 instead of zeroing keeps the
        // leftover time, e.g. 2.3 leaves 0.3.
        if (updateTime > 2)
        {
            Hashtable newFloats = new Hashtable(this.hashFloats.Count);
            foreach (DictionaryEntry entry in hashFloats)
            {
                int key = (int)entry.Key;
                object obj = entry.Value;
                newFloats[key] = obj;
            }
            this.hashFloats = newFloats;

            Hashtable newInts = new Hashtable(hashInts.Count);
            foreach (DictionaryEntry entry in hashInts)
            {
                int key = (int)entry.Key;
                object obj = entry.Value;
                newInts[key] = obj;
            }
            this.hashInts = newInts;

            Hashtable newStrings = new Hashtable(hashStrings.Count);
            foreach (DictionaryEntry entry in hashStrings)
            {
                // The cast assumes int keys, which holds because every setter takes an int id.
                int key = (int)entry.Key;
                string s = entry.Value.ToString();
                newStrings[key] = s;
            }
            hashStrings = newStrings;
            updateTime -= 2f;
        }
    }

    public float SetFloat(int id, float val)
    {
        // The float's four bytes are reinterpreted as an int before the offset is added, so the
        // stored value is not a float at all; GetFloat subtracts the offset and reinterprets back,
        // restoring the original bits.
        hashFloats[id] = unchecked(BitConverter.ToInt32(BitConverter.GetBytes(val), 0) + this.weakEncryption);

        return val;
    }
    public float GetFloat(int id)
    {
        return hashFloats[id] == null ? 0f : BitConverter.ToSingle(BitConverter.GetBytes(unchecked((int)hashFloats[id] - this.weakEncryption)), 0);
    }

    public int SetInt(int id, int val)
    {
        hashInts[id] = (val + this.weakEncryption);

        return val;
    }

    public int GetInt(int id)
    {
        return hashInts[id] == null ? 0 : (int)hashInts[id] - this.weakEncryption;
    }

    public string SetString(int id, string val)
    {
        if (!enabled)
            hashStrings[id] = val;
        else
            hashStrings[id] = this.Encrypt(val);

        return val;
    }

    public string GetString(int id)
    {
        if (!enabled)
            return (hashStrings[id] == null) ? string.Empty : (string)hashStrings[id];

        string s = (string)hashStrings[id];
        if (s != null && s != string.Empty)
        {
            return Decrypt(s);
        }
        return string.Empty;
    }

    private string Encrypt(string data)
    {
        // Null and empty both become the empty string, which GetString also returns for a missing
        // id, so on read the three cases look the same.
        if (data == null || data == string.Empty)
            return string.Empty;

        if (!enabled)
            return data;

        if (k1 == string.Empty)
            this.Setup();

        if (aes == null)
        {
            aes = Rijndael.Create();
            aes.Padding = PaddingMode.Zeros;
            aes.IV = ASCIIEncoding.ASCII.GetBytes(k1);
            aes.Key = ASCIIEncoding.ASCII.GetBytes(k2);
        }

        if (aesEncryptor == null)
        {
            aesEncryptor = aes.CreateEncryptor();
        }

        // UTF-16 gives two bytes per character and zero padding fills out the last 16-byte block,
        // so "abc" (6 bytes) encrypts to 16 bytes, which Base64 turns into 24 characters.
        byte[] bytesIn = Encoding.Unicode.GetBytes(data);

        #region ".net encryption"
        //Using dotNET MemoryStream/CryptoStream/ICryptoTransform  
        System.IO.MemoryStream memStream = new System.IO.MemoryStream();

        CryptoStream crypStream = new CryptoStream(memStream, aesEncryptor, CryptoStreamMode.Write);

        crypStream.Write(bytesIn, 0, bytesIn.Length);

        // FlushFinalBlock writes the padded last block; without it a trailing partial block would
        // be missing from memStream.
        crypStream.FlushFinalBlock();

        crypStream.Close();

        byte[] bytesOut = memStream.ToArray();

        memStream.Close();
        #endregion

        return Convert.ToBase64String(bytesOut);
    }

    private string Decrypt(string data)
    {
        if (data == null || data == string.Empty)
            return string.Empty;

        if (!enabled)
            return data;

        if (k1 == string.Empty)
            this.Setup();

        // Throws FormatException if the text is not Base64; anything under 8 bytes is rejected
        // before decrypting.
        byte[] bytesIn = Convert.FromBase64String(data);

        if (bytesIn.Length < 8) throw new System.ArgumentException("Invalid input data");

        #region ".net encryption"
        //Using dotNET MemoryStream/CryptoStream/ICryptoTransform  
        System.IO.MemoryStream memStream = new System.IO.MemoryStream();

        if (aes == null)
        {
            aes = Rijndael.Create();
            aes.Padding = PaddingMode.Zeros;
            aes.IV = ASCIIEncoding.ASCII.GetBytes(k1);
            aes.Key = ASCIIEncoding.ASCII.GetBytes(k2);
        }

        if (aesDecryptor == null)
        {
            aesDecryptor = aes.CreateDecryptor();
        }

        // Decryption also runs through a write-mode stream, so the plaintext collects in
        // memStream; the Zeros padding mode does not strip padding on decrypt, so trailing zero
        // bytes come back as '\0' characters after UTF-16 decoding.
        CryptoStream crypStream = new CryptoStream(memStream, aesDecryptor, CryptoStreamMode.Write);

        crypStream.Write(bytesIn, 0, bytesIn.Length);

        crypStream.FlushFinalBlock();

        crypStream.Close();

        byte[] bytesOut = memStream.ToArray();

        memStream.Close();

        #endregion

        return Encoding.Unicode.GetString(bytesOut);
    }

}
