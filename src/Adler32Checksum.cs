/*
 * Computes an Adler-32 checksum that can be continued across calls by passing the previous result
 * back in as b.
 */
namespace App
{
  internal sealed class Adler32Checksum
  {
    /// <summary>
    /// Largest prime below 65536; both sums are reduced by it once per block instead of after every
    /// byte.
    /// </summary>
    private const int Modulus = 65521;
    private const int BlockSize = 5552;

    public Adler32Checksum()
    {
    }

    internal long Update(long b, byte[] e, int f, int g)
    {
      // A null array returns 1, the Adler-32 starting value, whatever b was.
      if (e == null)
        return 1L;
      // The low half holds the byte sum and the high half holds the sum of sums. For example, seed
      // 1 plus byte 0x01 gives num1=2 and num2=2, which returns 0x00020002.
      long num1 = b & (long) ushort.MaxValue;
      long num2 = b >> 16 & (long) ushort.MaxValue;
      while (g > 0)
      {
        int num3 = g < BlockSize ? g : BlockSize;
        g -= num3;
        for (; num3 >= 16; num3 -= 16)
        {
          for (int index = 0; index < 16; ++index)
          {
            num1 += (long) e[f++];
            num2 += num1;
          }
        }
        if (num3 != 0)
        {
          do
          {
            num1 += (long) e[f++];
            num2 += num1;
          }
          while (--num3 != 0);
        }
        num1 %= (long) Modulus;
        num2 %= (long) Modulus;
      }
      return num2 << 16 | num1;
    }
  }
}
