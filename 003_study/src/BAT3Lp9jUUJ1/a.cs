namespace BAT3Lp9jUUJ1
{
    /// <summary>
    /// The pages' name for the string decoder of studyCache, CacheProtection.ProtectionRuntime.DecodeString.
    /// </summary>
    public class a
    {
        public static string AGcE8stsp4(string str)
        {
            return CacheProtection.ProtectionRuntime.DecodeString(str);
        }
    }
}
