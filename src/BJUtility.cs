using System;
using System.Text;

public static class BJUtility
{
    /// <summary>
    /// Base64 of the UTF-8 bytes of the text.
    /// </summary>
    public static string EncodeBase64(string text)
    {
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? string.Empty));
    }
}
