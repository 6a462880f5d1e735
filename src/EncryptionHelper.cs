namespace ConfigureDataHosting
{
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    internal sealed class EncryptionHelper
    {
        private static byte[] DeriveKey(byte[] password)
        {
            if ((password == null) || (password.Length == 0))
            {
                throw new ArgumentNullException("password");
            }
            byte[] salt = Encoding.ASCII.GetBytes("KEY_SALT_PLACEHOLDER");
            byte[] saltedPassword = new byte[checked((salt.Length + password.Length) + 1)];
            Array.Copy(salt, saltedPassword, salt.Length);
            Array.Copy(password, 0, saltedPassword, salt.Length, password.Length);
            ClearBytes(salt);
            byte[] derivedKey = new MD5CryptoServiceProvider().ComputeHash(saltedPassword);
            ClearBytes(saltedPassword);
            return derivedKey;
        }

        internal static byte[] Decrypt(byte[] encryptedData, byte[] key)
        {
            if ((encryptedData == null) || (encryptedData.Length == 0))
            {
                throw new ArgumentNullException("encryptedData");
            }
            if ((key == null) || (key.Length == 0))
            {
                throw new ArgumentNullException("key");
            }
            RijndaelManaged managed = new RijndaelManaged();
            byte[] buffer = null;
            byte[] buffer2 = null;
            try
            {
                MemoryStream stream = new MemoryStream(encryptedData);
                try
                {
                    buffer = DeriveKey(key);
                    ICryptoTransform transform = managed.CreateDecryptor(buffer, new byte[0x10]);
                    try
                    {
                        CryptoStream stream2 = new CryptoStream(stream, transform, CryptoStreamMode.Read);
                        try
                        {
                            StreamReader reader = new StreamReader(stream2);
                            try
                            {
                                buffer2 = Convert.FromBase64String(reader.ReadToEnd());
                                reader.Close();
                            }
                            finally
                            {
                                if (reader != null)
                                {
                                    reader.Dispose();
                                }
                            }
                            stream2.Close();
                        }
                        finally
                        {
                            if (stream2 != null)
                            {
                                stream2.Dispose();
                            }
                        }
                    }
                    finally
                    {
                        if (transform != null)
                        {
                            transform.Dispose();
                        }
                    }
                    stream.Close();
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Dispose();
                    }
                }
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                throw new CryptographicException("An unexpected error occurred decrypting data.", exception);
            }
            finally
            {
                if (buffer != null)
                {
                    ClearBytes(buffer);
                }
                if (managed != null)
                {
                    managed.Clear();
                }
            }
            return buffer2;
        }

        internal static byte[] Encrypt(byte[] plainTextData, byte[] key)
        {
            if ((plainTextData == null) || (plainTextData.Length == 0))
            {
                throw new ArgumentNullException("plainTextData");
            }
            if ((key == null) || (key.Length == 0))
            {
                throw new ArgumentNullException("key");
            }
            RijndaelManaged managed = new RijndaelManaged();
            byte[] buffer = null;
            byte[] buffer2 = null;
            try
            {
                MemoryStream stream = new MemoryStream();
                try
                {
                    buffer = DeriveKey(key);
                    ICryptoTransform transform = managed.CreateEncryptor(buffer, new byte[0x10]);
                    try
                    {
                        CryptoStream stream2 = new CryptoStream(stream, transform, CryptoStreamMode.Write);
                        try
                        {
                            StreamWriter writer = new StreamWriter(stream2);
                            try
                            {
                                writer.Write(Convert.ToBase64String(plainTextData));
                                writer.Close();
                            }
                            finally
                            {
                                if (writer != null)
                                {
                                    writer.Dispose();
                                }
                            }
                            stream2.Close();
                        }
                        finally
                        {
                            if (stream2 != null)
                            {
                                stream2.Dispose();
                            }
                        }
                    }
                    finally
                    {
                        if (transform != null)
                        {
                            transform.Dispose();
                        }
                    }
                    stream.Close();
                    buffer2 = stream.ToArray();
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Dispose();
                    }
                }
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                throw new CryptographicException("An unexpected error occurred encrypting data.", exception);
            }
            finally
            {
                if (buffer != null)
                {
                    ClearBytes(buffer);
                }
                if (managed != null)
                {
                    managed.Clear();
                }
            }
            return buffer2;
        }

        internal static void ClearBytes(byte[] buffer)
        {
            if (buffer != null)
            {
                for (int i = 0; i < buffer.Length; i++)
                {
                    buffer[i] = 0;
                }
            }
        }
    }
}
