/*
 * Produces a matching PKCE verifier and challenge pair for the S256 method. The verifier is 32
 * random bytes encoded as unpadded URL-safe base64. The challenge is the SHA-256 hash of the
 * verifier's UTF-8 bytes, encoded the same way. The class holds no state, so the shared Instance
 * can serve every caller.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Melnolin.DoseVision2.Application.Models;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    /// <summary>
    /// The implementation of <see cref="IOpenIdConnectPKCEGenerator"/> that uses the SHA256 code challenge method.
    /// </summary>
    public sealed class S256OpenIdConnectPKCEGenerator : IOpenIdConnectPKCEGenerator
    {
        /// <summary>
        /// Represents the singleton instance for <see cref="S256OpenIdConnectPKCEGenerator"/>.
        /// </summary>
        public static S256OpenIdConnectPKCEGenerator Instance { get; } = new();

        private const string CODE_CHALLENGE_METHOD = "S256";

        private static string CreateCodeVerifier()
        {
            var rng = RandomNumberGenerator.Create();
            // 32 bytes encode to 44 base64 characters with one '=' of padding, which leaves 43
            // characters after trimming.
            var bytes = new byte[32];
            rng.GetBytes(bytes);

            return ToUrlSafeBase64String(bytes);
        }

        private static string ToUrlSafeBase64String(byte[] bytes)
        {
            // Converts standard base64 to the URL-safe form by dropping the padding and mapping
            // '+' to '-' and '/' to '_', so the value can go into a URL unescaped.
            return Convert.ToBase64String(bytes)
                .TrimEnd('=')
                .Replace('+', '-')
                .Replace('/', '_');
        }

        private static string CreateCodeChallenge(string codeVerifier)
        {
            using var sha256 = SHA256.Create();
            var bytes = Encoding.UTF8.GetBytes(codeVerifier);
            // The 32-byte hash also becomes a 43-character challenge.
            byte[] hash = sha256.ComputeHash(bytes);

            return ToUrlSafeBase64String(hash);
        }

        /// <inheritdoc cref="IOpenIdConnectPKCEGenerator.GenerateParameters"/>
        public PKCEParameters GenerateParameters()
        {
            string codeVerifier = CreateCodeVerifier();
            string codeChallenge = CreateCodeChallenge(codeVerifier);

            // The challenge is derived from this exact verifier, so the two values must be used
            // together.
            return new PKCEParameters(codeVerifier, codeChallenge, CODE_CHALLENGE_METHOD);
        }
    }
}
