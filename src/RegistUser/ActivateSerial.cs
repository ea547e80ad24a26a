using System;

namespace RegistUser
{
    /// <summary>
    /// 登録状態
    /// </summary>
    public class ActivateSerial
    {
        /// <summary>
        /// レジストリ State 値のフラグ
        /// </summary>
        [Flags]
        public enum RegistFlags
        {
            None = 0,
            Owner = 1,
            Serial = 2,
            Install = 4,
            Regist = 8
        }
    }
}
