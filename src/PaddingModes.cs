/*
 * Returns the System.Security.Cryptography PaddingMode values PKCS7, ANSI X9.23, ISO 10126, zeros
 * and none, one fixed value per method with no state.
 */
using System.Security.Cryptography;

namespace App
{
  public static class PaddingModes
  {
    public static PaddingMode Pkcs7Padding()
    {
      return PaddingMode.PKCS7;
    }

    public static PaddingMode AnsiX923Padding()
    {
      return PaddingMode.ANSIX923;
    }

    public static PaddingMode Iso10126Padding()
    {
      return PaddingMode.ISO10126;
    }

    public static PaddingMode ZerosPadding()
    {
      return PaddingMode.Zeros;
    }

    public static PaddingMode NoPadding()
    {
      return PaddingMode.None;
    }
  }
}
