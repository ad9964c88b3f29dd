namespace studyWeb.SysCode
{
    /// <summary>
    /// The pages' name for the string decoder of studyCache, CacheProtection.ProtectionRuntime.DecodeString.
    /// </summary>
    public class Base
    {
        public static string code(string str)
        {
            return CacheProtection.ProtectionRuntime.DecodeString(str);
        }
    }
}
