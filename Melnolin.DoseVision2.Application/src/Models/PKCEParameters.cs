/*
 * Groups an OAuth PKCE code verifier with its challenge and method.
 */
namespace Melnolin.DoseVision2.Application.Models;

public sealed record PKCEParameters(string CodeVerifier, string CodeChallenge, string CodeChallengeMethod);
