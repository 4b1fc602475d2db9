namespace SyveLix.SDK.Crypts
{
    /// <summary>
    /// Has no access modifier, so it is internal to this assembly. Both methods return an empty
    /// string for any input.
    /// </summary>
    class WATCrypt
    {
        public string Encrypt(string p_data)
        {
            return string.Empty;
        }
        public string Decrypt(string p_data)
        {
            return string.Empty;
        }
    }
}
