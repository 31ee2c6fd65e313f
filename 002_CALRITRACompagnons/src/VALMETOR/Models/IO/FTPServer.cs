/*
 * FTP connection settings whose passwords are held only in encrypted form. Password and
 * ProxyPassword encrypt into CryptedPassword and CryptedProxyPassword when set, and decrypt them
 * on every get, through Encryption with one fixed secret.
 */
using System;

namespace CALRITRA.Compagnons.VALMETOR.Models.IO
{
    public class FTPServer : ICloneable
    {
        public FTPServer()
        {
            Id = 0;
            Name = string.Empty;
            Server = string.Empty;
            // Defaults: port 21, passive mode on, TimeOut -1, proxy port 80 and no passwords.
            Port = 21;
            ExplicitTls = false;
            User = string.Empty;
            CryptedPassword = null;
            PassiveMode = true;
            TimeOut = -1;
            ProxyServer = string.Empty;
            ProxyPort = 80;
            ProxyUser = string.Empty;
            CryptedProxyPassword = null;
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public string Server { get; set; }
        public int Port { get; set; }
        public bool ExplicitTls { get; set; }
        public string User { get; set; }
        public string Password
        {
            get
            {
                // Null or whitespace ciphertext reads as a null password. This also keeps empty
                // input away from Decrypt, which throws on it.
                if (string.IsNullOrWhiteSpace(CryptedPassword))
                    return null;
                return Encryption.Decrypt(CryptedPassword, "ENCRYPTION_KEY_PLACEHOLDER");
            }
            set
            {
                // Blank values bypass Encrypt, which rejects empty input, and are stored as given;
                // "" and "  " are both stored unchanged and both read back as null.
                CryptedPassword = !string.IsNullOrWhiteSpace(value) ? Encryption.Encrypt(value, "ENCRYPTION_KEY_PLACEHOLDER") : value;
            }
        }
        public string CryptedPassword { get; set; }
        public bool PassiveMode { get; set; }
        public int TimeOut { get; set; }
        public string ProxyServer { get; set; }
        public int ProxyPort { get; set; }
        public string ProxyUser { get; set; }
        public string ProxyPassword 
        { 
            get 
            {
                if (string.IsNullOrWhiteSpace(CryptedProxyPassword))
                    return null;
                return Encryption.Decrypt(CryptedProxyPassword, "ENCRYPTION_KEY_PLACEHOLDER"); 
            }
            set
            {
                CryptedProxyPassword = !string.IsNullOrWhiteSpace(value) ? Encryption.Encrypt(value, "ENCRYPTION_KEY_PLACEHOLDER") : value; 
            }
        }
        public string CryptedProxyPassword { get; set; }

        public object Clone()
        {
            FTPServer clone = new FTPServer();

            clone.Server = Server;
            clone.Port = Port;
            clone.ExplicitTls = ExplicitTls;
            clone.User = User;
            // Copying through Password decrypts and then re-encrypts. Because the key and IV
            // derive the same way from the fixed secret, the clone gets the same ciphertext.
            clone.Password = Password;
            clone.PassiveMode = PassiveMode;
            clone.TimeOut = TimeOut;
            clone.ProxyServer = ProxyServer;
            clone.ProxyPort = ProxyPort;
            clone.ProxyUser = ProxyUser;
            clone.ProxyPassword = ProxyPassword;

            return clone;
        }
    }
}
