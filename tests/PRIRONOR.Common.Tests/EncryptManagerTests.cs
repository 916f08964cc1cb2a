/*
 * Tests EncryptManager's string and byte overloads. The string calls take a text key, return
 * upper-case hex and read it back. Decrypt returns malformed hex unchanged. The byte calls are
 * checked against fixed key, plaintext and ciphertext arrays.
 */
using System;
using PRIRONOR.Common.Encrypt;
using Xunit;

namespace PRIRONOR.Common.Tests
{
    public class EncryptManagerTests
    {
        static readonly byte[] Key = Convert.FromHexString("000102030405060708090a0b0c0d0e0f");
        static readonly byte[] Plain = Convert.FromHexString("00112233445566778899aabbccddeeff");
        static readonly byte[] Cipher = Convert.FromHexString("69c4e0d86a7b0430d8cdb78070b4c55a");

        [Fact]
        public void EncryptStringGivesUpperCaseHex()
        {
            Assert.Equal("47DB0B93ECA2F57DE0015A96694F6826", EncryptManager.Encrypt("hello 世界", "mysecretkey"));
        }

        /// <summary>
        /// The first row is the pair that EncryptStringGivesUpperCaseHex produces, so the two tests
        /// together cover a round trip.
        /// </summary>
        [Theory]
        [InlineData("47DB0B93ECA2F57DE0015A96694F6826", "hello 世界")]
        [InlineData("FADDFFBDCD9CA6D5374C642D2C3F71BDD9A580832D665F32BBC7D8D41C6C15B678426C9EEBED7DBC02AFC051074D33A8", "The quick brown fox jumps over the lazy dog")]
        public void DecryptStringGivesTextBack(String hex, String text)
        {
            Assert.Equal(text, EncryptManager.Decrypt(hex, "mysecretkey"));
        }

        /// <summary>
        /// One input is two hex characters short of a 16-byte block, and the other has non-hex
        /// characters. Decrypt must return either one unchanged.
        /// </summary>
        [Theory]
        [InlineData("4740C38A11A610CA0E525E30ABBC96")]
        [InlineData("ZZ40C38A11A610CA0E525E30ABBC9608")]
        public void DecryptStringReturnsBadInputUnchanged(String input)
        {
            Assert.Equal(input, EncryptManager.Decrypt(input, "mysecretkey"));
        }

        [Fact]
        public void EncryptBytesMatchesFips197()
        {
            Assert.Equal(Cipher, EncryptManager.Encrypt(Plain, Key));
        }

        [Fact]
        public void DecryptBytesMatchesFips197()
        {
            Assert.Equal(Plain, EncryptManager.Decrypt(Cipher, Key));
        }

        [Fact]
        public void KeyLongerThan16BytesIsCut()
        {
            // The first 16 bytes copy Key and byte 16 is set, so getting Cipher shows that bytes
            // past the sixteenth are ignored.
            byte[] longKey = new byte[20];
            Key.CopyTo(longKey, 0);
            longKey[16] = 0xFF;
            Assert.Equal(Cipher, EncryptManager.Encrypt(Plain, longKey));
        }
    }
}
