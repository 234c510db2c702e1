using System;
using System.Security.Cryptography;

namespace Melnolin.DoseVision2.Application
{
    /// <summary>
    /// Class to generate the shared OS security command response code.
    /// </summary>
    public class OneTimeDeviceUnlockResponseCodeGenerator
    {
        private readonly byte[] _sharedSecret;

        /// <summary>
        /// Initialises a new instance of the <see cref="OneTimeDeviceUnlockResponseCodeGenerator" /> class.
        /// </summary>
        /// <param name="sharedSecret">Shared secret as a byte array.</param>
        public OneTimeDeviceUnlockResponseCodeGenerator(byte[] sharedSecret)
        {
            _sharedSecret = sharedSecret;
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="OneTimeDeviceUnlockResponseCodeGenerator" /> class.
        /// </summary>
        /// <param name="sharedSecret">Shared secret as an ASCII string.</param>
        public OneTimeDeviceUnlockResponseCodeGenerator(string sharedSecret) : this(System.Text.Encoding.ASCII.GetBytes(sharedSecret))
        {
        }

        /// <summary>
        /// Method to generate a response code based on the shared secret and a challenge code.
        /// </summary>
        /// <param name="requestCode">The challenge code, which gets hashed with the shared secret to create the response code.</param>
        /// <returns>An unsigned 32-bit integer representing the response code.</returns>
        public uint GenerateResponseCode(uint requestCode)
        {
            // A new hasher is made and disposed on each call. A null secret throws here, not in
            // the constructor.
            using var hmac = new HMACSHA1(_sharedSecret);

            // The challenge is hashed as BitConverter's four bytes in machine byte order. Changing
            // the byte order changes every code.
            var hash = hmac.ComputeHash(BitConverter.GetBytes(requestCode));

            // The low four bits of the last byte choose an offset from 0 to 15. A 20-byte SHA-1
            // hash always leaves four bytes from offset 16.
            var k = hash[hash.Length - 1] & 0x0f;

            var codeB = new byte[4];
            Buffer.BlockCopy(hash, k, codeB, 0, 4);

            // Modulo keeps at most eight decimal digits, 0 to 99999999. Leading zeros are not held
            // in the number.
            return BitConverter.ToUInt32(codeB) % 100000000;
        }
    }
}
