// Stands in for the OpenID Connect identity provider the application signs in with: discovery, authorize (the one
// person at the browser, IdentityProvider:Subject, default "ann", is signed in and sent back to the app's loopback
// redirect_uri with code and state), token (authorization code checked against its PKCE verifier, and refresh token,
// usable again until it expires; access, refresh and id tokens live IdentityProvider:ExpiresIn seconds, default 3600)
// and userinfo. Over HTTPS it uses a self-signed certificate for the hosts of --urls, created on first use and then loaded
// (IdentityProvider:CertificateFile, default $TMPDIR/melnolin-stand-ins/certs/stand-in.pem, and IdentityProvider:KeyFile);
// clients trust it through SSL_CERT_DIR naming that certs folder.
using System.Collections.Concurrent;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using Base64Url = System.Buffers.Text.Base64Url;

namespace Melnolin.Stubs.Servers;

public static class IdentityProvider
{
    public const string ClientId = "dosevision-desktop";

    record Grant(string Subject, string? Challenge, string RedirectUri);

    record Session(string Subject, DateTimeOffset ExpiresOn);

    public static string BrowserSubject(IConfiguration configuration) => configuration["IdentityProvider:Subject"] ?? "ann";

    public static X509Certificate2 Certificate(IConfiguration configuration)
    {
        var folder = Path.Combine(Path.GetTempPath(), "melnolin-stand-ins");
        var certificateFile = configuration["IdentityProvider:CertificateFile"] ?? Path.Combine(folder, "certs", "stand-in.pem");
        var keyFile = configuration["IdentityProvider:KeyFile"] ?? Path.Combine(folder, "stand-in.key");
        lock (typeof(IdentityProvider))
        {
            if (!File.Exists(certificateFile) || !File.Exists(keyFile))
            {
                using var rsa = RSA.Create(2048);
                var request = new CertificateRequest("CN=Melnolin stand-in", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                var names = new SubjectAlternativeNameBuilder();
                foreach (var host in (configuration["urls"] ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries).Select(x => new Uri(x).Host).Append("localhost").Distinct())
                {
                    if (IPAddress.TryParse(host, out var address)) names.AddIpAddress(address); else names.AddDnsName(host);
                }
                request.CertificateExtensions.Add(names.Build());
                using var certificate = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(5));
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(keyFile))!);
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(certificateFile))!);
                File.WriteAllText(keyFile, rsa.ExportPkcs8PrivateKeyPem());
                File.WriteAllText(certificateFile, certificate.ExportCertificatePem());
            }
            return X509Certificate2.CreateFromPemFile(certificateFile, keyFile);
        }
    }

    /// <summary>Maps the endpoints; returns who is signed in with a request's bearer token (null: nobody, or expired).</summary>
    public static Func<HttpRequest, string?> Map(WebApplication app)
    {
        var subject = BrowserSubject(app.Configuration);
        var expiresIn = app.Configuration.GetValue("IdentityProvider:ExpiresIn", 3600);
        var key = RandomNumberGenerator.GetBytes(32);
        var codes = new ConcurrentDictionary<string, Grant>();
        var accessTokens = new ConcurrentDictionary<string, Session>();
        var refreshTokens = new ConcurrentDictionary<string, Session>();
        string NewToken() => Base64Url.EncodeToString(RandomNumberGenerator.GetBytes(32));
        string Root(HttpRequest request) => $"{request.Scheme}://{request.Host}";
        string Part(object value) => Base64Url.EncodeToString(JsonSerializer.SerializeToUtf8Bytes(value));
        string? SignedIn(HttpRequest request) => request.Headers.Authorization.ToString() is var header && header.StartsWith("Bearer ")
            && accessTokens.TryGetValue(header[7..], out var session) && session.ExpiresOn > DateTimeOffset.UtcNow ? session.Subject : null;

        // The discovery document lists no jwks_uri, subject_types_supported or
        // id_token_signing_alg_values_supported, which OpenID Connect Discovery requires of a
        // provider, so a client here has no keys to fetch for checking the id token.
        app.MapGet(".well-known/openid-configuration", (HttpRequest request) => new
        {
            issuer = Root(request),
            authorization_endpoint = Root(request) + "/authorize",
            token_endpoint = Root(request) + "/token",
            userinfo_endpoint = Root(request) + "/userinfo",
            response_types_supported = new[] { "code" },
            code_challenge_methods_supported = new[] { "S256" },
        });

        // No nonce is read, so a nonce the client sends never appears in the id token, whereas
        // OpenID Connect has a provider copy the request's nonce into the id token.
        app.MapGet("authorize", (string client_id, string redirect_uri, string response_type, string? code_challenge, string? state) =>
        {
            if (client_id != ClientId || response_type != "code" || !Uri.TryCreate(redirect_uri, UriKind.Absolute, out var back) || !back.IsLoopback)
                return Results.BadRequest();
            var code = NewToken();
            codes[code] = new Grant(subject, code_challenge, redirect_uri);
            return Results.Redirect(new UriBuilder(back) { Query = $"code={code}&state={Uri.EscapeDataString(state ?? "")}" }.ToString());
        });

        app.MapPost("token", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            string? signedIn = null;
            if (form["client_id"] == ClientId && form["grant_type"] == "authorization_code" && codes.TryRemove(form["code"].ToString(), out var grant)
                && grant.RedirectUri == form["redirect_uri"]
                && grant.Challenge == Base64Url.EncodeToString(SHA256.HashData(System.Text.Encoding.ASCII.GetBytes(form["code_verifier"].ToString()))))
                signedIn = grant.Subject;
            // A refresh token stays valid until it expires: the application may refresh with it more than once at a time.
            if (form["client_id"] == ClientId && form["grant_type"] == "refresh_token"
                && refreshTokens.TryGetValue(form["refresh_token"].ToString(), out var refreshed) && refreshed.ExpiresOn > DateTimeOffset.UtcNow)
                signedIn = refreshed.Subject;
            if (signedIn is null) return Results.BadRequest(new { error = "invalid_grant" });

            var (accessToken, refreshToken, now) = (NewToken(), NewToken(), DateTimeOffset.UtcNow);
            accessTokens[accessToken] = new Session(signedIn, now.AddSeconds(expiresIn));
            refreshTokens[refreshToken] = new Session(signedIn, now.AddSeconds(expiresIn));
            var idToken = Part(new { alg = "HS256", typ = "JWT" }) + "." + Part(new
            {
                iss = Root(request), aud = ClientId, sub = signedIn, name = signedIn,
                iat = now.ToUnixTimeSeconds(), exp = now.AddSeconds(expiresIn).ToUnixTimeSeconds(),
            });
            // The id token is signed with HMAC-SHA256 under a key drawn fresh on each run. In
            // OpenID Connect an HS256 id token is keyed with the client secret, so no client can
            // verify this signature.
            idToken += "." + Base64Url.EncodeToString(HMACSHA256.HashData(key, System.Text.Encoding.ASCII.GetBytes(idToken)));
            return Results.Ok(new { access_token = accessToken, refresh_token = refreshToken, id_token = idToken, token_type = "Bearer", expires_in = expiresIn });
        });

        app.MapGet("userinfo", (HttpRequest request) => SignedIn(request) is { } signedIn ? Results.Ok(new { sub = signedIn, name = signedIn }) : Results.Unauthorized());

        return SignedIn;
    }
}
