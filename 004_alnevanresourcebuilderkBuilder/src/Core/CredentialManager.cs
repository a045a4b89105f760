using System;
using System.Security.Cryptography;


namespace alnevan.resourcebuilder.kBuilder.Core
{
  /// <summary>
  /// Encrypts strings with DPAPI for the current Windows user; only that user on that machine can
  /// decrypt them.
  /// </summary>
  public static class CredentialManager
  {
    private static byte[] _entropy = { 0, 0, 0, 0 };


    public static byte[] Protect(string info)
    {
      // Null is stored as an empty string, so it comes back as an empty string.
      if (info == null) info = string.Empty;

      return ProtectedData.Protect(GetBytes(info), _entropy, DataProtectionScope.CurrentUser);
    }


    public static string Unprotect(byte[] info)
    {
      if (info == null) return string.Empty;

      return GetString(ProtectedData.Unprotect(info, _entropy, DataProtectionScope.CurrentUser));
    }


    /// <summary>
    /// Answers an authentication challenge with the stored username and the unprotected stored
    /// password only when it comes from the host of pageUrl; a challenge from any other host is
    /// cancelled.
    /// </summary>
    public static void AnswerChallenge(EO.WebBrowser.NeedCredentialsEventArgs e, string pageUrl)
    {
      if (Uri.TryCreate(e.Url, UriKind.Absolute, out Uri requested)
        && Uri.TryCreate(pageUrl, UriKind.Absolute, out Uri page)
        && string.Equals(requested.Host, page.Host, StringComparison.OrdinalIgnoreCase))
      {
        e.Continue(Settings.Settings.Username, Unprotect(Settings.Settings.Password));
      }
      else
      {
        e.Cancel();
      }
    }


    /// <summary>
    /// Copies raw UTF-16 code units, two bytes per char, e.g. "ab" becomes 4 bytes.
    /// </summary>
    private static byte[] GetBytes(string str)
    {
      var bytes = new byte[str.Length * 2];
      Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);

      return bytes;
    }


    private static string GetString(byte[] bytes)
    {
      // An odd trailing byte is dropped by the integer division.
      var chars = new char[bytes.Length / 2];
      Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);

      return new string(chars);
    }
  }
}
