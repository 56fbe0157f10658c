/*
 * XORs the array in place with a key byte, generator output and a value chained from the previous
 * input byte; the key needs at least three bytes.
 */
#pragma warning disable 1591

/// <summary>
/// Classe locale d'encryptage.
/// </summary>
static class ByteScrambler
{
  public static byte[] ApplyKeyStreamXor(byte[] key, byte[] str) {
    var decodeByte = key[1];
    var numbers = str.Length;
    var decodingByte = (byte) (numbers + 11 ^ decodeByte + 7);
    var binaryTransformation = (key[0] | (uint)key[2] << 8) + ((uint)decodingByte << 3);
    ushort doub = 0;
    for (var i=0; i < numbers; i++) {
       // Each generator step supplies two mask bytes: the low byte first, then the high byte.
       if ((i & 1) == 0) {
          binaryTransformation = binaryTransformation * 214013u + 2531011u;
          doub = (ushort)(binaryTransformation >> 16);
       }
       var soub = (byte)(doub);
       doub = (ushort)(doub >> 8);
       var stemp = str[i];
       str[i] = (byte)(stemp ^ decodeByte ^ decodingByte + 3 ^ soub);
       // The byte as it was before the XOR feeds the next byte's mask.
       decodingByte = stemp;
    }
    return str;
  }
}
