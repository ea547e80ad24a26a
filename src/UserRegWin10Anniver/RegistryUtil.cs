/*
 * Reads and writes named values under one subkey of the current user's registry hive, with the
 * subkey fixed at construction. Reads open the key without creating it, while writes create it
 * first, so a read never leaves a key behind.
 */
using Microsoft.Win32;

namespace UserRegWin10Anniver
{
    /// <summary>
    /// レジストリの読み書き
    /// </summary>
    public class RegistryUtil
    {
        /// <summary>
        /// ルートキー
        /// </summary>
        public enum KeyType
        {
            CURRENT_USER    // HKEY_CURRENT_USER
        };

        private string m_szSubKey;

        public RegistryUtil(string szSubKey)
        {
            m_szSubKey = szSubKey;
        }

        /// <summary>
        /// 値の取得。キーも値もなければ oDefault を返す。
        /// </summary>
        public object GetRegistryValue(KeyType eType, string szName, object oDefault)
        {
            // eType is not consulted: every read goes to HKEY_CURRENT_USER, the enum's single
            // member.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(m_szSubKey))
            {
                if (null == key)
                {
                    return oDefault;
                }
                return key.GetValue(szName, oDefault);
            }
        }

        /// <summary>
        /// 値の書き込み。キーがなければ作成する。
        /// </summary>
        public void SetRegistryValue(KeyType eType, string szName, object oValue)
        {
            // CreateSubKey opens the key writable and creates missing levels, so SetValue always
            // has a key to write to; the using block disposes it.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(m_szSubKey))
            {
                key.SetValue(szName, oValue);
            }
        }
    }
}
