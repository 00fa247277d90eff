using UnityEngine;
using System;
using System.Text;

namespace PRIDALIN
{
    public class PlayerPrefsX
    {
        private static bool initiated = false;

        // Key used by the custom checksum
        private static string MD5_KEY = "CHECKSUM_KEY_PLACEHOLDER";
        // Maximum Length of the checksum.
        private static int lengthOfFinalMD5 = 10;
        // Encryption Key
        private static string Key = "ENCRYPTION_KEY_PLACEHOLDER";

        /// <summary>
        /// Converts the given data into a custom checksum string.
        /// </summary>
        /// <returns>Converted checksum.</returns>
        /// <param name="data">Data.</param>
        public static string CustomMD5(string data)
        {
            Init();
            char[] finalMD5 = new char[lengthOfFinalMD5];
            for (int i = 0; i < lengthOfFinalMD5 ; ++i)
            {
                finalMD5[i] = (char)0;
            }

            int indexMD5 = 0;
            for(int domain = 0; domain < lengthOfFinalMD5 ; ++domain)
            {
                for (int cur = 0; cur < data.Length; ++cur)
                {
                    // Additional Operations.
                    finalMD5[domain] = (char)((finalMD5[domain] + data[cur] + MD5_KEY[indexMD5] + domain) * 0.25f);
                    indexMD5 ++;
                    if (indexMD5 == MD5_KEY.Length)
                        indexMD5 = 0;
                }
                for (int cur = 0; cur < data.Length; ++cur)
                {
                    // Additional Operations.
                    finalMD5[domain] = (char)(finalMD5[domain] ^ data[cur] ^ MD5_KEY[indexMD5]);
                    indexMD5 ++;
                    if (indexMD5 == MD5_KEY.Length)
                        indexMD5 = 0; 
                }

                // String Filtration
                int tempVal = finalMD5[domain];
                tempVal += 128;
                tempVal = tempVal%26;
                tempVal+=65;
                finalMD5[domain] = (char)tempVal;
            }
            return new string(finalMD5);
        }

        /// <summary>
        /// Decodes a string from base64
        /// </summary>
        /// <returns>The Decoded <see cref="System.String"/>.</returns>
        /// <param name="encodedData">Encoded data.</param>
        public static string DecodeFrom64(string encodedData) 
        {
            byte[] encodedDataAsBytes = System.Convert.FromBase64String(encodedData);
            return System.Text.Encoding.UTF8.GetString(encodedDataAsBytes); 
        }

        /// <summary>
        /// Decrypt the specified _e.
        /// </summary>
        /// <returns>Data is valid (no changes) or not.</returns>
        /// <param name="_e">_e.</param>
        /// <param name="data">Data.</param>
        /// <param name="additionalKey">Additional key.</param>
        public static bool Decrypt(string _e, out string data, string additionalKey)
        {
            try
            {
                Init ();
                // Decode from B64
                string input = DecodeFrom64(_e);

                // Separate the checksum with the data
                string checkStringMd5 = input.Substring(0, lengthOfFinalMD5);
                char[] charDecodedData = new char[input.Length - lengthOfFinalMD5];
                for (int i = (lengthOfFinalMD5); i < input.Length; ++i)
                {
                    charDecodedData[i - lengthOfFinalMD5] = input[i];
                }

                // XOR Decrypt
                char[] finalData = new char[charDecodedData.Length];
                char[] diffusedString = DiffuseStrings(Key, additionalKey);
                int keyCounter = 0;
                for (int i = 0; i < charDecodedData.Length; ++i)
                {
                    if (keyCounter == diffusedString.Length)
                        keyCounter = 0;
                    
                    finalData[i] = (char)(charDecodedData[i] ^ diffusedString[keyCounter]);
                    keyCounter++;
                }

                // Final string for checksum checking
                string finalString = new string(finalData);

                // Check the checksum
                string md5ToCheck = CustomMD5(finalString + additionalKey);
                if (md5ToCheck != checkStringMd5)
                {
                    data = "<<0>>";
                    return false;
                }

                // Success, data returns safe :D
                data = finalString;
                return true;
            }
            // Error at somepoint.
            catch
            {
                data = string.Empty;
                return false;
            }
        }

        private static char[] DiffuseStrings(string d1, string d2)
        {
            char[] k1 = d1.ToCharArray();
            char[] k2 = d2.ToCharArray();
            char[] returns = new char[k1.Length];
            for (int i = 0; i < k1.Length; ++i)
            {
                returns[i] = k1[i];
                for (int j = 0; j < k2.Length; ++j)
                {
                    returns[i] ^= k2[j];
                }
            }
            return returns;
        }
        /// <summary>
        /// Encodes a string into base64
        /// </summary>
        /// <returns>The Encoded <see cref="System.String"/>.</returns>
        /// <param name="toEncode">To encode.</param>
        public static string EncodeTo64(string toEncode) 
        {
            byte[] toEncodeAsBytes  = System.Text.Encoding.UTF8.GetBytes(toEncode);
            return System.Convert.ToBase64String(toEncodeAsBytes); 
        }

        /// <summary>
        /// Encrypt the specified data and additionalKey.
        /// </summary>
        /// <returns>Encrypted String.</returns>
        /// <param name="data">Data.</param>
        /// <param name="additionalKey">Additional key.</param>
        public static string Encrypt(string data, string additionalKey)
        {
            Init ();
            // XOR Encrypt
            int keyCounter = 0;
            char[] charData = data.ToCharArray();
            char[] diffusedString = DiffuseStrings(Key, additionalKey);
            for(int i = 0; i < data.Length; ++i)
            {
                if (keyCounter == diffusedString.Length)
                    keyCounter = 0;
                
                charData[i] = (char)(data[i] ^ diffusedString[keyCounter]);
                keyCounter ++;
            }

            // Create the Encryption Checker.
            string cMD5 = CustomMD5(data + additionalKey);

            // Return
            return EncodeTo64(cMD5 + new string(charData));
        }

        /// <summary>
        /// Gets the float.
        /// </summary>
        /// <returns><c>true</c>, if float was gotten, <c>false</c> otherwise.</returns>
        /// <param name="key">Key.</param>
        /// <param name="data">Data.</param>
        public static bool GetFloat(string key, out float data)
        {
            if (!UnityEngine.PlayerPrefs.HasKey (key))
            {
                data = 0;
                return true;
            }

            string _data;
            if (Decrypt (UnityEngine.PlayerPrefs.GetString (key), out _data, key))
            {
                data = float.Parse (_data);
                return true;
            }
            else
            {
                data = -1;
                return false;
            }
        }

        /// <summary>
        /// Gets the int.
        /// </summary>
        /// <returns><c>true</c>, if int was gotten, <c>false</c> otherwise.</returns>
        /// <param name="key">Key.</param>
        /// <param name="data">Data.</param>
        public static bool GetInt(string key, out int data)
        {
            if (!PlayerPrefs.HasKey (key))
            {
                data = 0;
                return true;
            }

            string _data;
            if (Decrypt (UnityEngine.PlayerPrefs.GetString (key), out _data, key))
            {
                data = int.Parse (_data);
                return true;
            }
            else
            {
                data = -1;
                return false;
            }
        }


        /// <summary>
        /// Gets the string.
        /// </summary>
        /// <returns><c>true</c>, if string was gotten, <c>false</c> otherwise.</returns>
        /// <param name="key">Key.</param>
        /// <param name="data">Data.</param>
        public static bool GetString(string key, out string data)
        {
            if (!PlayerPrefs.HasKey (key))
            {
                data = string.Empty;
                return true;
            }

            string _data;
            if (Decrypt (UnityEngine.PlayerPrefs.GetString (key), out _data, key))
            {
                data = _data;
                return true;
            }
            else
            {
                data = string.Empty;
                return false;
            }

        }

        /// <summary>
        /// Init this instance.
        /// </summary>
        public static void Init()
        {
            if (!initiated)
            {
                initiated = true;
                SetKey ("RUNTIME_ENCRYPTION_KEY_PLACEHOLDER");
            }
        }

        public static void Save()
        {
            PlayerPrefs.Save ();
        }

        /// <summary>
        /// Sets the float.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="data">Data.</param>
        public static void SetFloat(string key, float data)
        {
            UnityEngine.PlayerPrefs.SetString (key, PlayerPrefsX.Encrypt (data.ToString (), key));
        }

        /// <summary>
        /// Sets the int.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="data">Data.</param>
        public static void SetInt(string key, int data)
        {
            UnityEngine.PlayerPrefs.SetString (key, PlayerPrefsX.Encrypt (data.ToString(), key));
        }

        /// <summary>
        /// Sets the key.
        /// </summary>
        /// <param name="_key">_key.</param>
        private static void SetKey(string _key)
        {
            PlayerPrefsX.Key = _key;
        }

        /// <summary>
        /// Sets the string.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="data">Data.</param>
        public static void SetString(string key, string data)
        {
            UnityEngine.PlayerPrefs.SetString(key, PlayerPrefsX.Encrypt(data, key));
        }

    }

}
